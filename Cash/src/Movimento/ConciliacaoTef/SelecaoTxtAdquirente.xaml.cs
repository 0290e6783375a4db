/*
 * Dialog for choosing the acquirer's TXT file. The browse button opens a Windows Forms file dialog
 * limited to .txt and puts the chosen path in the text box. Confirming raises SelecaoSucesso only
 * when a path is present, and the dialog closes either way. Escape maps to cancel and F9 maps to
 * confirm.
 */
namespace Cash.Movimento.ConciliacaoTef
{
   using System;
   using System.Windows;
   using System.Windows.Input;
   using Titanium;
   using Titanium.Controles;

   public partial class SelecaoTxtAdquirente
   {
      /// <summary>
      /// Invoked directly with null sender and arguments, so a handler must be attached before the
      /// user can confirm.
      /// </summary>
      public event EventHandler SelecaoSucesso;

      public CashEntidades Contexto;

      public SelecaoTxtAdquirente()
      {
         InitializeComponent();
      }

      private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
      {
         if (!string.IsNullOrEmpty(nomeArquivoTxt.Text))
         {
            SelecaoSucesso(null, null);
         }
         Close();
      }

      private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
      {
         Close();
      }

      private void SelecaoTxtAdquirente_OnPreviewKeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Escape)
         {
            e.Handled = true;
            // Handlers are called with null arguments, and they do not use them.
            cancelarButton_OnClick(null, null);
         }

         if (e.Key == Key.F9)
         {
            e.Handled = true;
            confirmarButton_OnClick(null, null);
         }
      }

      private void selecionarTxtButton_OnClick(object sender, RoutedEventArgs e)
      {
         System.Windows.Forms.FileDialog losa = new System.Windows.Forms.OpenFileDialog();

         losa.Filter = "Arquivos .TXT | *.txt";
         losa.Title = "Seleção de Arquivo .TXT da Adquirente do TEF";

         // Cancelling the file dialog keeps whatever path was already in the text box.
         if (losa.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            return;

         nomeArquivoTxt.Text = losa.FileName; ;
         confirmarButton.Focus();
      }
   }
}
