using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    ///     Lógica interna para PermissaoLogin.xaml
    /// </summary>
    public partial class PermissaoLogin : Window
    {
        // Atributos.
        private readonly Enum PermissaoSolicitada;

        // Eventos.
        public event EventHandler SelecaoSucesso;

        // Construtores.
        public PermissaoLogin(Enum permissaoSolicitada)
        {
            PermissaoSolicitada = permissaoSolicitada;
            InitializeComponent();
        }

        /// <summary>
        ///     Método utilizado para posicionar o campo login na abertura da janela.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loginTextBox.Focus();
        }

        /// <summary>
        /// Handled in the window's preview phase so Escape closes the dialog from any field;
        /// marking it handled keeps the key from reaching the focused control.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        /// <summary>
        ///     Método utilizado para retornar a permissão.
        /// </summary>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Valida campo login.
            if (string.IsNullOrWhiteSpace(loginTextBox.Text))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O campo login deve ser preeenchido.", CorFundo.VERMELHO);
                loginTextBox.Focus();
                return;
            }

            // Valida campo senha.
            if (string.IsNullOrWhiteSpace(senhaTextBox.Password))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O campo senha deve ser preenchido.", CorFundo.VERMELHO);
                senhaTextBox.Focus();
                return;
            }

            // Obtém login e senha criptografada.
            var login = loginTextBox.Text.Trim();
            // The password is compared in encrypted form, so this key pair and the trim and
            // uppercase steps must match how senh_usuario values were produced, or no login will
            // ever match.
            var c = new ValrazoCrypto(3637, 4515);
            var senha = c.Criptografa(senhaTextBox.Password.Trim().ToUpper());

            // Efetua a comparação do login informado com a senha informada.
            using (var ctx = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Login and encrypted password must both match the same row; with no match, flow
                // falls through to the invalid-credentials message below.
                var resultado = ctx.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);

                // Se positivo, verifica se o usuário possui a permissão solicitada.
                if (resultado != null)
                {
                    // Permission is checked for the user who just typed credentials, not the
                    // session user, and within the current company.
                    var acessoPermitido = GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, resultado, PermissaoSolicitada, TipoPermissao.Sim);
                    if (acessoPermitido)
                    {
                        MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Operação Autorizada por {resultado.nome_usuario}. Pressione \"OK\" para prosseguir.",
                            CorFundo.VERDE);
                        // Raised only when the permission is granted; subscribers receive a null
                        // sender and null args.
                        SelecaoSucesso(null, null);
                    }
                    else
                    {
                        MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Operação não Autorizada para {resultado.nome_usuario}.", CorFundo.VERMELHO);
                    }

                    // Once credentials are valid the dialog closes whether or not access was
                    // granted; only wrong credentials keep it open for another try.
                    Close();
                    return;
                }
            }

            MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Login e/ou senha inválidos.", CorFundo.VERMELHO);
            loginTextBox.Focus();
        }

        /// <summary>
        ///     Método utilizado para fechar o formulário.
        /// </summary>
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Método utilizado para as setas de navegação.
        /// </summary>
        private void efetuaTabulacao(object sender, KeyEventArgs e)
        {
            var keyboardFocus = e.OriginalSource as UIElement;

            if (e.Key == Key.Up)
            {
                keyboardFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                // Only Up sets this flag; nothing here resets it.
                Principal.TeclaUpPressionada = true;
                e.Handled = true;
            }

            // Return moves to the next field instead of confirming, so the user walks from login
            // to password with Enter.
            if (e.Key == Key.Down || e.Key == Key.Return)
            {
                keyboardFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        /// <summary>
        ///     Método utilizado para as setas de navegação no campo senha.
        /// </summary>
        private void senhaTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            efetuaTabulacao(sender, e);
        }

        /// <summary>
        ///     Método utilizado para as setas de navegação.
        /// </summary>
        private void LoginTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            efetuaTabulacao(sender, e);
        }
    }
}
