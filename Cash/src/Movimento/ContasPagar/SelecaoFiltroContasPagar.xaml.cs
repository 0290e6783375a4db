/*
 * WPF popup that collects the date range, situation and cost centre for an accounts-payable
 * listing. The chosen values live in static fields, so every instance shares them and they outlast
 * the window. Changing Situacao recalculates a default date range from the payables in the context
 * passed in. Confirming validates the inputs, stores the parsed dates, raises SelecaoSucesso and
 * hides the window.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    public partial class SelecaoFiltroContasPagar : INotifyPropertyChanged, IPesquisaComposta
    {
        #region Public fields

        /// <summary>
        /// Static backing fields let the instance properties below read and write values shared by
        /// all instances and by any code that reads these fields.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static string SituacaoAtual;
        public static short CentroDeCustoAtual;
        #endregion Public fields
        #region Public properties

        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set
            {
                DataInicialAtual = value;
                // The event is raised without a null check. The constructor adds its handler
                // before setting DataContext, which is what lets bindings start calling these
                // setters.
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
        public string Situacao
        {
            get { return SituacaoAtual; }
            set
            {
                SituacaoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Situacao"));
            }
        }
        public short CentroDeCusto
        {
            get { return CentroDeCustoAtual; }
            set
            {
                CentroDeCustoAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CentroDeCusto"));
            }
        }

        #endregion Public properties
        #region Public events

        public event PropertyChangedEventHandler PropertyChanged;

        public Func<object, bool> Filtro
        {
            // Accepts every object; the selection is carried only by the date, situation and
            // cost-centre values.
            get { return p => true; }
        }

        /// <summary>
        /// Raised at confirm time with null sender and arguments and no null check, so a handler
        /// must be attached before the user confirms.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        #endregion Public events
        #region Public constructors

        public SelecaoFiltroContasPagar(CashEntidades contexto)
        {
            // Clears any cursor override still active in the application, so the popup does not
            // open with a busy cursor.
            Mouse.OverrideCursor = null;
            InitializeComponent();
            // Keeps whatever value the combo held after InitializeComponent across the ItemsSource
            // swap. It falls back to index 0 when that value is absent from the new list.
            var centroDeCustoSelecionado = centroDeCustosComboBox.SelectedValue;
            // Lists only cost centres with a code above 0.
            centroDeCustosComboBox.ItemsSource = new CentroDeCustosItem(p => p.codi_centro_custo > 0, "TODOS").ListaItens;
            centroDeCustosComboBox.SelectedValue = centroDeCustoSelecionado;
            if (centroDeCustosComboBox.SelectedValue == null) centroDeCustosComboBox.SelectedIndex = 0;
            situacaoComboBox.SelectedIndex = 1;

            Activated += (sender, args) => situacaoComboBox.Focus();

            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Situacao")
                {
                    // For VENCIDAS the end date is fixed to yesterday, so its box is disabled.
                    dataFinalTextBox.IsEnabled = (Situacao != "VENCIDAS");

                    var lancamentosComVencimento = contexto.cash_conta_pagar;
                    if (Situacao == "VENCIDAS" || Situacao == "A PAGAR")
                    {
                        // Example: today is the 10th and unliquidated due dates are the 3rd and
                        // the 20th. VENCIDAS gives 3rd to 9th; A PAGAR gives 3rd to 20th. If no
                        // such payable exists, the start date keeps its previous value.
                        DataFinal = DateTime.Today.AddDays(-1);
                        // Any, Min and Max each run their own query against the context.
                        var lancamentosComVencimento2 = lancamentosComVencimento.Where(p => p.situ_conta != "LIQUIDADA" && p.data_vencimento != null)
                                                                          .Select(p => p.data_vencimento.Value);
                        if (lancamentosComVencimento2.Any())
                        {
                            DataInicial = lancamentosComVencimento2.Min();
                            if(Situacao=="A PAGAR")
                                DataFinal = lancamentosComVencimento2.Max();
                        }
                    }
                    else
                    {
                        // Any other situation spans the due dates of all payables, whatever their
                        // situation.
                        var lancamentosComVencimento2 = lancamentosComVencimento.Where(p => p.data_vencimento != null)
                                                                          .Select(p => p.data_vencimento.Value);

                        if (lancamentosComVencimento2.Any())
                        {
                            DataInicial = lancamentosComVencimento2.Min();
                            DataFinal = lancamentosComVencimento2.Max();
                        }
                    }
                }
            };
            DataContext = this;
        }

        #endregion Public constructors
        #region Private methods

        /// <summary>
        /// Escape cancels and F9 confirms, both reusing the button handlers with null arguments.
        /// </summary>
        private void PopupSelecaoFiltroContasPagar_PreviewKeyDown(object sender, KeyEventArgs e)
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
        private void cancelarButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hide keeps the window alive and does not raise Closing, so the owner's opacity is
            // not restored here.
            Hide();
        }
        private void SelecaoFiltroContasPagar_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        private void confirmarButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (situacaoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(string.Format("{1}, situação das Contas inválida:{0}.", situacaoComboBox.Text,Login.UsuarioRegistrado.nome_usuario), CorFundo.LARANJA);
                situacaoComboBox.Focus();
            }
            else if (centroDeCustosComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Centro de Custos.", CorFundo.LARANJA);
                centroDeCustosComboBox.Focus();
            }
            else
            {
                DateTime dataInicialDigitada;
                // The empty mask is accepted: the failed TryParse leaves DateTime.MinValue, which
                // means no lower bound.
                if(DateTime.TryParse(dataInicialTextBox.Text,out dataInicialDigitada) || dataInicialTextBox.Text=="__/__/____") 
                    DataInicial = dataInicialDigitada;
                else
                {
                    MensagemAlerta.Exibe(string.Format("{1}, Data Inválida:{0}.", dataInicialTextBox.Text, Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO);
                    dataInicialTextBox.Focus();
                    return;
                }

                DateTime dataFinalDigitada;
                // An empty end date becomes DateTime.MaxValue, meaning no upper bound.
                if(DateTime.TryParse(dataFinalTextBox.Text,out dataFinalDigitada))
                    DataFinal = dataFinalDigitada;
                else if(dataFinalTextBox.Text=="__/__/____")
                    DataFinal = DateTime.MaxValue;
                else
                {
                    MensagemAlerta.Exibe(string.Format("{1}, Data Inválida:{0}.", dataFinalTextBox.Text, Login.UsuarioRegistrado.nome_usuario), CorFundo.VERMELHO);
                    dataFinalTextBox.Focus();
                    return;
                }

                // Compares the values just assigned. For example, a start on the 20th and an end
                // on the 5th are rejected, and the start box gets focus.
                if (DataFinal < DataInicial)
                {
                    MensagemAlerta.Exibe(string.Format("{0}, a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", Login.UsuarioRegistrado.nome_usuario), CorFundo.LARANJA);
                    dataInicialTextBox.Focus();
                }
                else
                {
                    // Handlers run while the static values already hold the confirmed selection,
                    // and before the window hides.
                    SelecaoSucesso(null, null);
                    Hide();
                }
            }
        }
        #endregion Private methods
    }
}
