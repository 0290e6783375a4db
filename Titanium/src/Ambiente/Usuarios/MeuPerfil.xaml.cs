/*
 * Edits the logged-in user's profile: photo, background image, header and button colours, and
 * password. The constructor points a collection view over the context's sistema_usuario set at the
 * record of Login.UsuarioRegistrado, and every handler reads and changes that current entity.
 * Image changes are also pushed straight to the owner window. Nothing reaches the database until
 * SaveChanges runs, on confirm, on a password change or on a password reset. Each of those calls
 * writes every pending change in the shared context, not just the field that handler touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Usuarios
{
    public partial class MeuPerfil
    {
        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return this.nomeUsuarioTextBox; }
        }
        /// <summary>
        /// Static, so it is shared by every MeuPerfil instance; the view of the most recently
        /// constructed window is the one all handlers read.
        /// </summary>
        private static BindingListCollectionView View { get; set; }
        private TitaniumEntidades Contexto;

        public MeuPerfil(TitaniumEntidades contexto)
        {
            // DataContext is set before InitializeComponent, so the XAML bindings resolve against
            // the user set from the start.
            this.DataContext = contexto.sistema_usuario;
            this.Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(this.DataContext);
            // First throws if the logged user's code is not in the set, so the window cannot be
            // built without a matching record.
            View.MoveCurrentTo(contexto.sistema_usuario.First(p => p.codi_usuario == Login.UsuarioRegistrado.codi_usuario));

            var usuario = (View.CurrentItem as sistema_usuario);

            if (!string.IsNullOrEmpty(usuario.path_imagem))
            {
                try
                {
                    var foto = new BitmapImage();
                    foto.BeginInit();
                    // OnLoad reads the whole file during EndInit, which leaves the file unlocked.
                    // IgnoreImageCache makes WPF reread a path it has already loaded. An error
                    // from a bad path or file lands in the catch, which only shows an alert.
                    foto.CacheOption = BitmapCacheOption.OnLoad;
                    foto.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    foto.UriSource = new Uri(usuario.path_imagem);
                    foto.EndInit();
                    this.imagemFotoUsuario_Image.Source = foto;
                }
                catch
                {
                    MensagemAlerta.Exibe("Falha ao carregar a Foto do Usuário:\n" + Login.UsuarioRegistrado.path_imagem, CorFundo.CINZA);
                }
            }

            if (!string.IsNullOrEmpty(usuario.path_fundo))
            {
                try
                {
                    var fundo = new BitmapImage();
                    fundo.BeginInit();
                    fundo.CacheOption = BitmapCacheOption.OnLoad;
                    fundo.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    fundo.UriSource = new Uri(usuario.path_fundo);
                    fundo.EndInit();
                    this.imagemFundoTela_Imagem.Source = fundo;
                }
                catch
                {
                    MensagemAlerta.Exibe("Falha ao carregar a Tela de Fundo do Usuário:\n" + Login.UsuarioRegistrado.path_fundo, CorFundo.CINZA);
                }
            }
        }

        private void MeuPerfil_OnActivated(object sender, EventArgs e)
        {
            this.Opacity = 1;
        }

        private void alterarImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog arquivo = new OpenFileDialog();
            // Multiselect is on, but only FileName, the first selected file, is used.
            arquivo.Multiselect = true;
            arquivo.Title = "Selecione a nova imagem do usuário";
            arquivo.Filter = "Arquivos de Imagem|*.jpg; *.png; *.bmp";

            var path = Login.PastaArquivosComunsValrazo;
            // The current image path is used as the starting folder only when Directory.Exists
            // accepts it; otherwise the dialog opens at its default location.
            var dir = string.IsNullOrWhiteSpace((View.CurrentItem as sistema_usuario).path_imagem) ? path : (View.CurrentItem as sistema_usuario).path_imagem;
            if (Directory.Exists(dir))
                arquivo.InitialDirectory = dir;

            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;

            // Runs when the user accepts a file. If the common folder exists, the file is copied
            // into its Imagens subfolder, overwriting any file of the same name. The copy is named
            // with twelve yyMMddHHmmss digits followed by the original name, so selecting eu.png
            // gives twelve digits then "eu.png". If the common folder is missing, the entity keeps
            // the chosen file's own path.
            arquivo.FileOk += delegate(object o, CancelEventArgs args)
            {
                if (Directory.Exists(path))
                {
                    if (!Directory.Exists(path + @"\Imagens"))
                        Directory.CreateDirectory(path + @"\Imagens");
                    var nomeArquivo = DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
                    File.Copy(arquivo.FileName, path + @"\Imagens\" + nomeArquivo, true);
                    itemAtual.path_imagem = path + @"\Imagens\" + nomeArquivo;
                }
                else
                    itemAtual.path_imagem = arquivo.FileName;

                // The new image is shown both here and in the owner window's usuarioImage control,
                // which must exist on this window's owner. The entity change stays unsaved until a
                // later SaveChanges.
                var img = new BitmapImage();
                img.BeginInit();
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                img.UriSource = new Uri(itemAtual.path_imagem);
                img.EndInit();

                (System.Windows.Window.GetWindow(this).Owner.FindName("usuarioImage") as System.Windows.Controls.Image).Source = img;

                this.imagemFotoUsuario_Image.Source = img;
            };

            arquivo.ShowDialog(System.Windows.Window.GetWindow(this));
        }

        private void AlterarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;
            // Every ValrazoCrypto here uses the same two arguments, so the stored password can be
            // decrypted and passed to PopupAlteraSenha as the current one.
            var valrazoCrypt = new ValrazoCrypto(3637, 4515);
            var senhaAtual = valrazoCrypt.Descriptografa(itemAtual.senh_usuario);

            PopupAlteraSenha popupSenha = new PopupAlteraSenha(System.Windows.Window.GetWindow(this), senhaAtual);
            popupSenha.SelecaoSucesso += delegate(object o, EventArgs args)
            {
             // The new password is upper-cased before encryption, matching PopupConfirmaSenha,
             // which upper-cases the typed text before comparing.
             itemAtual.senh_usuario = valrazoCrypt.Criptografa(popupSenha.NovaSenha.ToUpper());

              Contexto.SaveChanges();
            };
            popupSenha.ShowDialog();
        }

        private void ReiniciarSenhaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // After confirmation, the password becomes the upper-cased login, encrypted, and is
            // saved at once. The success message names the logged user rather than the edited
            // record.
            if (System.Windows.MessageBox.Show("Ao confirmar, a senha do usuário se tornará igual a seu login. Deseja reiniciar a senha?","Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                return;
            
                (View.CurrentItem as sistema_usuario).senh_usuario = new ValrazoCrypto(3637, 4515).Criptografa((View.CurrentItem as sistema_usuario).logi_usuario.ToUpper());
                Contexto.SaveChanges();
            MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario + ", senha reiniciada com sucesso", CorFundo.VERDE);
        }

        private void AlterarFundoButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;

            OpenFileDialog arquivo = new OpenFileDialog();
            arquivo.Multiselect = true;
            arquivo.Title = "Selecione a nova imagem de fundo usuário";
            arquivo.Filter = "Arquivos de Imagem|*.jpg; *.png; *.bmp";

            var path = Login.PastaArquivosComunsValrazo;
            var dir = string.IsNullOrWhiteSpace(itemAtual.path_imagem) ? path : itemAtual.path_imagem;
            if (Directory.Exists(dir))
                arquivo.InitialDirectory = dir;


            // Uses the same copy-or-keep logic as the photo, storing the result in path_fundo. The
            // preview and the owner's background ImageBrush are refreshed only when the edited
            // record is the logged user, and the owner's Background is expected to be an
            // ImageBrush.
            arquivo.FileOk += delegate(object o, CancelEventArgs args)
            {
                if (Directory.Exists(path))
                {
                    if (!Directory.Exists(path + @"\Imagens"))
                        Directory.CreateDirectory(path + @"\Imagens");
                    var nomeArquivo = DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
                    File.Copy(arquivo.FileName, path + @"\Imagens\" + nomeArquivo, true);
                    itemAtual.path_fundo = path + @"\Imagens\" + nomeArquivo;
                }
                else
                    itemAtual.path_fundo = arquivo.FileName;

                if (itemAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario)
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    img.UriSource = new Uri(itemAtual.path_fundo);
                    img.EndInit();
                    ((this.Owner.Background as System.Windows.Media.ImageBrush)).ImageSource = img;
                    this.imagemFundoTela_Imagem.Source = img;
                }
            };

            arquivo.ShowDialog(System.Windows.Window.GetWindow(this));
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Saves all pending changes, then makes the edited entity the new
            // Login.UsuarioRegistrado, so other screens read the updated photo, colours and
            // password from it.
            Contexto.SaveChanges();
            Login.UsuarioRegistrado = (View.CurrentItem as sistema_usuario);
            

            Close();
        }

        /// <summary>
        /// Closes without reverting anything. Edits already applied to the entity stay pending in
        /// the context passed in, and image changes on the owner window stay visible.
        /// </summary>
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape cancels and F9 confirms; the key event is not marked handled.
        /// </summary>
        private void MeuPerfil_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
               CancelarButton_OnClick(null, null);
            }
            else if (e.Key == Key.F9)
                confirmarButton_OnClick(null, null);
        }

        private void corMenuCabecalhoButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;

            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.AllowFullOpen = true;
            System.Windows.Forms.DialogResult click = colorDialog.ShowDialog();
            if (click == System.Windows.Forms.DialogResult.OK)
            {
                // Known colours are stored by name, passed through Trunca(10). Other colours store
                // Color.Name, an ARGB hex string, upper-cased with a leading #: alpha 255, red 30,
                // green 144, blue 170 gives "#FF1E90AA".
                if (colorDialog.Color.IsNamedColor)
                    itemAtual.hexa_cor_cabecalho_menu = colorDialog.Color.Name.Trunca(10);
                else
                    itemAtual.hexa_cor_cabecalho_menu = "#" + colorDialog.Color.Name.ToUpper();
            }
        }

        private void removerImagemButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;
            
            // Clears the path and both displays; the record changes only in memory until a later
            // SaveChanges.
            itemAtual.path_imagem = null;
            this.imagemFotoUsuario_Image.Source = null;
            (System.Windows.Window.GetWindow(this).Owner.FindName("usuarioImage") as System.Windows.Controls.Image).Source = null;
        }

        private void RemoverFundoButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;
            itemAtual.path_fundo = null;
            this.imagemFundoTela_Imagem.Source = null;
            ((this.Owner.Background as System.Windows.Media.ImageBrush)).ImageSource = null;
        }

        private void corBotoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;

            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.AllowFullOpen = true;
            System.Windows.Forms.DialogResult click = colorDialog.ShowDialog();
            if (click == System.Windows.Forms.DialogResult.OK)
            {
                if (colorDialog.Color.IsNamedColor)
                    itemAtual.hexa_cor_botao = colorDialog.Color.Name.Trunca(10);
                else
                    itemAtual.hexa_cor_botao = "#" + colorDialog.Color.Name.ToUpper();
            }
        }

        /// <summary>
        /// Empty strings, not null, reset both colours. Like the other colour edits, this is saved
        /// only on confirm or by a password change or reset.
        /// </summary>
        private void restaurarPadraoButton_OnClick(object sender, RoutedEventArgs e)
        {
            sistema_usuario itemAtual = View.CurrentItem as sistema_usuario;
            itemAtual.hexa_cor_botao = "";
            itemAtual.hexa_cor_cabecalho_menu = "";
        }
    }
}
