using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using KeyboardSimulator = MouseKeyboardLibrary.KeyboardSimulator;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberBoleto
{
    //<summary>
    //    Interaction logic for SelecaoFiltroContasReceberBoletos.xaml
    //</summary>
    public partial class SelecaoFiltroContasReceberBoletos : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelecaoSucesso;

        #endregion

        #region Constructors

        public SelecaoFiltroContasReceberBoletos(CashEntidades contexto)
        {
            // Clears any wait cursor the caller left set while this window loads.
            Mouse.OverrideCursor = null;
            // A null context makes the window open its own context from the login connection
            // string.
            Contexto = contexto ?? new CashEntidades(Login.ConexaoStringCash);

            InitializeComponent();
            DataContext = this;
            // Activated fires on every activation; these defaults are applied only on the first
            // activation after each Show, so returning from an alert or another application keeps edits.
            var padroesAplicados = false;
            IsVisibleChanged += (sender, args) => { if (!IsVisible) padroesAplicados = false; };
            Activated += (sender, args) =>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                // Lists only accounts that have a next slip number.
                contaBancariaComboBox.ItemsSource =
                    new BancoCaixaItem(p => !string.IsNullOrEmpty(p.nume_proximo_boleto), null).ListaItens;
                // With exactly one account, an Enter keypress is simulated so the user does not
                // have to press it.
                if (contaBancariaComboBox.Items.Count == 1)
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                else if (contaBancariaComboBox.Items.Count > 1)
                {
                    // The Any() guard keeps First() from throwing on an empty table.
                    if (Contexto.cash_boleto_cobranca.Any())
                    {
                        // Preselects the account used most often among the 30 most recent slips,
                        // by slip code. Example: if 18 of them belong to account 3 and 12 to
                        // account 5, account 3 is selected.
                        var codigoUtilizado = Contexto.cash_boleto_cobranca.OrderByDescending(p => p.codi_boleto_cobranca).Take(30).GroupBy(p => p.codi_banco_caixa).OrderByDescending(p=>p.Count()).First().Key;

                        contaBancariaComboBox.SelectedValue = codigoUtilizado;
                    }

                }
                    // The start date resets to today on each Show. If no slip was issued
                    // today or later, it moves back to the latest issue date so the initial range
                    // is not empty.
                    DataInicial = DateTime.Today;

                    if (!Contexto.cash_boleto_cobranca.Any(p => p.data_emissao >= DataInicial) &&
                        Contexto.cash_boleto_cobranca.Any())
                        DataInicial = Contexto.cash_boleto_cobranca.Select(p => p.data_emissao).Max().Value;
                    // An end date already in the static field is kept; it is only defaulted to
                    // today while it is still unset.
                    DataFinal = DataFinal == DateTime.MinValue ? DateTime.Today : DataFinal;
                    contaBancariaComboBox.Focus();
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// These properties are backed by static fields, so the chosen range and account carry over
        /// to later instances of this window.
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

        public short CodigoContaBancaria
        {
            get { return BancoCaixaAtual; }
            set
            {
                BancoCaixaAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoContaBancaria"));
            }
        }

        /// <summary>
        /// Both ends of the range are inclusive. An account code of 0 matches every account.
        /// </summary>
        public Func<object, bool> Filtro => p =>
            (p as cash_boleto_cobranca).data_emissao >= DataInicial &&
            (p as cash_boleto_cobranca).data_emissao <= DataFinal &&
            (CodigoContaBancaria == 0 || (p as cash_boleto_cobranca).codi_banco_caixa == CodigoContaBancaria);

        #endregion

        #region Event Handlers

        /// <summary>
        ///     Handles the Click event of the confirmarButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (contaBancariaComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", a Conta Bancária não foi selecionada corretamente.", CorFundo.LARANJA);
                contaBancariaComboBox.Focus();
            }
            else
            {
                // When the start box is hidden, the current DataInicial is used without parsing.
                if (dataInicialTextBox.Visibility == Visibility.Visible)
                {
                    DateTime dataInicial;
                    if (DateTime.TryParse(dataInicialTextBox.Text, out dataInicial))
                        DataInicial = dataInicial;
                    else
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", emissão Inicial Inválida:" +
                                             dataInicialTextBox.Text + ".", CorFundo.VERMELHO);
                        dataInicialTextBox.Focus();
                        return;
                    }
                }
                DateTime dataFinal;
                if (DateTime.TryParse(dataFinalTextBox.Text, out dataFinal))
                    DataFinal = dataFinal;
                else
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", emissão Final Inválida:" +
                                         dataFinalTextBox.Text + ".", CorFundo.VERMELHO);
                    dataFinalTextBox.Focus();
                    return;
                }
                // Equal dates are allowed, which selects a single day.
                if (DataFinal < DataInicial)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", a Data de Emissão Final NÃO PODE SER ANTERIOR a Data de Emissão Inicial.",
                        CorFundo.LARANJA);
                    dataFinalTextBox.Focus();
                }
                else
                {
                    // Hides instead of closing, so the same instance and its Activated defaults
                    // are reused. Cancel hides without raising SelecaoSucesso.
                    SelecaoSucesso(null, null);
                    Hide();
                }
            }
        }

        /// <summary>
        ///     Handles the PreviewKeyDown event of the SelecaoFiltroContasReceberBoletos control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void SelecaoFiltroContasReceberBoletos_PreviewKeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        ///     Handles the Click event of the cancelarButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }
        /// <summary>
        ///     Handles the Closing event of the SelecaoFiltroContasReceberBoletos control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
        private void SelecaoFiltroContasReceberBoletos_OnClosing(object sender, CancelEventArgs e)
        {
            // Owner opacity is restored only on a real close, not when the window is hidden.
            if (Owner != null) Owner.Opacity = 1;
        }



        #endregion

        #region Fields

        private CashEntidades Contexto;
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static short BancoCaixaAtual;

        #endregion
    }
}
