/*
 * Picks a bank return file for a given issuer and account, and stores it in that account's return
 * folder. The constructor builds the path shared folder\Cobranca\<issuer>\Retorno\<account> and
 * creates any missing level. If every level is available, it opens the file picker at once.
 * Choosing a file moves it into the account folder and records its full path in ArquivoRetorno.
 * Confirming raises SelecaoSucesso only when that file still exists. Escape cancels and F9
 * confirms.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Input;
using Titanium;
using Titanium;
using Titanium.Controles;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberBoleto
{
    /// <summary>
    ///     Interaction logic for SelecaoArquivoRetorno.xaml
    /// </summary>
    public partial class SelecaoArquivoRetorno : Window
    {
        #region Events

        /// <summary>
        /// Raised with null sender and arguments, so a handler reads the chosen path from
        /// ArquivoRetorno; it is invoked without a null check, so a handler must be attached before
        /// the user can confirm.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        #endregion

        #region Constructors

        public SelecaoArquivoRetorno(string cnpjCpfIeEmissor, string codigoReduzidoConta)
        {
            InitializeComponent();
            // Example: issuer "123" and account "7" give <shared folder>\Cobranca\123\Retorno\7.
            var pastaArquivosComunsLocal = Login.PastaArquivosComunsValrazo;
            var pathPastaCobrancaLocal = Path.Combine(pastaArquivosComunsLocal, "Cobranca");
            var pathPastaBancoLocal = Path.Combine(pathPastaCobrancaLocal, cnpjCpfIeEmissor);
            PathPastaRetorno = Path.Combine(pathPastaBancoLocal, "Retorno");
            PathPastaRetornoConta = Path.Combine(PathPastaRetorno, codigoReduzidoConta);

            // caminho is moved to each level before it is created, so the error message names the
            // folder that failed.
            var caminho = Login.PastaArquivosComunsValrazo;
            var erroAcesso = false;
            var excecao = new Exception();
            // Each level is created inside the try of its parent, so a failure at one level skips
            // every deeper level; every catch records the same flag and exception.
            try
            {
                if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
                try
                {
                    caminho = pathPastaCobrancaLocal;
                    if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
                    try
                    {
                        caminho = pathPastaBancoLocal;
                        if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
                        try
                        {
                            caminho = PathPastaRetorno;
                            if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
                            try
                            {
                                caminho = PathPastaRetornoConta;
                                if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
                            }
                            catch (Exception ex5)
                            {
                                erroAcesso = true;
                                excecao = ex5;
                            }
                        }
                        catch (Exception ex4)
                        {
                            erroAcesso = true;
                            excecao = ex4;
                        }
                    }
                    catch (Exception ex3)
                    {
                        erroAcesso = true;
                        excecao = ex3;
                    }
                }
                catch (Exception ex2)
                {
                    erroAcesso = true;
                    excecao = ex2;
                }
            }
            catch (Exception ex)
            {
                excecao = ex;
                erroAcesso = true;
            }
            // On success the picker opens straight away by calling the select handler with null
            // arguments.
            if (erroAcesso)
                ExcecaoValrazo.mostrarMensagem("Erro ao acessar a pasta:\n" + caminho, null, excecao, false);
            else
                selecionaButton_OnClick(null, null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Full path inside the account folder, set by the select handler; confirm clears it to an
        /// empty string when the file is gone.
        /// </summary>
        public string ArquivoRetorno { get; set; }
        public string PathPastaRetornoConta;
        public string PathPastaRetorno;

        #endregion

        #region Event Handlers

        /// <summary>
        ///     Handles the OnClick event of the confirmarButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // An empty name keeps the window open and returns focus to the box for another choice.
            if (string.IsNullOrEmpty(nomeArquivoTextBox.Text))
            {
                MensagemAlerta.Exibe("Selecione o arquivo para processar.", CorFundo.VERMELHO);
                nomeArquivoTextBox.Focus();
            }
            else
            {
                // When the file no longer exists, the path is cleared and SelecaoSucesso is not
                // raised, but the window still closes; the caller sees an empty ArquivoRetorno.
                if (!File.Exists(ArquivoRetorno)) ArquivoRetorno = "";
                else SelecaoSucesso(null, null);

                Close();
            }
        }

        /// <summary>
        ///     Handles the OnClick event of the cancelarButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Handles the OnPreviewKeyDown event of the SelecaoArquivoRetorno control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void SelecaoArquivoRetorno_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Both keys set Handled so the key does not reach the focused control; the two checks
            // are independent, and a key matches at most one.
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

        /// <summary>
        ///     Handles the OnClick event of the selecionaButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void selecionaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            // Accepts .crt files and any extension starting with "r".
            openFileDialog.Filter = "Retorno da Cobrança | *.crt; *.r*";
            openFileDialog.Title = "Seleção de Arquivo Retorno de Cobrança para processar";
            // Cancelling the dialog keeps any earlier selection and the current text.
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            nomeArquivoTextBox.Text = Path.GetFileName(openFileDialog.FileName);
            // The destination keeps the picked file's name but sits in the account folder.
            ArquivoRetorno = Path.Combine(PathPastaRetornoConta, nomeArquivoTextBox.Text);
            // Paths are compared without regard to case, so a file picked from inside the account
            // folder is not moved onto itself.
            if (openFileDialog.FileName.ToUpper() != ArquivoRetorno.ToUpper())
                if (!GerenciadorArquivos.MoverArquivo(openFileDialog.FileName, ArquivoRetorno))
                {
                    // On a failed move the method returns before focusing confirm; the text box
                    // and ArquivoRetorno already hold the destination name.
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Falha ao mover o arquivo \n" +
                                         openFileDialog.FileName + " para \n" + ArquivoRetorno, default(CorFundo));
                    return;
                }

            // Focus moves to confirm so the user can go on with Enter or F9.
            confirmarButton.Focus();
        }

        #endregion
    }
}
