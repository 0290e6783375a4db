/*
 * Code-behind for the footer balance panel whose named labels ListaContaCliente fills; it binds to
 * itself.
 */
using System.Windows.Controls;

namespace Cash.Movimento.ContaCliente
{
    /// <summary>
    /// Lógica interna para SaldoContaStackPanel.xaml
    /// </summary>
    public partial class SaldoContaStackPanel : StackPanel
    {
        public SaldoContaStackPanel()
        {
            InitializeComponent();
            DataContext = this;
        }
    }
}
