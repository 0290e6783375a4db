using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;

// ReSharper disable once CheckNamespace

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for Popup.xaml
    /// </summary>
    public partial class Popup
    {
        /// <summary>
        /// Static, so it holds only the detail of the most recently created popup.
        /// </summary>
        public static object DetalheView;
        public Popup(UIElement detalhe,Window owner)
        {
            DetalheView = detalhe;
            InitializeComponent();

            //Verifica se o usuário possui permissão para visualizar a view pesquisa caso seja uma view do estilo 'lista'
            //ReSharper disable once PossibleNullReferenceException
            if (detalhe is ILista && !GerenciadorPermissoes.UsuarioAtualPossui(((ILista) detalhe).PermissaoTela, TipoPermissao.Visualizar, owner, false, false))
            {
                // Without view permission the window is shrunk to nothing, hidden and closed the
                // moment it activates, so a later ShowDialog or Show ends at once.
                Mouse.OverrideCursor = null;
                //Pode ser usado para as telas de pesquisa/ Lista que o usuario não seja permitido visualizar
                Height = 0;
                Width = 0;
                Hide();
                Activated += (b, c) =>
                {
                    Close();
                };
            }
            else
            {
                //ReSharper disable once PossibleNullReferenceException
                if (owner != null)
                {
                    Owner = owner;
                    // Dims the owner while the popup is open; the Closing handler below puts its
                    // opacity back to 1.
                    Owner.Opacity = 0.7;
                }

                // Last segment of the detail's type name, compared with a screen name below.
                var str = DetalheView.ToString().Split('.').Last();

                //Verifica se a tela é do estilo 'normal' ou 'lista'
                //Normal:ajusta margem para suprimir a margem de cima(margem de quando a tela é de pesquisa)   
                if (str == "DetalheVendaPdv" || System.Windows.Forms.SystemInformation.VirtualScreen.Width <= 1024 || SystemParameters.PrimaryScreenWidth <= 1024)
                    conteudoStackPanel.Margin = new Thickness(0);
                conteudoStackPanel.Children.Add(detalhe);

                Closing += (b, c) =>
                {
                    if (Owner != null)
                        Owner.Opacity = 1;
                };

                Loaded += (b, c) =>
                {
                    Mouse.OverrideCursor = null;
                };
            }
        }

        /// <summary>
        /// Gives focus to the first control that implements IControleValrazo, if there is one.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.FindChildren<UIElement>().Any(p => p is IControleValrazo))
                this.FindChildren<UIElement>().First(p => p is IControleValrazo).Focus();
        }

        private void PopupDetalhe_OnActivated(object sender, EventArgs e)
        {
            conteudoStackPanel.Opacity = 1;
        }

        private void PopupDetalhe_OnDeactivated(object sender, EventArgs e)
        {
            conteudoStackPanel.Opacity = 0.9;
        }
    }
}
