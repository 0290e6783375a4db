/*
 * Asks for a user's password and reports the result through two events. The constructor reads the
 * user by code from a new context. Each wrong entry uses up one allowed attempt. Running out of
 * attempts, or pressing Cancel, raises SelecaoInvalida before closing, while a matching password
 * raises SelecaoSucesso.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using static System.String;

namespace Titanium.Ambiente.Usuarios
{
    public partial class PopupConfirmaSenha
    {
        public event EventHandler SelecaoSucesso;
        public event EventHandler SelecaoInvalida;
        
        private sistema_usuario Usuario;
        /// <summary>
        /// Counts down from maximoTentativas; with the default of 1, the first wrong password ends
        /// the dialog.
        /// </summary>
        private short TentativasRestantes;

        public PopupConfirmaSenha(Window owner ,short codigoUsuario, short maximoTentativas = 1)
        {
            this.Owner = owner;
            InitializeComponent();
            this.TentativasRestantes = maximoTentativas;
            Usuario = new TitaniumEntidades(Login.ConexaoStringTitanium).sistema_usuario.First(p=>p.codi_usuario == codigoUsuario);
            this.nomeUsuarioLabel.Content = Usuario.nome_usuario;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            senhaPasswordBox.Focus();
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no subscriber the event is null and Invoke throws; the empty catch discards
                // that, so the window still closes.
                SelecaoInvalida.Invoke(null, null);
            }
            catch
            {
            }
            Close();
        }

        /// <summary>
        /// Escape closes the window directly and, unlike Cancel, raises no event.
        /// </summary>
        private void PopupSenha_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            string senhaDigitada = this.senhaPasswordBox.Password.ToUpper().Trim();
            if (IsNullOrWhiteSpace(senhaDigitada))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário preencher a senha.",
                    CorFundo.CINZA);
                this.senhaPasswordBox.Focus();
            }
            else
            {
                // The typed text is upper-cased, trimmed, encrypted and compared with the stored
                // value. With maximoTentativas 3, the first two misses clear the box and the third
                // raises SelecaoInvalida.
                if (new ValrazoCrypto(3637, 4515).Criptografa(senhaDigitada) != Usuario.senh_usuario)
                {
                    TentativasRestantes -= 1;
                    if (TentativasRestantes <= 0)
                    {
                        try
                        {
                            SelecaoInvalida.Invoke(null, null);
                        }
                        catch
                        {
                        }
                        Close();
                        return;
                    }
                    this.senhaPasswordBox.Clear();
                    this.senhaPasswordBox.Focus();
                    return;
                }
                SelecaoSucesso.Invoke(null, null);
                Close();
            }
        }
    }
}
