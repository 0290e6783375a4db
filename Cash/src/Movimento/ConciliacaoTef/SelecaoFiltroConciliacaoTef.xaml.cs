/*
 * A WPF dialog that picks a date range for the logged-in company and, on confirm, creates missing
 * cash_conciliacao_tef records from finalized sale parcels in that range. The dates live in static
 * fields, so every instance and the Filtro predicate share them. On load, both dates are set to
 * the latest record date already stored for the company. Confirm validates the range, then queries
 * parcels and existing records. It adds one record per parcel not yet present, saves once, raises
 * SelecaoSucesso and hides the window, which is hidden rather than closed.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using static Titanium.Login;
using System.ComponentModel;
using Titanium.Controles;
using System.Windows.Controls;
using Titanium.Utilitarios;

namespace Cash.Movimento.ConciliacaoTef
{
    public partial class SelecaoFiltroConciliacaoTef : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// Static, so each new instance replaces the context used by all instances.
        /// </summary>
        public static CashEntidades Contexto;
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static sbyte MeioDePagamentoAtual { get; set; }

        /// <summary>
        /// The setter writes the shared static field and raises PropertyChanged so bound text boxes
        /// refresh.
        /// </summary>
        public DateTime DataInicial
        {
            get
            {
                return DataInicialAtual;
            }
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }
        public DateTime DataFinal
        {
            get
            {
                return DataFinalAtual;
            }
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        /// <summary>
        /// The predicate reads DataInicial and DataFinal when it runs, not when it is fetched. The
        /// range is inclusive on both ends and compares full date-time values, including the time.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p => ((cash_conciliacao_tef)p).codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa
                        && ((cash_conciliacao_tef)p).data_lancamento >= DataInicial
                        && ((cash_conciliacao_tef)p).data_lancamento <= DataFinal;
            }
        }
        public event EventHandler SelecaoSucesso;

        public event PropertyChangedEventHandler PropertyChanged;

        public SelecaoFiltroConciliacaoTef(CashEntidades contexto)
        {
            System.Windows.Input.Mouse.OverrideCursor = null;
            InitializeComponent();
            DataContext = this;
            Contexto = contexto;
            // Max over an empty set of nullable dates gives null. In that case the dates stay as
            // they were.
            Loaded += delegate(object c, RoutedEventArgs e)
            {
                var datas = Contexto.cash_conciliacao_tef.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa)
                                                                       .Select(q => q.data_lancamento).Distinct();
                var maiorData = datas.Max();

                if (maiorData != null)
                    DataInicial = DataFinal = maiorData.Value;
            };
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {

            // Checks run in order: start date, end date, then range order. The first failure shows
            // a message, focuses a box and stops.
            if (DataInicial.EstaNullOuMinValue())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataInicialTextBox.Text + ".", CorFundo.CINZACLARO, 0);
                dataInicialTextBox.Focus();
                return;
            }

            if (DataFinal.EstaNullOuMinValue())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataFinalTextBox.Text + ".", CorFundo.CINZACLARO, 0);
                dataFinalTextBox.Focus();
                return;
            }

            // Equal dates pass, giving a one-day range.
            if (DataFinal < DataInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", CorFundo.VERMELHO, 0);
                dataInicialTextBox.Focus();
                return;
            }


            short codigoEmpresaAtual = EmpresaRegistrada.codi_empresa;

            MensagemStatus.ExibeStatus("Processando as Vendas pelo TEF...", CorFundo.LARANJA);

            // The range is half-open. If DataFinal is day D at any hour, the upper bound is
            // midnight at the start of D+1, so all of day D is included.
            DateTime dataInicialSemHora = DataInicial.Date;
            DateTime dataFinalSemHora = DataFinal.AddDays(1).Date;
            short[] meiosDePagamento = new short[] { (short)EnumTipoEmissaoFiscal.CC, (short)EnumTipoEmissaoFiscal.CD, (short)EnumTipoEmissaoFiscal.BN, (short)EnumTipoEmissaoFiscal.PIX };

            // Selects parcels whose sale falls in the range, has situation "F", belongs to the
            // current company and uses one of the four modalities above. A null modality is
            // replaced by -1 before the membership test.
            var consultaParcela = from p in Contexto.supra_venda_parcela
                                  where
                                  p.supra_venda.data_venda >= dataInicialSemHora
                                  && p.supra_venda.data_venda < dataFinalSemHora

                                  && meiosDePagamento.Contains(p.nume_modalidade ?? -1)
                                  && p.supra_venda.situ_venda == "F"
                                  && p.supra_venda.codi_empresa == (int?)codigoEmpresaAtual
                                  select p;


            // Loads the parcels without change tracking, as they are only read here.
            var listaItens = consultaParcela.AsNoTracking().Select(x => new { Parcela = x, x.codi_venda_parcela, x.valo_parcela, x.nume_modalidade, DataVenda = x.supra_venda.data_venda, x.supra_venda.situ_venda, x.supra_venda.codi_empresa }).ToList().Select(x => x.Parcela).ToList();
            // Loads existing records for the same range once, so the loop below searches in memory
            // instead of querying per parcel.
            var conciliacao = Contexto.cash_conciliacao_tef.Where(p => p.data_lancamento >= DataInicial.Date && p.data_lancamento < dataFinalSemHora && p.codi_empresa == codigoEmpresaAtual).ToList();

            foreach (var itemParcela in listaItens)
            {
                // The range filter already excludes null sale dates. The time is dropped, as the
                // record keeps the day only.
                DateTime dataVenda = itemParcela.supra_venda.data_venda.Value.Date;

                // One record per parcel, on its day and payment type. Existing records, and ones
                // created earlier in this loop, are left unchanged.
                cash_conciliacao_tef item = conciliacao.FirstOrDefault(p => p.data_lancamento == dataVenda
                                                         && p.tipo_meio_pagamento == itemParcela.nume_modalidade
                                                         && p.codi_venda_parcela == itemParcela.codi_venda_parcela);

                // A new record takes the parcel's modality cast to sbyte, and its value, with a
                // null value stored as 0.
                if (item == null)
                {
                    item = new cash_conciliacao_tef()
                    {
                        codi_empresa = codigoEmpresaAtual,
                        data_lancamento = dataVenda,
                        tipo_meio_pagamento = (sbyte)itemParcela.nume_modalidade,
                        codi_venda_parcela = itemParcela.codi_venda_parcela,
                        valo_bruto = itemParcela.valo_parcela ?? 0
                    };

                    Contexto.cash_conciliacao_tef.AddObject(item);
                    // Added to the local list too, so the lookup above also sees the records
                    // created in this loop before SaveChanges.
                    conciliacao.Add(item);
                }
            }

            // All new records are saved in a single call after the loop. If none were added,
            // nothing changes.
            Contexto.SaveChanges();

            // Subscribers get a null sender and null arguments. The window is then hidden so it
            // can be shown again.
            SelecaoSucesso(null, null);
            Hide();
        }

        /// <summary>
        /// Escape cancels and F9 confirms, taking the same path as the buttons.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Dims the owner while this dialog is active and returns focus to the start date.
        /// Deactivation restores full opacity.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 0.8;
            dataInicialTextBox.Focus();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }
    }
}
