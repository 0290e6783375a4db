/*
 * Filter window for the accounts receivable list that collects a period, a situation, a client and
 * a lost-account choice, then signals the caller through SelecaoSucesso. Filter values live in
 * static fields that the instance properties wrap, so they carry over between windows of this
 * type. Choosing a situation fills in a default period from the due dates of the current company's
 * receivables. Confirming validates the input, raises SelecaoSucesso and hides the window rather
 * than closing it. Escape cancels and F9 confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

// ReSharper disable once CheckNamespace
namespace Cash.Movimento.ContasReceber {
    public partial class SelecaoFiltroContasReceber : INotifyPropertyChanged, IPesquisaComposta {
        #region Propriedades

        /// <summary>
        /// These statics are shared by every instance, so the last confirmed filter is still there
        /// when the window is created again and read by the caller.
        /// </summary>
        public static CashEntidades Contexto;
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static short ClienteAtual;
        public static string SituacaoAtual { get; set; }
        public static bool ContaPerdidaSimAtual;
        /// <summary>
        /// Each property reads and writes its static field and raises PropertyChanged, so bindings
        /// update and the Situacao handler below can react.
        /// </summary>
        public DateTime DataInicial {
            get { return DataInicialAtual; }
            set {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }
        public DateTime DataFinal {
            get { return DataFinalAtual; }
            set {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }
        public string Situacao {
            get { return SituacaoAtual; }
            set {
                SituacaoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Situacao"));
            }
        }
        public short CodigoCliente {
            get { return ClienteAtual; }
            set {
                ClienteAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoCliente"));
            }
        }
        public bool ContaPerdidaSim {
            get { return ContaPerdidaSimAtual; }
            set {
                ContaPerdidaSimAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ContaPerdidaSimNao"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Accepts every object, so this search adds no per-item filtering.
        /// </summary>
        public Func<object, bool> Filtro {
            get { return (p => true); }
        }

        public event EventHandler SelecaoSucesso;

        #endregion

        #region Construtores

        public SelecaoFiltroContasReceber(CashEntidades contexto) {
            Mouse.OverrideCursor = null;
            InitializeComponent();
            DataContext = this;
            Contexto = contexto;

            // The initial empty list is replaced by the query result. Distinct due dates are
            // loaded once: only the logged-in company's, and only card receivables (CAR, with a
            // card brand) or collection receivables (COB, without one), as set by
            // ListaContasReceber.TipoContaReceber. Null due dates are excluded, so Value is safe
            // in Min and Max later.
            var listaLancamentos = new List<DateTime?>();
            
            listaLancamentos = Contexto.cash_conta_receber.Where(
                p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && 
                p.data_vencimento != null && 
                ((ListaContasReceber.TipoContaReceber == "CAR" && p.cash_bandeira_cartao != null) || (ListaContasReceber.TipoContaReceber == "COB" && p.cash_bandeira_cartao == null)))
                .Select(r => r.data_vencimento)
                .Distinct().ToList();

            clienteComboBox.ItemsSource =
                new RelacionamentosItem(
                    p => (p.tipo_relacionamento.Contains("C")) && p.stat_ativo, "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;

            // Changing Situacao resets the period. Without due dates it becomes the first of the
            // current month through today. Otherwise it starts at the earliest due date and ends
            // at yesterday for VENCIDAS, or at the latest due date. For example, due dates of 5
            // and 20 March with VENCIDAS on 10 April give 5 March to 9 April.
            PropertyChanged += (sender, args) => {
                if (args.PropertyName == "Situacao") {
                    DataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    DataFinal = DateTime.Today;
                    if (listaLancamentos.Any()) {
                        DataInicial = listaLancamentos.Min(p => p.Value);
                        if (Situacao == "VENCIDAS")
                            DataFinal = DateTime.Today.AddDays(-1);
                        else
                            DataFinal = listaLancamentos.Max(p => p.Value);
                    }
                }
            };

            // On each activation the situation defaults to index 1 if none is chosen, which in
            // turn triggers the period defaults above.
            Activated += (sender, args) => {
                if (situacaoComboBox.SelectedIndex < 0) situacaoComboBox.SelectedIndex = 1;
                situacaoComboBox.Focus();
            };
        }

        #endregion

        #region Manipuladores de eventos

        private void confirmarButton_Click(object sender, RoutedEventArgs e) {
            if (situacaoComboBox.SelectedIndex < 0) {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", situação das Contas inválida:" + situacaoComboBox.Text + ".",
                    CorFundo.VERMELHO);
                situacaoComboBox.Focus();
                return;
            }

            DateTime dataInicialDigitada;
            // The initial date is only read when its box is visible. Otherwise DataInicial keeps
            // its current value.
            if (dataInicialTextBox.Visibility == Visibility.Visible) {
                if (DateTime.TryParse(dataInicialTextBox.Text, out dataInicialDigitada))
                    DataInicial = dataInicialDigitada;
                else {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataInicialTextBox.Text + ".", CorFundo.LARANJA);
                    dataInicialTextBox.Focus();
                    return;
                }
            }

            DateTime dataFinalDigitada;
            if (DateTime.TryParse(dataFinalTextBox.Text, out dataFinalDigitada))
                DataFinal = dataFinalDigitada;
            else {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataFinalTextBox.Text + ".", CorFundo.LARANJA);
                dataFinalTextBox.Focus();
                return;
            }

            // Both dates are parsed before this check, so the comparison uses the values just
            // typed.
            if (DataFinal < DataInicial) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
                return;
            }

            // The lost-account choice is stored only after every validation has passed.
            ContaPerdidaSim = contaPerdidaSimRadioButton.IsChecked == true;

            // The caller is notified before hiding. Hide keeps the instance, so it can be shown
            // again.
            SelecaoSucesso(null, null);

            Hide();
        }

        /// <summary>
        /// Escape cancels and F9 confirms, and both keys are marked handled so they go no further.
        /// </summary>
        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }

            if (e.Key == Key.F9) {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e) {
            Hide();
        }

        /// <summary>
        /// Dims the owner window while this one is active, and the handler below restores it.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e) {
            if (Owner != null) Owner.Opacity = 0.8;
        }

        private void Window_Deactivated(object sender, EventArgs e) {
            if (Owner != null) Owner.Opacity = 1;
        }

        /// <summary>
        /// After a situation change, the lost-account default is reapplied for the current client
        /// and focus moves to the initial date.
        /// </summary>
        private void situacaoComboBox_SourceUpdated(object sender, DataTransferEventArgs e) {
            ClienteComboBox_OnSelectionChanged(null, null);
            dataInicialTextBox.Focus();
        }

        private void ClienteComboBox_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // A client code above zero selects lost-account yes, and any other value selects no.
            if (CodigoCliente > 0)
                contaPerdidaSimRadioButton.IsChecked = true;
            else
                contaPerdidaNaoRadioButton.IsChecked = true;
        }

        #endregion
    }
}
