/*
 * Lets the user pick one boleto from a list of info/date pairs and choose a folder to save it in.
 * The download button, also reached with F9, stores the chosen pair in BoletoSelecionado and the
 * target path in ArquivoBoletoPdf. It then raises SelecaoSucesso so the caller can perform the
 * download. Escape or the cancel button closes the window without raising it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Titanium.Utilitarios;
using MessageBox = System.Windows.MessageBox;
using System.IO;
using System.Windows.Media.TextFormatting;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Lógica interna para SelecaoBoletoDownload.xaml
    /// </summary>
    public partial class SelecaoBoletoDownload
    {
        public event EventHandler SelecaoSucesso;

        private readonly List<Tuple<GerenciadorHttp.BoletoInfo, DateTime>> _itens;

        public Tuple<GerenciadorHttp.BoletoInfo, DateTime> BoletoSelecionado { get; private set; }
        public string ArquivoBoletoPdf { get; set; }

        public SelecaoBoletoDownload(List<Tuple<GerenciadorHttp.BoletoInfo, DateTime>> listaBoletos)
        {
            InitializeComponent();

            // A null list becomes empty, so the combo box always binds to a list and SelectedIndex
            // below becomes -1.
            _itens = listaBoletos ?? new List<Tuple<GerenciadorHttp.BoletoInfo, DateTime>>();

            boletosDisponiveisComboBox.ItemsSource = _itens;
            boletosDisponiveisComboBox.DisplayMemberPath = "Item1.arquivo";
            boletosDisponiveisComboBox.SelectedIndex = _itens.Count > 0 ? 0 : -1;
        }

        private void downloadButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (boletosDisponiveisComboBox.SelectedItem == null)
                return;

            // DialogResult is set before the folder prompt, so it is already true if the user then
            // cancels that prompt and the method returns early.
            BoletoSelecionado = (Tuple<GerenciadorHttp.BoletoInfo, DateTime>) boletosDisponiveisComboBox.SelectedItem;
            DialogResult = true;

            string downloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

            using (var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.Description = "Selecione a pasta para salvar o boleto";
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.SelectedPath = downloadFolder;

                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    ArquivoBoletoPdf = Path.Combine(folderBrowserDialog.SelectedPath, BoletoSelecionado.Item1.arquivo);
                else
                    return;
            }

            // Raised with null sender and arguments; handlers read BoletoSelecionado and
            // ArquivoBoletoPdf instead.
            SelecaoSucesso(null, null);
            this.Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoBoletoDownload_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Handled stops the key from reaching the focused control.
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                downloadButton_OnClick(null, null);
            }
        }

        private void SelecaoBoletoDownload_OnActivated(object sender, EventArgs e)
        {
            boletosDisponiveisComboBox.Focus();
        }
    }
}
