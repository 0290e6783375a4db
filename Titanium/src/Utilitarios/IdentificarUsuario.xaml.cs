/*
 * Dialog that decides which user the rest of the program treats as current, by writing
 * Login.UsuarioRegistrado and Login.HoraLogin. Confirming checks that both fields are filled, then
 * accepts the fixed login "TPS" with the password from Login.ObterSenhaDoDia, or else encrypts the
 * password and looks for a matching sistema_usuario row. Cancelling, by button or by Escape,
 * installs a placeholder unidentified user instead. The owner window is dimmed while the dialog is
 * open, and arrow and Return keys in the two fields move focus between controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Interaction logic for IdentificarUsuario.xaml
    /// </summary>
    public partial class IdentificaUsuario
    {
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// The owner may be null; then no dimming happens and the Closing handler does nothing.
        /// </summary>
        public IdentificaUsuario(Window owner)
        {
            InitializeComponent();

            Mouse.OverrideCursor = null;

            if (owner != null)
            {
                // The Closing handler below restores the opacity to 1 however the dialog closes,
                // whether by confirm, cancel or Escape.
                owner.Opacity = 0.3;
            }
            Closing += (b, c) =>
            {
                if (owner != null)
                    owner.Opacity = 1;
            };

            loginTextBox.Focus();
        }

        /// <summary>
        /// Escape is marked handled before delegating, so it goes no further; the cancel handler
        /// ignores its arguments, so passing nulls is fine.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(loginTextBox.Text))
            {
                // Validation messages are prefixed with the name of whoever Login currently holds
                // as the registered user, so that object is read before any login succeeds.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + @", O campo Login deve ser preeenchido.", CorFundo.VERMELHO);
                loginTextBox.Focus();
            }
            else if (string.IsNullOrWhiteSpace(senhaTextBox.Password))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + @", O campo Senha deve ser preenchido.", CorFundo.VERMELHO);
                senhaTextBox.Focus();
            }
            else
            {
                string login = loginTextBox.Text.Trim();
                // The password is trimmed and uppercased before both the daily-password check and
                // encryption, so its case never matters; the login keeps its case.
                string senha = senhaTextBox.Password.Trim().ToUpper();
                if (login == "TPS" && senha == Login.ObterSenhaDoDia())
                {
                    // The support account is built in memory with code 0 and is never read from
                    // the database.
                    Login.UsuarioRegistrado = new sistema_usuario();
                    Login.UsuarioRegistrado.codi_usuario = 0;
                    Login.UsuarioRegistrado.nome_usuario = "Suporte Valrazo Sistemas";
                    Login.UsuarioRegistrado.logi_usuario = "TPS";
                    Login.UsuarioRegistrado.stat_usuario_registrado = false;
                    Login.HoraLogin = DateTime.Now;
                }
                else
                {
                    // Passwords are compared in encrypted form, so the typed password is encrypted
                    // with these same keys and matched by equality in the query.
                    var crip = new ValrazoCrypto(3637, 4515);
                    senha = crip.Criptografa(senha);

                    var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
                    // Takes the first row whose login and encrypted password both match; when no
                    // row matches, the result is null.
                    var usuario = (from p in contexto.sistema_usuario where p.logi_usuario == login && p.senh_usuario == senha select p).FirstOrDefault();
                    if (usuario != null)
                    {
                        Login.UsuarioRegistrado = usuario;
                        Login.HoraLogin = DateTime.Now;
                    }
                    else
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Login e/ou senha inválidos.", CorFundo.VERMELHO);
                        loginTextBox.Focus();
                        // On failure the dialog stays open and the current user is left unchanged.
                        return;
                    }
                }
                Close();
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel still leaves a usable user object: code 0, login "???" and responsible-user
            // code 0, so later code reading Login.UsuarioRegistrado finds a value.
            var selecionado = new sistema_usuario {codi_usuario = 0, nome_usuario = "USUÁRIO NÃO IDENTIFICADO", logi_usuario = "???", codi_sistema_usuario_responsavel = 0};

            Login.UsuarioRegistrado = selecionado;
            Login.HoraLogin = DateTime.Now;

            Close();
        }

        /// <summary>
        /// Shared by both fields: Up moves focus back, Down and Return move it forward, and the key
        /// is marked handled so the box does not process it itself.
        /// </summary>
        private void efetuaTabulacao(object sender, KeyEventArgs e)
        {
            UIElement elemento = e.OriginalSource as UIElement;
            if (e.Key == Key.Up)
            {
                elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        private void senhaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // On Return, a further Return keystroke is injected through the keyboard simulator
            // before focus moves on to the next control.
            if (e.Key == Key.Return)
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
            efetuaTabulacao(sender, e);
        }

        private void LoginTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            efetuaTabulacao(sender, e);
        }

    }
}
