/*
 * Lets the user type three lines of free text and print them as a chosen number of labels on a
 * label printer found among the installed printers. The confirm handler scans the installed
 * printers, keeps one whose name matches a marker, builds one command string per label in that
 * printer's own text format and sends it raw through RawPrinterHelper. F9 runs the same handler as
 * the confirm button, Escape and the cancel button close the window, and activating the window
 * focuses the first line.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Drawing.Printing;

namespace Titanium.Utilitarios.EtiquetasTextoLivre
{
    /// <summary>
    /// Interação lógica para EtiquetasTextoLivre.xam
    /// </summary>
    public partial class EtiquetasTextoLivre : Window
    {
        public EtiquetasTextoLivre()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prints nothing when no printer matches or when the quantity is below 1; otherwise it
        /// sends one job per label.
        /// </summary>
        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            string nomeImpressora = "";
            string impressoraEncontrada = "";
            // Every installed name is collected for the error message, while a match overwrites
            // nomeImpressora, so with several matches the last one wins, stored upper-cased and
            // trimmed.
            foreach (String impressora in PrinterSettings.InstalledPrinters)
            {
                impressoraEncontrada += "   ----->  " + impressora +"\n";
                if (impressora.ToUpper().Contains("ARGOX") || impressora.ToUpper().Contains("ZEBRA") || impressora.ToUpper().Contains("2844") || impressora.ToUpper().Contains("TLP"))
                    nomeImpressora = impressora.ToUpper().Trim();
            }

            bool impressoraZebraArgox = nomeImpressora != "";

            int quantidadeEtiquetas = 0;

            // TryParse leaves 0 for empty or non-numeric text such as "abc", so the quantity check
            // below returns without printing.
            int.TryParse(etiquetasImprimirTextBox.Text, out quantidadeEtiquetas);

            if (!impressoraZebraArgox)
            {
                MessageBox.Show("Seu COMPUTADOR NÃO POSSUI uma IMPRESSORA ZEBRA TLP 2844 ou ARGOX. Abaixo as Impressoras encontradas:\n"+impressoraEncontrada);
                return;
            }
            if (!impressoraZebraArgox || quantidadeEtiquetas < 1)
            {
                return;
            }
            string nomeFantasiaLoja1Linha = Login.EmpresaRegistrada.nome_fantasia.Split(' ')[0];
            string nomeFantasiaLoja2Linha = (Login.EmpresaRegistrada.nome_fantasia.Contains(' ')) ? Login.EmpresaRegistrada.nome_fantasia.Split(' ')[1] : "";
            if (Login.EmpresaRegistrada.nome_fantasia.Split(' ').Count() > 2)
                nomeFantasiaLoja2Linha += " " + Login.EmpresaRegistrada.nome_fantasia.Split(' ')[2];

            for (int i = 1; i <= quantidadeEtiquetas; i++)
            {
                StringBuilder sb = new StringBuilder();

                // A null Text becomes an empty string, so the command still gets an empty field in
                // place of that line.
                string linha1 = linha1TextBox.Text ?? "";
                string linha2 = linha2TextBox.Text ?? "";
                string linha3 = linha3TextBox.Text ?? "";

                // The two branches are not exclusive, so a name holding markers from both groups
                // gets both blocks in the same job.
                if (nomeImpressora.Contains("ARGOX"))
                {
                    sb.AppendLine("\u0002L");

                    sb.AppendLine("H14");
                    sb.AppendLine("D22");

                    // The typed text is appended directly after the fixed prefix.
                    sb.AppendLine("1902" + "0" + "0" + "0" + "0" + "0" + "6" + "0" + "0" + "0" + "3" + "5" + linha1);

                    sb.AppendLine("1900" + "0" + "0" + "0" + "0" + "0" + "3" + "7" + "0" + "0" + "3" + "5" + linha2);

                    sb.AppendLine("1900" + "0" + "0" + "0" + "0" + "0" + "1" + "7" + "0" + "0" + "3" + "5" + linha3);

                    sb.AppendLine(@"""E""");
                }
                if (nomeImpressora.Contains("ZEBRA") || nomeImpressora.Contains("TLP") || nomeImpressora.Contains("2844"))
                {
                    sb.AppendLine("CHR(10)");
                    sb.AppendLine("S4");
                    sb.AppendLine("N");
                    sb.AppendLine("A010,030,0,1,2,5,N,\"" + linha1 + "\"");
                    sb.AppendLine("A010,085,0,2,2,1,N,\"" + linha2 + "\"");
                    sb.AppendLine("A010,105,0,1,1,2,N,\"" + linha3 + "\"");
                    sb.AppendLine("P1");
                    sb.AppendLine("CHR(10)");
                }

                // Each label is a separate raw send, so a quantity of 3 gives three jobs with
                // identical content.
                RawPrinterHelper.SendStringToPrinter(nomeImpressora, sb.ToString());
            }

            // Focus returns to the first line so the next label can be typed at once.
            linha1TextBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
                // Marking the key handled keeps Escape and F9 from reaching the focused control.
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // Passing null sender and args works because the handler reads neither.
                this.confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            linha1TextBox.Focus();
        }

    }
}
