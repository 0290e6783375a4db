/*
 * Shows the bank-type accounts in a combo box and returns the user's choice through the public
 * CodigoBancoCaixaSelecionado field, which the caller reads after the window closes. Escape
 * cancels and F9 confirms; both close the window.
 */
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Interaction logic for SelecaoContaCobrancaBoleto.xaml
    /// </summary>
    public partial class SelecaoContaCobrancaBoleto : Window
    {
        /// <summary>
        /// Stays 0 after cancelling or when the selected value does not parse as a short.
        /// </summary>
        public short CodigoBancoCaixaSelecionado = 0;

        public SelecaoContaCobrancaBoleto()
        {
            Mouse.OverrideCursor = null;
            InitializeComponent();
            this.DataContext = this;
            // Lists only entries whose tipo_banco_caixa is "B", with the first one preselected.
            contaBancariaComboBox.ItemsSource = new BancoCaixaItem(p => p.tipo_banco_caixa == "B", "").ListaItens;
            contaBancariaComboBox.SelectedIndex = 0;
            // Puts focus back on the combo box each time the window is activated.
            Activated += (Sender, Args) => contaBancariaComboBox.Focus();
        }

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Null arguments are fine because neither click handler reads its sender or args.
                cancelarButton_Click(null, null);
                return;
            }
            
            if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            CodigoBancoCaixaSelecionado = 0;

            Close();
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (contaBancariaComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", por favor informe corretamente a Bandeira do Cartão.", CorFundo.AMARELO);
                contaBancariaComboBox.Focus();
                return;
            }

            CodigoBancoCaixaSelecionado = 0;
            // TryParse writes the result straight into the field, e.g. "12" gives 12 and "abc"
            // gives 0.
            short.TryParse(contaBancariaComboBox.SelectedValue.ToString(),out CodigoBancoCaixaSelecionado);

            Close();
        }
    }
}
