/*
 * Collects the filter for the accounts payable list: a status ("A PAGAR", "VENCIDAS", "PAGAS" or
 * "TODAS") and a due-date range, held in static fields so every instance and later openings share
 * the last values. Changing Situacao runs a handler that sets default dates and shows or hides the
 * date fields for that status. Confirm parses the date boxes, checks their order, sets
 * SelecionadoComSucesso, raises SelecaoSucesso and hides the window. Callers then apply Filtro,
 * which reads the current values each time it runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;

using static Titanium.Login;
namespace Cash.Movimento.ContasPagarProvisao
{
    /// <summary>
    ///     Interaction logic for PesquisaComposta.xaml
    /// </summary>
    public partial class PesquisaComposta : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// Static backing store, so a range confirmed in one instance is what the next instance
        /// starts from.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;

        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set
            {
                DataInicialAtual = value;
                // The constructor subscribes a handler before the first assignment, so the event
                // has a subscriber by the time the setters run.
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

        public static string SituacaoAtual { get; set; }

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
        ///     Obtém a função que filtra as contas baseada na situação da conta
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                // Both bounds are inclusive. Each item is cast to cash_conta_pagar. VENCIDAS also
                // requires a due date before today, and PAGAS requires an open value of exactly
                // zero. For example, with VENCIDAS and the range MinValue to MaxValue, an account
                // with 10 open and due yesterday passes, while one due today does not.
                return p => (p as cash_conta_pagar).data_vencimento >= DataInicial
                            && (p as cash_conta_pagar).data_vencimento <= DataFinal
                            && (((Situacao == "A PAGAR") && (p as cash_conta_pagar).valo_aberto > 0)
                              || ((Situacao == "VENCIDAS") && ((p as cash_conta_pagar).valo_aberto > 0
                                                                 && (p as cash_conta_pagar).data_vencimento <
                                                                 DateTime.Today))
                              || ((Situacao == "PAGAS") && ((p as cash_conta_pagar).valo_aberto == 0))
                              || Situacao == "TODAS");
            }
        }

        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public PesquisaComposta()
        {
            // Clears any cursor override left by the caller, such as a wait cursor, so the normal
            // cursor shows over this window.
            Mouse.OverrideCursor = null;

            InitializeComponent();

            // The handler reacts only to Situacao. The date assignments inside it raise
            // PropertyChanged again with other names, which this check ignores, so there is no
            // recursion.
            PropertyChanged += (sender, args) =>
            {
                //Situaçao: VENCIDAS
                if (args.PropertyName == "Situacao")
                {
                    if (Situacao == "VENCIDAS")
                    {
                        vencimentoStackPanel.Visibility = Visibility.Hidden;
                        // Overdue accounts are limited by the Filtro rule, not by dates, so the
                        // range is opened to the full DateTime span and the fields are hidden.
                        DataInicial = DateTime.MinValue;
                        DataFinal = DateTime.MaxValue;
                    }
                    else if (Situacao == "A PAGAR")
                    {
                        vencimentoStackPanel.Visibility = Visibility.Visible;
                        DataInicial = DateTime.MinValue;
                        dataInicialLabel.Visibility = dataInicialTextBox.Visibility = Visibility.Collapsed;
                        // Only an upper bound applies: everything still open that falls due up to
                        // 31 December of the current year.
                        DataFinal = new DateTime(DateTime.Today.Year, 12, 31);
                    }
                    else
                    {
                        vencimentoStackPanel.Visibility = Visibility.Visible;
                        dataInicialLabel.Visibility = dataInicialTextBox.Visibility = Visibility.Visible;
                        // PAGAS and TODAS get a rolling window of the last 60 days up to and
                        // including today.
                        DataInicial = DateTime.Today.AddDays(-60);
                        DataFinal = DateTime.Today;
                    }
                }
            };

            // Runs the handler above for the defaults before DataContext is set, so the bindings
            // first read the "A PAGAR" values.
            Situacao = "A PAGAR";

            this.DataContext = this;
            Activated += (sender, args) => situacaoComboBox.Focus();
        }

        /// <summary>
        ///     Realiza o tratamento das teclas de atalho.
        /// </summary>
        /// Esc cancela a pesquisa e F9 confirma a pesquisa.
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

        /// <summary>
        ///     Realiza o tratamento do botão fechar.
        /// </summary>
        /// Esta função descarta o existente e fecha a janela de pesquisa.
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Hide instead of Close keeps the window object usable, so the caller can show it
            // again with the shared values intact.
            SelecionadoComSucesso = false;
            Hide();
        }

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner's opacity when the window really closes.
            if (Owner != null) Owner.Opacity = 1;
        }

        /// <summary>
        ///     Realiza o tratamento do botão Confirmar.
        /// </summary>
        /// Esta função valida os dados fornecidos pelo usuário e confirma a seleção.
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            //realiza teste de integridades dos dados informados

            if (situacaoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", situação das Contas inválida:" +
                                     situacaoComboBox.Text + ".");
                situacaoComboBox.Focus();
                return;
            }

            //verifica intervalo de vencimentos
            DateTime vctoI;
            // The text boxes are parsed with the current culture's date format. A failure stops
            // the confirm and leaves the earlier range in place.
            if (DateTime.TryParse(dataInicialTextBox.Text, out vctoI)) DataInicial = vctoI;
            else
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataInicialTextBox.Text + ".",
                    CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
                return;
            }

            DateTime vctoF;
            if (DateTime.TryParse(dataFinalTextBox.Text, out vctoF)) DataFinal = vctoF;
            else
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataFinalTextBox.Text + ".",
                    CorFundo.VERMELHO);
                dataFinalTextBox.Focus();
                return;
            }

            // Runs after both assignments, so it compares the newly parsed values.
            if (DataFinal < DataInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario +
                                     ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.");
                dataInicialTextBox.Focus();
                return;
            }

            SelecionadoComSucesso = true;
            // Raised only after every check passes and before hiding, so subscribers see
            // SelecionadoComSucesso already true.
            SelecaoSucesso(null, null);
            Hide();
        }
    }
}
