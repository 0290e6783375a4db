/*
 * Asks for a second user's login and password to authorize an action, and raises SelecaoSucesso
 * only when those credentials match a row in sistema_usuario whose user holds the requested
 * permission with TipoPermissao.Sim. The constructor sets the prompt text and the permission to
 * check. Enter in the password box runs the same path as the confirm button. A matching user
 * closes the window whether or not the permission is held, and Escape or cancel close it without
 * raising the event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public partial class AutorizacaoEspecial
    {
        public AutorizacaoEspecial(string tituloAutorizacao, Permissoes permissaoSolicitada)
        {
            InitializeComponent();
            mensagemLabel.Content = "É necessário obter Autorização para " + tituloAutorizacao + ".";
            PermissaoSolicitada = permissaoSolicitada;
        }

        public event EventHandler SelecaoSucesso;

        public Permissoes PermissaoSolicitada;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            loginTextBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(loginTextBox.Text))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O LOGIN deve ser preeenchido.", CorFundo.VERMELHO);
                loginTextBox.Focus();
            }
            else if (string.IsNullOrWhiteSpace(senhaTextBox.Password))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a SENHA deve ser preenchida.", CorFundo.VERMELHO);
                senhaTextBox.Focus();
            }
            else
            {
                var login = loginTextBox.Text.Trim();
                // The password is trimmed and upper-cased before encryption, so stored values must
                // be the encrypted upper-case form for the lookup to match.
                var senha = senhaTextBox.Password.Trim().ToUpper();

                var valrazoCrypto = new ValrazoCrypto(3637, 4515);
                senha = valrazoCrypto.Criptografa(senha.ToUpper());

                var entityTitanium = new TitaniumEntidades(Login.ConexaoStringTitanium);
                // The lookup compares the login as typed and the encrypted password in one query,
                // so a wrong login and a wrong password give the same message.
                var usuario = entityTitanium.sistema_usuario.FirstOrDefault(p => p.logi_usuario == login && p.senh_usuario == senha);

                if (usuario != null)
                {
                    // The event is raised with null sender and args, and the window closes either
                    // way, so a valid user without the permission just sees the window close.
                    if (GerenciadorPermissoes.UsuarioPossui(Login.EmpresaRegistrada.codi_empresa, usuario, PermissaoSolicitada, TipoPermissao.Sim)) SelecaoSucesso(null, null);
                    Close();
                }
                else
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Login e/ou senha inválidos.", CorFundo.VERMELHO);
                    loginTextBox.Focus();
                }
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void senhaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Passes nulls because the click handler ignores both arguments.
                confirmarButton_OnClick(null, null);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                // Tab goes straight to the confirm button instead of following the default tab
                // order.
                confirmarButton.Focus();
            }
        }
    }
}
