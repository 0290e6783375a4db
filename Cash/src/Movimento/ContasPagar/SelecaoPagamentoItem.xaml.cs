/*
 * Shows and edits one payment of an account payable as a row panel bound to a
 * cash_conta_pagar_pagamento. The constructor locks the inputs when the payment already exists,
 * and it shows the delete button instead of save once the payment has a key. It also shows the
 * supplier-account debit option only when the static SelecaoPagamento.UsaContaCliente flag is set.
 * The origin combo box drives the account list: each change reloads the cash/bank choices for the
 * chosen payment type and reselects the stored account. The Loaded handler runs that step once so
 * the row opens already filled.
 */
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Linq.Expressions;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Cash.Cadastro.Financeiro.EmitenteCheque;
using Cash.Movimento.CaixaDiario;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using MessageBox = System.Windows.MessageBox;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Interaction logic for SelecaoPagamentoItem.xaml
    /// </summary>
    public partial class SelecaoPagamentoItem : System.Windows.Controls.StackPanel
    {
        public cash_conta_pagar_pagamento Pagamento { get; set; }

        public SelecaoPagamentoItem(cash_conta_pagar_pagamento pagamento, bool pagamentoExistente, int indice)
        {
            
            // Pagamento is assigned before InitializeComponent, so any selection event raised
            // while the XAML loads can already read it.
            Pagamento = pagamento;
            InitializeComponent();
            valorTextBox.IsReadOnly = pagamentoExistente;

            origemPagamentoComboBox.IsReadOnly = pagamentoExistente;
            contaCaixaBancoComboBox.IsReadOnly = pagamentoExistente;
            data_pagamentoTextBox.IsReadOnly = pagamentoExistente;

            numeroChequeTextBox.IsReadOnly = pagamentoExistente;
            emitenteComboBox.IsReadOnly = pagamentoExistente;
            emitentePesquisaButton.Focusable = pagamentoExistente;
            nominalChequeCheckBox.IsEnabled = !pagamentoExistente;
            vencimentoChequeTextBox.IsReadOnly = pagamentoExistente;
            observacaoTextBox.IsReadOnly = pagamentoExistente;
            debitaContaFornecedorCheckBox.IsEnabled = !pagamentoExistente;

            // A key above zero means the payment is already stored, so it can only be deleted, not
            // saved again.
            excluirButton.Visibility = pagamento.codi_conta_pagar_pagamento > 0 ? Visibility.Visible : Visibility.Collapsed;

            if (excluirButton.Visibility == Visibility.Visible)
                gravarButton.Visibility = Visibility.Collapsed;

            DataContext = Pagamento;

            if (!SelecaoPagamento.UsaContaCliente)
            {
                debitaContaFornecedorCheckBox.Visibility = Visibility.Collapsed;
                debitaContaFornecedorLabel.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Pagamento.cash_conta_cliente must be loaded here, and the box starts checked
                // when it has any linked entries.
                debitaContaFornecedorCheckBox.IsChecked = Pagamento.cash_conta_cliente.Count > 0;
            }

            // The selection handler ignores its arguments, so it is called with nulls to fill the
            // account list for the initial origin.
            Loaded += (c, e) => 
                {
                    origemPagamentoComboBox_SelectionChanged(null, null);
                    MouseKeyboardLibrary.KeyboardSimulator.KeyPress(Keys.Tab);
                    origemPagamentoComboBox.Focus();
                };
        }

        /// <summary>
        /// GotFocus and LostFocus bubble up from the child controls, so the whole row is
        /// highlighted while any of its fields has focus.
        /// </summary>
        private void SelecaoPagamentoItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            Background = Brushes.GreenYellow;
        }

        private void SelecaoPagamentoItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            Background = Brushes.Transparent;
        }

        private void EmitentePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The emitter list opens as a modal popup that writes its pick back into
            // emitenteComboBox as EmitenteChequeItem entries.
            var emitenteCheque = new ListaEmitenteCheque();
            emitenteCheque.ListaBaseTela.AbertaComoPopup = true;
            emitenteCheque.ListaBaseTela.ComboBoxRetornoPesquisa = emitenteComboBox;
            emitenteCheque.ListaBaseTela.TipoComboBoxItem = typeof(EmitenteChequeItem);
            
            new Titanium.Controles.Popup(emitenteCheque, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Alem de tornar a combobox da conta de debito/credito readonly, essa procedure carrega um combobox diferente para emissão de cheque proprio que recebe o codi_banco_caixa passado
        /// </summary>
        private void origemPagamentoComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This also covers calls made during XAML loading or from Loaded before an origin is
            // selected.
            if (origemPagamentoComboBox == null || origemPagamentoComboBox.SelectedValue == null)
                return;

            // O seguinte if existe para manter o valor do caixa caso o pagamento exista.
            // Caso exista o caixa vem na entidade
            // Caso seja novo o caixa vem no combobox
            object codiBancoCaixa = Pagamento.codi_banco_caixa.EstaNuloOuZero() ? contaCaixaBancoComboBox.SelectedValue : Pagamento.codi_banco_caixa;

            string tipoPagamento = origemPagamentoComboBox.SelectedValue.ToString();

            if (tipoPagamento == "D")
            {//"Dinheiro";
                // Cash payments may only use the daily cash registers allowed for the user.
                contaCaixaBancoComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
                emitenteChequeStackPanel.Visibility = Visibility.Collapsed;
            }
            else if (tipoPagamento == "C")
            {//"Cheque de Terceiro";
                // Third-party cheques come from accounts that are not daily cash registers; a
                // nonzero access-point account narrows the list to that single account, while 0
                // leaves it unrestricted.
                var caixas = new BancoCaixaItem(p => p.stat_caixa_diario == false &&
                                                     (PontoDeAcesso.codi_banco_caixa_conta == 0 || p.codi_banco_caixa == PontoDeAcesso.codi_banco_caixa_conta), "")
                                                     .ListaItens;

                contaCaixaBancoComboBox.ItemsSource = caixas;
                emitenteChequeStackPanel.Visibility = Visibility.Collapsed;
            }
            else if (tipoPagamento == "H")
            {//"Cheque Proprio";

                // Own cheques are drawn on bank-type accounts only, and the cheque fields are
                // shown for them.
                var bancos = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", "").ListaItens;
                contaCaixaBancoComboBox.ItemsSource = bancos;
                emitenteChequeStackPanel.Visibility = Visibility.Visible;
                // For a stored cheque, its bank account replaces the preselected one, and its
                // emitter, number and due date fill the fields; data_vencimento must have a value
                // here.
                if (Pagamento.cash_cheque_proprio != null)
                {
                    codiBancoCaixa = Pagamento.cash_cheque_proprio.codi_banco_caixa;

                    emitenteComboBox.SelectedValue = Pagamento.cash_cheque_proprio.codi_cheque_proprio_emitente;
                    numeroChequeTextBox.Text = Pagamento.cash_cheque_proprio.nume_cheque_proprio.ToString();
                    vencimentoChequeTextBox.Text = Pagamento.cash_cheque_proprio.data_vencimento.Value.ToShortDateString();
                }
            }

            // On an editable row, a list with one entry or none leaves nothing to choose, so the
            // combo box is disabled.
            if (!contaCaixaBancoComboBox.IsReadOnly)
                contaCaixaBancoComboBox.IsEnabled = contaCaixaBancoComboBox.Items.Count > 1;

            // ItemsSource was just replaced, so the earlier account is selected again. If it is
            // not in the new list, the index becomes -1 and the next step falls back to the first
            // item.
            contaCaixaBancoComboBox.SelectedValue = codiBancoCaixa;

            if (contaCaixaBancoComboBox.SelectedIndex < 0)
                contaCaixaBancoComboBox.SelectedIndex = 0;
        }
    }
}
