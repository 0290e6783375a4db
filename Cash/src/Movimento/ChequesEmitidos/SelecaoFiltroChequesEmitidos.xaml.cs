/*
 * Collects a filter for issued cheques: a bank account plus emission and due-date ranges, which
 * callers apply through the Filtro predicate. The values live in static fields, so every instance
 * and every later showing of the window shares the last filter chosen. The instance properties
 * wrap those fields and raise PropertyChanged. On the first activation after each Show, the
 * account list is loaded and a default account is picked, and selecting an account fills the date
 * boxes with defaults. Confirming validates the boxes, parses them into the properties, raises
 * SelecaoSucesso and hides the window so the same instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ChequesEmitidos
{
    /// <summary>
    /// Interaction logic for SelecaoFiltroChequesEmitidos.xaml
    /// </summary>

    public partial class SelecaoFiltroChequesEmitidos : INotifyPropertyChanged, IPesquisaComposta
    {
        public static string StatusAtual { get; set; }
        public static DateTime EmissaoInicialAtual;
        public static DateTime EmissaoFinalAtual;
        public static DateTime VencimentoInicialAtual;
        public static DateTime VencimentoFinalAtual;
        public static Int16 ContaBancariaAtual;
        /// <summary>
        /// Setting Status also reveals the status label and loading image, through the handler the
        /// constructor attaches.
        /// </summary>
        public string Status { get { return StatusAtual; } set { StatusAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("Status")); } }
        public DateTime EmissaoInicial { get { return EmissaoInicialAtual; } set { EmissaoInicialAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("EmissaoInicial")); } }
        public DateTime EmissaoFinal { get { return EmissaoFinalAtual; } set { EmissaoFinalAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("EmissaoFinal")); } }
        public DateTime VencimentoInicial { get { return VencimentoInicialAtual; } set { VencimentoInicialAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("VencimentoInicial")); } }
        public DateTime VencimentoFinal { get { return VencimentoFinalAtual; } set { VencimentoFinalAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("VencimentoFinal")); } }        
        public Int16 CodigoContaBancaria { get { return ContaBancariaAtual; } set { ContaBancariaAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("CodigoContaBancaria")); } }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Filtro automático aplicado sobre o DataSource. O parâmetro da linha nesse evento é uma string se for setado pelo evento ObterListaPesquisa
        /// e é o tipo que estiver setando na lista se for setada no construtor da tela.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                // Each row is cast to cash_cheque_proprio and all bounds are inclusive. The dates
                // are nullable, so a cheque with a null emission or due date fails the lifted
                // comparison and is excluded.
                return p => (p as cash_cheque_proprio).data_emissao >= EmissaoInicial &&
                            (p as cash_cheque_proprio).data_emissao <= EmissaoFinal &&
                            (p as cash_cheque_proprio).data_vencimento >= VencimentoInicial &&
                            (p as cash_cheque_proprio).data_vencimento <= VencimentoFinal &&
                            (CodigoContaBancaria == 0 || (CodigoContaBancaria == Convert.ToInt16((p as cash_cheque_proprio).codi_banco_caixa)));
            }
        }

        /// <summary>
        /// Informa se o item foi escolhido com sucesso ou não.
        /// </summary>
        public Boolean SelecionadoComSucesso { get; private set; }

        /// <summary>
        /// Evento que informa que o item foi selecionado com sucesso.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Construtor da tela de seleção.
        /// </summary>
        public SelecaoFiltroChequesEmitidos()
        {
            // Clears any cursor override still in effect when the window is created.
            Mouse.OverrideCursor = null;
            InitializeComponent();
            DataContext = this;
            
            
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Status")
                {
                    // Only a Status change touches the UI here; changes to the other properties
                    // are handled by binding alone.
                    statusAtualLabel.Content = StatusAtual;
                    carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
                    statusAtualLabel.Visibility = Visibility.Visible;
                }
            };

            // Activated fires on every activation; the account list and default selection are
            // built only on the first activation after each Show, so returning from an alert or
            // another application keeps the user's choice.
            var padroesAplicados = false;
            IsVisibleChanged += (sender, args) => { if (!IsVisible) padroesAplicados = false; };
            Activated += (sender, args) =>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                // Lists only the bank/cash entries whose type is "B".
                contaBancariaComboBox.ItemsSource = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", null).ListaItens;
                
                // With exactly one account, an Enter key press is sent through KeyboardSimulator
                // instead of choosing a default account.
                if (contaBancariaComboBox.Items.Count == 1)
                    KeyboardSimulator.KeyPress(Keys.Enter);
                else
                {
                    try
                    {
                        // Picks the account with the most cheques across the whole
                        // cash_cheque_proprio table. For example, if account 2 has 40 cheques and
                        // account 5 has 12, account 2 is chosen. On an empty table First throws,
                        // and the catch leaves the combo box unselected.
                        var codigoContaComMaisChequesEmitidos = new CashEntidades(ConexaoStringCash).cash_cheque_proprio.GroupBy(p => p.codi_banco_caixa).OrderByDescending(p => p.Count()).First().Key;
                        // A null key, meaning the largest group has no account, leaves the
                        // selection untouched.
                        if (codigoContaComMaisChequesEmitidos != null)
                            contaBancariaComboBox.SelectedValue = codigoContaComMaisChequesEmitidos;
                    }
                    catch
                    {

                    }
                }
                
                
                contaBancariaComboBox.Focus();
            };
        }
        
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // An index of -1 means no account is selected. This check runs before any date is
            // parsed.
            if (contaBancariaComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Conta Bancária não foi selecionada corretamente.",
                    CorFundo.AMARELO);
                contaBancariaComboBox.Focus();
                return;
            }

            DateTime dataResult;
            // The initial-date boxes are read only while visible; when a box is hidden, the
            // previous static value stays in the filter. The final-date boxes are always parsed.
            if (emissaoInicialTextBox.Visibility == Visibility.Visible)
            {
                if (DateTime.TryParse(emissaoInicialTextBox.Text, out dataResult))
                    EmissaoInicial = dataResult;
                else
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", emissão Inicial Inválida:" + emissaoInicialTextBox.Text + ".",
                        CorFundo.VERMELHO);
                    emissaoInicialTextBox.Focus();
                    return;
                }
            }

            if (DateTime.TryParse(emissaoFinal.Text, out dataResult))
                EmissaoFinal = dataResult;
            else
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", emissão Final Inválida:" + emissaoFinal.Text + ".",
                    CorFundo.VERMELHO);
                emissaoFinal.Focus();
                return;
            }
            
            // Equal dates pass. Only a final date earlier than the initial one is rejected, and
            // focus goes to the initial box.
            if (EmissaoFinal < EmissaoInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data de Emissão Final NÃO PODE SER ANTERIOR a Data de Emissão Inicial.",
                    CorFundo.AMARELO);
                emissaoInicialTextBox.Focus();
                return;
            }
            
            if (vencimentoInicialTextBox.Visibility == Visibility.Visible)
            {
                if (DateTime.TryParse(vencimentoInicialTextBox.Text, out dataResult))
                    VencimentoInicial = dataResult;
                else
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Vencimento Inicial Inválido:" + vencimentoInicialTextBox.Text + ".",
                        CorFundo.VERMELHO);
                    vencimentoInicialTextBox.Focus();
                    return;
                }
            }

            if (DateTime.TryParse(vencimentoFinal.Text, out dataResult))
                VencimentoFinal = dataResult;
            else
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Vencimento Final Inválido:" + vencimentoFinal.Text + ".",
                    CorFundo.VERMELHO);
                vencimentoFinal.Focus();
                return;
            }

            if (VencimentoFinal < VencimentoInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data de Vencimento Final NÃO PODE SER ANTERIOR a Data de Vencimento Inicial.",
                    CorFundo.AMARELO);
                vencimentoInicialTextBox.Focus();
                return;
            }
            
            // SelecionadoComSucesso is set before the event so handlers can read it. Hide keeps
            // the instance for reuse, and IsVisibleChanged then rearms the activation defaults.
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            Hide();
        }

        private void SelecaoFiltroChequesEmitidos_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels and F9 confirms, just as the buttons do.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            } else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling also hides rather than closes, and leaves the static filter values as
            // they were.
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroChequesEmitidos_OnClosing(object sender, CancelEventArgs e)
        {
            // Sets the owner window back to full opacity when this window closes.
            if (Owner != null)
                Owner.Opacity = 1;
        }

        private void contaBancariaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no account selected, the date boxes are left as they are.
            if (contaBancariaComboBox.SelectedValue == null)
                return;

            using (var contexto = new CashEntidades(ConexaoStringCash))
            {
                // The query spans every cheque in the table, not only the selected account's. It
                // uses AsNoTracking because it only reads aggregates.
                var consultaChequesDaContaSelecionada = contexto.cash_cheque_proprio.AsNoTracking();
     
                // Defaults: the initial dates go to the first of the current month, and the final
                // dates go to today unless already set. On the 17th, for example, the initial
                // dates become the 1st of that month.
                EmissaoInicial=new DateTime(DateTime.Today.Year,DateTime.Today.Month,1);
                EmissaoFinal = EmissaoFinal == DateTime.MinValue ? DateTime.Today:EmissaoFinal;
                VencimentoInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                VencimentoFinal = VencimentoFinal == DateTime.MinValue ? DateTime.Today : VencimentoFinal;

                // When any cheque exists, the defaults are replaced by the smallest and largest
                // emission and due dates, so the ranges cover every cheque in the table.
                if (consultaChequesDaContaSelecionada.Any())
                {
                    EmissaoInicial = consultaChequesDaContaSelecionada.Min(p => p.data_emissao).Value;
                    EmissaoFinal = consultaChequesDaContaSelecionada.Max(p => p.data_emissao).Value;
                    VencimentoInicial = consultaChequesDaContaSelecionada.Min(p => p.data_vencimento).Value;
                    VencimentoFinal = consultaChequesDaContaSelecionada.Max(p => p.data_vencimento).Value;
                }

                // Writes the dates in the current culture's short format, which
                // confirmarButton_Click reads back with DateTime.TryParse in the same culture.
                emissaoInicialTextBox.Text = EmissaoInicial.ToShortDateString();
                emissaoFinal.Text = EmissaoFinal.ToShortDateString();
                vencimentoInicialTextBox.Text = VencimentoInicial.ToShortDateString();
                vencimentoFinal.Text = VencimentoFinal.ToShortDateString();
            }
        }
    }
}
