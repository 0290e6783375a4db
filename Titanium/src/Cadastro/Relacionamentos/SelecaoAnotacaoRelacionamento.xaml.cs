/*
 * Dialog that asks for an annotation on a relationship and only accepts text of at least 15
 * characters. Confirming by button or F9 checks the text, shows a red alert and refocuses the box
 * on failure, or raises SelecaoSucesso and closes on success. Escape or the cancel button closes
 * it without raising the event.
 */
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Interaction logic for SelecaoAnotacaoRelacionamento.xaml
    /// </summary>
    public partial class SelecaoAnotacaoRelacionamento
    {
        /// <summary>
        /// Raised with null sender and arguments, so a handler gets nothing from the event itself
        /// and must read what it needs from the dialog.
        /// </summary>
        public event System.EventHandler SelecaoSucesso;

        public SelecaoAnotacaoRelacionamento()
        {
            InitializeComponent();
            anotacaoTextBox.Focus();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // An empty box and a too-short one get different messages; for example 14 characters
            // is rejected by the second check and 15 passes.
            if (anotacaoTextBox.Text.Length == 0)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, é necessário preencher a Anotação.", CorFundo.VERMELHO);
                anotacaoTextBox.Focus();
            }
            else if (anotacaoTextBox.Text.Length < 15)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Anotação deve possuir pelo menos 15 caracteres.", CorFundo.VERMELHO);
                anotacaoTextBox.Focus();
            }
            else
            {
                // The event fires before Close, so handlers still see the dialog's controls as
                // they were when confirmed.
                SelecaoSucesso.Invoke(null, null);
                Close();
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoAnotacaoRelacionamento_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape and F9 are marked handled so the focused control does not also act on them,
            // then they reuse the button handlers with null arguments.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_OnClick(null, null);
            }

        }
    }
}
