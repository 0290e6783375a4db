/*
 * Dialog that collects a filter for a list of groupings: a due-date range, a client code and a
 * status, all combined in the Filtro predicate. The four values live in static fields, so every
 * instance and any caller see the last stored choice. The instance properties only wrap those
 * fields so they can raise PropertyChanged for the bindings. Confirming parses the date boxes
 * straight into the static fields, validates them, sets SelecionadoComSucesso, raises
 * SelecaoSucesso and hides the window so it can be shown again. F10 resets the filters through
 * limpaFiltrosButton_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContasPagarAgrupamento
{
    /// <summary>
    /// Interaction logic for SelecaoFiltroContasPagarAgrupamento.xaml
    /// </summary>
    public partial class SelecaoFiltroContasPagarAgrupamento : INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// Static, so the range survives between instances. confirmarButton_Click writes these
        /// fields through TryParse out arguments, which bypasses PropertyChanged.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static short ClienteAtual;
        public static string SituacaoAtual { get; set; }

        #region [PROPRIEDADES]

        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }

        public DateTime DataFinal
        {
            get { return DataFinalAtual; }
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public short CodigoCliente
        {
            get
            {
                return ClienteAtual;
            }
            set
            {
                ClienteAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoCliente"));
            }
        }

        public string Situacao
        {
            get { return SituacaoAtual; }
            set
            {
                SituacaoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Situacao"));
            }
        }

        /// <summary>
        /// Evento que avisa os Bindings quando alguma coisa mudou no Objeto Manutencao
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        public Func<Object, bool> Filtro
        {
            get
            {
                // The date range is inclusive at both ends, and CodigoCliente 0 accepts every
                // client. TODAS accepts every row, RECEBIDAS needs nothing open and A RECEBER
                // needs a positive open value. VENCIDAS also needs a due date before today. Any
                // other Situacao text rejects every row. Each element is cast with as, so the
                // source must hold that entity type.
                return p => ((p as cash_agrupamento_conta_receber).data_vencimento >= DataInicial
                            && (p as cash_agrupamento_conta_receber).data_vencimento <= DataFinal
                            && (CodigoCliente == 0 || (p as cash_agrupamento_conta_receber).codi_relacionamento == CodigoCliente)
                            && (Situacao == "TODAS" ||
                                (Situacao == "RECEBIDAS" && ((p as cash_agrupamento_conta_receber).valo_aberto == 0)) ||
                                (Situacao == "A RECEBER" && ((p as cash_agrupamento_conta_receber).valo_aberto > 0)) ||
                                (Situacao == "VENCIDAS" && ((p as cash_agrupamento_conta_receber).valo_aberto > 0)
                                                        && ((p as cash_agrupamento_conta_receber).data_vencimento < DateTime.Today))));
            }
        }

        /// <summary>
        /// Propriedade que informa se o usuário selecionou alguma informação antes de fechar a janela.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }

        /// <summary>
        /// Evento que avisa o pai que houve seleção
        /// </summary>
        public new event EventHandler SelecaoSucesso;

        #endregion

        /// <summary>
        /// Método construtor da tela.
        /// </summary>
        public SelecaoFiltroContasPagarAgrupamento()
        {

            // Clears any busy cursor set by the caller so the dialog is usable.
            Mouse.OverrideCursor = null;

            // Set before InitializeComponent so the XAML bindings resolve against this instance's
            // properties.
            DataContext = this;

            InitializeComponent();
            // Only the status is reset on construction. The static dates and client keep their
            // values from the previous use.
            Situacao = "TODAS";

            Activated += (sender, args) => situacaoComboBox.Focus();
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;
        }

        #region [ATALHOS DO TECLADO]

        /// <summary>
        /// Método que pega eventos do teclado para fechar a janela ou confirmar o item.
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
            // WPF reports F10 as Key.System and puts the real key in SystemKey, hence this
            // separate check.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                // Setting both dates to MinValue lets limpaFiltrosButton_Click choose fresh
                // defaults, and DataFinal then falls back to today.
                DataInicial = DataFinal = DateTime.MinValue;
                CodigoCliente = 0;
                limpaFiltrosButton_Click(null, null);
                e.Handled = true;
            }
        }

        #endregion

        #region [EVENTOS DA JANELA]

        /// <summary>
        /// Evento disparado quando clica no botão Cancelar.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            // Hide rather than Close keeps the window reusable, since a closed WPF window cannot
            // be shown again.
            Hide();
        }

        /// <summary>
        /// Restaura a opacidade da janela pai ao fechar.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }
        
        #endregion

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // When parsing fails, TryParse leaves the static field at DateTime.MinValue before the
            // message is shown.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out DataInicialAtual))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Inicial informada é inválida.", CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
            }
            else if (!DateTime.TryParse(dataFinalTextBox.Text, out DataFinalAtual))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final informada é inválida.", CorFundo.VERMELHO);
                dataFinalTextBox.Focus();
            }
            else if (DataInicialAtual > DataFinalAtual)
            {
                // Equal dates pass. Only a start date after the end date is rejected.
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final deve ser MAIOR que a DATA INICIAL.", CorFundo.VERMELHO);
                dataFinalTextBox.Focus();
            }
            else if (clienteComboBox.SelectedValue == null)
            {
                // No message is shown here. The focus alone points the user at the empty client
                // choice.
                clienteComboBox.Focus();
            }
            else
            {
                SelecionadoComSucesso = true;
                // Raised before Hide, so handlers can read Filtro with the values just stored.
                SelecaoSucesso(null, null);
                Hide();
            }
        }
        
        /// <summary>
        /// Método responsável por limpar os filtros da pesquisa.
        /// </summary>
        private void limpaFiltrosButton_Click(object sender, RoutedEventArgs e)
        {
            // A new context is created on each reset. All groupings are loaded into memory, and
            // both the start-date default and the client list come from that one list.
            var contextoAtual = new CashEntidades(ConexaoStringCash);
            var agrupamentos = contextoAtual.cash_agrupamento_conta_receber.ToList();

            DataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // The default start is the first of this month. If no grouping date reaches it, the
            // start moves back to the first of the month of the latest grouping. For example, a
            // latest grouping in the middle of a month two months ago gives the first of that
            // month. An empty table keeps the current month.
            if (agrupamentos.Any() && !agrupamentos.Any(p => p.data_agrupamento >= DataInicial))
            {
                var maiorData = agrupamentos.Max(p => p.data_agrupamento);
                DataInicial = new DateTime(maiorData.Year, maiorData.Month, 1);
            }
            // Only a cleared end date (MinValue, as set by F10) becomes today. Otherwise the
            // current end date is kept.
            DataFinal = DataFinal == DateTime.MinValue ? DateTime.Today : DataFinal;

            dataInicialTextBox.Text = DataInicial.ToShortDateString();
            dataFinalTextBox.Text = DataFinal.ToShortDateString();

            var listaRelacionamentosItens = new RelacionamentosItem().ListaItens;
            var listaFiltrada = new List<ItemCaixaCombinacao>();
            foreach (var item in listaRelacionamentosItens)
            {
                // Keeps only relationships that appear on at least one grouping, so the combo
                // offers only clients that have data.
                if (agrupamentos.Any(p => p.codi_relacionamento == item.chaveNumerica)) listaFiltrada.Add(item);
            }

            // Key 0 maps to CodigoCliente 0, which Filtro treats as all clients.
            listaFiltrada.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
            clienteComboBox.ItemsSource = listaFiltrada;
            clienteComboBox.SelectedIndex = 0;
            dataInicialTextBox.Focus();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            dataInicialTextBox.Focus();
        }
    }
}
