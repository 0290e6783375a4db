/*
 * Shows one acréscimo/desconto entry as a row bound to that entity, locking its fields once the
 * receivable is settled and offering deletion only under set conditions. Value edits are handed to
 * the parent SelecaoAcrescimoDesconto, which recomputes its totals.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Cash;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Data.Entity;
using MouseKeyboardLibrary;

namespace Cash.Movimento.ContasReceber
{
	/// <summary>
    /// Dados da Seleção do Ajuste
	/// </summary>
    public partial class SelecaoAcrescimoDescontoItem : System.Windows.Controls.StackPanel
	{
        public cash_conta_receber_dedu_acres AcrescimoDesconto { get; set; }

        public SelecaoAcrescimoDescontoItem(cash_conta_receber_dedu_acres acrescimoDesconto, cash_conta_receber contaReceber)
        {
            AcrescimoDesconto = acrescimoDesconto;

            InitializeComponent();

            // The three text boxes become read-only exactly when the receivable's situ_conta
            // equals "LIQUIDADA"; any other value, including a different letter case, leaves them
            // editable.
            valorTextBox.IsReadOnly = desc_dedu_acresTextBox.IsReadOnly = data_AcrescimoDescontoTextBox.IsReadOnly = contaReceber.situ_conta == "LIQUIDADA";
            DataContext = AcrescimoDesconto;
            
            // Delete shows only for an entry whose codi_conta_receber is neither null nor zero, on
            // a receivable with no data_recebimento set.
            excluirButton.Visibility = !AcrescimoDesconto.codi_conta_receber.EstaNuloOuZero() && contaReceber.data_recebimento.EstaNullOuMinValue()
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void SelecaoAcrescimoDescontoItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            Background = Brushes.GreenYellow;
            selecionadoBorder.BorderBrush = Brushes.DarkRed;
        }

        private void SelecaoAcrescimoDescontoItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            Background = Brushes.Transparent;
            selecionadoBorder.BorderBrush = Brushes.Transparent;
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            valorTextBox.SelectAll();
        }

        private void ValorTextBox_OnSourceUpdate(object sender, RoutedEventArgs e)
        {
            // Totals in the ancestor list are refreshed first, then a simulated Tab moves focus on
            // to the next field.
            this.TryFindParent<SelecaoAcrescimoDesconto>().AtualizaTotais();
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }
    }
}
