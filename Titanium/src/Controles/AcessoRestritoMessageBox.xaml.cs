/*
 * Shows a notice that the logged-in user lacks a permission. The constructor turns the permission
 * enum name into readable text with its level, Loaded writes that text and the user's name into
 * the controls, and Escape or Return closes the window through the cancel button's handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for AcessoRestritoMessageBox.xaml
    /// </summary>
    public partial class AcessoRestritoMessageBox : Window
    {
        string TextoPermissao;

        public AcessoRestritoMessageBox(Enum permissao, TipoPermissao tipoPermissao)
        {
            string leituraPermissao = permissao.ToString();
            // Underscores become " - " separators and every "TL" or "SN" fragment is removed
            // before spaces are added, so a name like A_B reads "A - B".
            leituraPermissao = leituraPermissao.Replace("_", " - ").Replace("TL", "").Replace("SN", "");
            leituraPermissao = TrataString.AdicionaEspacos(leituraPermissao, true).Trim();
            TextoPermissao = leituraPermissao + " (Nível: " + tipoPermissao.ToString() + ")";
            InitializeComponent();
            // Clearing the override restores the normal pointer while the notice is up.
            Mouse.OverrideCursor = null;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            restritoLabel.Content = "O acesso a esta operação não está disponível para " + Login.UsuarioRegistrado.nome_usuario + ".";
            mensagemRestritoTextBox.Text = "Permissão " + TextoPermissao;
            cancelarButton.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape || e.Key == Key.Return)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
