/*
 * Collects a due-date range, a client and a situation for listing receivable groupings. The values
 * are kept in static fields, so they persist between instances and can be read by the static
 * FiltroExpress, which builds the query predicate. Confirming, through the button or F9, checks
 * the dates and client selection, marks success, raises SelecaoSucesso and hides the window.
 * Escape hides the window without success. Alt+F10 clears the dates and the client. The window is
 * hidden rather than closed, so it can be shown again with its values intact.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamento
{
    public partial class SelecaoFiltroContasReceberAgrupamento : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        #region Variáveis Estáticas

        /// <summary>
        /// Static, and therefore shared by every instance. The expression in FiltroExpress refers
        /// to these fields, so it sees whatever values they hold when the query runs.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static short ClienteAtual;
        public static string SituacaoAtual { get; set; }

        #endregion

        #region Interface

        /// <summary>
        /// Each of these properties reads and writes the matching static field and raises
        /// PropertyChanged so the bindings refresh.
        /// </summary>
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
            get { return ClienteAtual; }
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

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Accepts every object; the real filtering is done by FiltroExpress.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get { return p => true; }
        }

        public static Expression<Func<cash_agrupamento_conta_receber, bool>> FiltroExpress
        {
            get
            {
                // A client code of 0 turns the client test off. "VENCIDAS" keeps groupings with an
                // open amount above 0 and a due date before today. A Situacao value outside the
                // four listed matches no grouping.
                return p =>
                     p.data_vencimento >= DataInicialAtual &&
                     p.data_vencimento <= DataFinalAtual &&
                     ((int)ClienteAtual == 0 || p.codi_relacionamento == (int?)ClienteAtual) &&
                     ((SituacaoAtual == "TODAS")
                    || (SituacaoAtual == "RECEBIDAS" && p.valo_aberto == 0)
                    || (SituacaoAtual == "A RECEBER" && p.valo_aberto > 0)
                    || (SituacaoAtual == "VENCIDAS" && p.valo_aberto > 0 && p.data_vencimento < DateTime.Today));
            }
        }
        

        public bool SelecionadoComSucesso { get; private set; }
        /// <summary>
        /// Repassa evento de Seleção com sucesso para o pai 
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroContasReceberAgrupamento()
        {
            // Clears any cursor override still in effect when the window opens.
            Mouse.OverrideCursor = null;
            DataContext = this;
            InitializeComponent();
            Situacao = "TODAS";
        }
        private void SelecaoFiltroContasReceberAgrupamento_OnLoaded(object sender, RoutedEventArgs e)
        {
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, "TODOS").ListaItens;
            clienteComboBox.SelectedIndex = 0;
        }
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
            // Alt+F10 arrives as Key.System, with F10 in SystemKey, so it is tested apart from the
            // plain keys above.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                // Writing through the properties updates the static fields and raises
                // PropertyChanged for the bound fields.
                DataInicial = DataFinal = DateTime.MinValue;
                CodigoCliente = 0;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Hiding keeps the instance and its filter values for the next time it is shown.
        /// </summary>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        /// <summary>
        /// Runs only when the window is actually closed, not when it is hidden.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // TryParse writes straight into the static field, and a failed parse leaves
            // DateTime.MinValue there.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out DataInicialAtual))
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
                        ", a Data Inicial informada é inválida.", CorFundo.LARANJA);
                dataInicialTextBox.Focus();
            }

            else if (!DateTime.TryParse(dataFinalTextBox.Text, out DataFinalAtual))
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
                        ", a Data Final informada é inválida.", CorFundo.LARANJA);
                dataFinalTextBox.Focus();
            }
            else if (DataInicialAtual > DataFinalAtual)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
                        ", a Data Final deve ser MAIOR que a DATA INICIAL.", CorFundo.LARANJA);
                dataFinalTextBox.Focus();
            }
            else if (clienteComboBox.SelectedValue == null)
            { clienteComboBox.Focus(); }
            else
            {
                SelecionadoComSucesso = true;
                SelecaoSucesso(null, null);
                Hide();
            }

        }
        /// <summary>
        /// Every activation puts focus back on the start date.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            dataInicialTextBox.Focus();
        }
        #endregion
    }
}
