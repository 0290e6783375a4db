/*
 * Password-change dialog: the caller passes an owner window and the stored password, handles
 * SelecaoSucesso, and then reads NovaSenha. Opening the dialog dims the owner to 0.3 opacity, and
 * losing activation restores it. Confirming runs checks in a fixed order; each failure shows a
 * grey alert, focuses the box to correct and returns. Only when every check passes is NovaSenha
 * set, a green alert shown, the event raised and the window closed. Escape or Cancel closes the
 * dialog without setting NovaSenha.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Ambiente.Usuarios
{
    public partial class PopupAlteraSenha
    {
        #region Declarações gerais

        /// <summary>
        /// Stays null unless confirmation succeeds, and then holds the new password exactly as
        /// typed, not upper-cased.
        /// </summary>
        public string NovaSenha;

        private string SenhaAtual;

        public event EventHandler SelecaoSucesso;

        #endregion

        #region Construtor de classe

        public PopupAlteraSenha(Window owner, string senhaAtual)
        {
            InitializeComponent();

            #region Parâmetros

            SenhaAtual = senhaAtual;
            Owner = owner;
            // Owner must not be null, or this line throws.
            Owner.Opacity = 0.3;

            #endregion

            #region Configurações iniciais

            senhaDiferenteLabel.Visibility = Visibility.Hidden;

            Controles.PasswordBox.FormataPasswordBox(senhaAtualPasswordBox);
            Controles.PasswordBox.FormataPasswordBox(novaSenhaPasswordBox);
            Controles.PasswordBox.FormataPasswordBox(confirmacaoSenhaPasswordBox);

            #endregion

            senhaAtualPasswordBox.Focus();
        }

        #endregion

        #region Métodos e Eventos

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            Opacity = 1;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // This is the only place here that resets the owner's opacity.
            Owner.Opacity = 1;
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void PopupSenha_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handled in the preview phase, so Escape closes the dialog before the focused box can
            // act on the key.
            if (e.Key != Key.Escape)
                return;

            e.Handled = true;
            Close();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The upper-cased copies feed the emptiness checks; the current password matches
            // SenhaAtual either as typed or upper-cased. Later comparisons use the raw Password
            // and are therefore case-sensitive.
            var senhaAtual = senhaAtualPasswordBox.Password.ToUpper();
            var novaSenha = novaSenhaPasswordBox.Password.ToUpper();
            var confirmacaoSenha = confirmacaoSenhaPasswordBox.Password.ToUpper();

            if (string.IsNullOrWhiteSpace(senhaAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a senha atual.", CorFundo.CINZA);
                senhaAtualPasswordBox.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(novaSenha))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a nova senha.", CorFundo.CINZA);
                novaSenhaPasswordBox.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(confirmacaoSenha))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a confirmação da nova senha.", CorFundo.CINZA);
                confirmacaoSenhaPasswordBox.Focus();
                return;
            }

            // Rejects only when neither the typed text nor its upper-cased copy equals SenhaAtual.
            // For example, a stored "ABC" accepts "abc" or "ABC", but a stored "abc" accepts only
            // "abc".
            if (senhaAtualPasswordBox.Password != SenhaAtual && senhaAtual != SenhaAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a senha atual está incorreta.", CorFundo.CINZA);
                senhaAtualPasswordBox.Focus();
                return;
            }

            // Case-sensitive, so "Abc" and "abc" count as different and fail here.
            if (novaSenhaPasswordBox.Password != confirmacaoSenhaPasswordBox.Password)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a nova senha está diferente de sua confirmação. Por favor, corrija.", CorFundo.CINZA);
                confirmacaoSenhaPasswordBox.Focus();
                return;
            }

            // Raw text is compared, so a new password that differs from the current one only in
            // letter case passes.
            if (senhaAtualPasswordBox.Password == novaSenhaPasswordBox.Password)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a nova senha não pode ser igual à senha atual. Por favor, corrija.", CorFundo.CINZA);
                novaSenhaPasswordBox.Focus();
                return;
            }

            NovaSenha = novaSenhaPasswordBox.Password;
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", senha alterada com sucesso.", CorFundo.VERDE);
            // The event carries no sender or args, so handlers need their own reference to this
            // dialog to read NovaSenha.
            SelecaoSucesso?.Invoke(null, null);
            Close();
        }

        private void ConfirmacaoSenhaPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Uses the same case-sensitive comparison as the confirm check.
            senhaDiferenteLabel.Visibility = novaSenhaPasswordBox.Password != confirmacaoSenhaPasswordBox.Password
                ? Visibility.Visible
                : Visibility.Hidden;

        }

        #endregion
    }
}
