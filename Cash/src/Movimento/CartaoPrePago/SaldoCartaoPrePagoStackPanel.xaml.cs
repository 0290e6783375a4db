namespace Cash.Movimento.CartaoPrePago
{
    using System.Windows.Controls;

    /// <summary>
    /// Lógica interna para SaldoCartaoPrePagoStackPanel.xaml
    /// </summary>
    public partial class SaldoCartaoPrePagoStackPanel : StackPanel
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="SaldoCartaoPrePagoStackPanel"/>.
        /// </summary>
        public SaldoCartaoPrePagoStackPanel()
        {
            // Builds the labels from the XAML so the named balance labels exist before the list
            // fills them.
            this.InitializeComponent();
        }
    }
}
