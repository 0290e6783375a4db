/*
 * Lets the user choose a user other than the one whose code is passed in. The combo box lists
 * UsuarioItem entries minus that user. Confirming stores the selected key in CodigoUsuario, raises
 * SelecaoSucesso and closes the window, while Escape or Cancel closes it without raising the
 * event.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;


namespace Titanium.Ambiente.Usuarios
{

    public partial class PopupCopiaPermissaoUsuario
    {
        #region Construtor de classe

        public PopupCopiaPermissaoUsuario(short codigoUsuarioAtual)
        {
            InitializeComponent();

            var usuarioItemComboBox = new Utilitarios.UsuarioItem();
            // Find returns the first item whose chaveNumerica matches, and Remove drops that one
            // item from the list before it becomes the combo box source.
            usuarioItemComboBox.ListaItens.Remove(usuarioItemComboBox.ListaItens.Find(p => p.chaveNumerica == codigoUsuarioAtual));

            usuarioComboBox.ItemsSource = usuarioItemComboBox.ListaItens;

            usuarioComboBox.Focus();
        }

        #endregion

        public short CodigoUsuario { get; set; }

        public event EventHandler SelecaoSucesso;

        #region Métodos e Eventos

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            usuarioComboBox.Focus();
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            Opacity = 1;
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void PopupSenha_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape)
                return;

            e.Handled = true;
            Close();
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (usuarioComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um usuário válido.", CorFundo.CINZA);
                usuarioComboBox.Focus();
                return;
            }

            // The unboxing cast needs SelectedValue to be a boxed short; any other type throws
            // InvalidCastException.
            CodigoUsuario = (short)usuarioComboBox.SelectedValue;

            // Handlers read CodigoUsuario from this instance, since the event passes no sender.
            SelecaoSucesso?.Invoke(null, null);
            Close();
        }

        #endregion
    }
}
