/*
 * Prints a label for a supervisor on a locally installed label printer. On load, the installed
 * printers are filtered by name into the combo box, and the window closes at once if none qualify.
 * Confirming picks one of two raw command texts from the printer name, fills it with the
 * supervisor name, the stored password and the company's trade name, sends it with
 * RawPrinterHelper and closes. F9 and Escape act as the confirm and cancel buttons.
 */
using System;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Text;
using System.Drawing.Printing;
using System.Windows.Controls;

namespace Titanium.Ambiente.Usuarios
{
    public partial class EtiquetaSupervisorCaixa
    {
        /// <summary>
        /// Kept as given by the caller and printed as the barcode content in both command formats.
        /// </summary>
        public string SenhaSupervisor;

        public EtiquetaSupervisorCaixa(string nomeSupervisor, string senhaSupervisor)
        {
            InitializeComponent();
            nomeSupervisorTextBox.Text = nomeSupervisor;
            SenhaSupervisor = senhaSupervisor;
        }

        /// <summary>
        /// Every installed printer goes into the alert text, but only those whose upper-cased name
        /// contains one of the five substrings below go into the combo. All five are matched again
        /// in confirmarButton_Click, so each listed printer gets a command format.
        /// </summary>
        private void EtiquetaSupervisorCaixa_OnLoaded(object sender, RoutedEventArgs e)
        {
            var impressorasEncontradas = "";
            var impressoraPadrao = new PrinterSettings().PrinterName;

            impressoraComboBox.Items.Clear();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                string printerName = printer.ToUpper().Trim();

                impressorasEncontradas += printer + "\n";
                if (printerName.Contains("ARGOX") || printerName.Contains("ZEBRA") ||
                    printerName.Contains("2844") ||
                    printerName.Contains("TLP") || printerName.Contains("ZDESIGNER"))
                    impressoraComboBox.Items.Add(printer);
            }


            if (impressoraComboBox.Items.Count == 0)
            {
                MensagemAlerta.Exibe(
                    "Seu COMPUTADOR NÃO POSSUI uma IMPRESSORA\ncompatível com ZEBRA ou ARGOX.\n" +
                    "Abaixo as Impressoras encontradas:\n" + impressorasEncontradas, CorFundo.AZUL);
                // Closes the window right after the alert, so nothing can be printed without a
                // compatible printer.
                cancelarButton_Click(null, null);
            }
            else
            {
                impressoraComboBox.SelectedIndex = 0;
                impressoraComboBox.Focus();
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (impressoraComboBox.SelectedValue == null)
            {
                impressoraComboBox.Focus();
                return;
            }

            var printer = impressoraComboBox.SelectedValue.ToString();
            var tipoInterface = "";

            // ARGOX is tested first, so a name containing both ARGOX and ZEBRA takes the EPL
            // branch. A name matching neither leaves tipoInterface empty, and an empty text is
            // sent.
            if (printer.ToUpper().Contains("ARGOX") || printer.ToUpper().Contains("L42"))
                tipoInterface = "EPL";
            else if (printer.ToUpper().Contains("ZEBRA") ||
                     printer.ToUpper().Contains("ZDESIGNER") ||
                     printer.ToUpper().Contains("2844") ||
                     printer.ToUpper().Contains("TLP") || printer.ToUpper().Contains("ZD220") ||
                     printer.ToUpper().Contains("HONEYWELL"))
                tipoInterface = "ZPL";

            // Takes up to three words of the trade name. For "Padaria Sao Jose Ltda", primeiroNome
            // is "Padaria" and segundoNome is "Sao Jose". A single-word name gives an empty
            // segundoNome, and words past the third are dropped.
            string primeiroNome = Login.EmpresaRegistrada.nome_fantasia.Split(' ')[0];
            var segundoNome = Login.EmpresaRegistrada.nome_fantasia.Contains(' ')
                ? Login.EmpresaRegistrada.nome_fantasia.Split(' ')[1]
                : "";

            if (Login.EmpresaRegistrada.nome_fantasia.Split(' ').Count() > 2)
                segundoNome += ' ' + Login.EmpresaRegistrada.nome_fantasia.Split(' ')[2];


            var sb = new StringBuilder();
            var letraImpressora = "";
            var nomeSupervisor = nomeSupervisorTextBox.Text;

            if (tipoInterface == "EPL")
            {
                letraImpressora = "D";
                sb.AppendLine("\x02L");
                    
                    sb.AppendLine("H14");
                    sb.AppendLine("D11");
                    sb.AppendLine("101200000700160" + primeiroNome);
                   sb.AppendLine("101200000600160" + segundoNome);
                   // Names shorter than 15 characters get a different position field. The name is
                   // then cut to 23 characters and stripped of accents, so a 30-character name
                   // prints only its first 23.
                   var posix  = nomeSupervisor.Length < 15 ? "0190":"0160";
                    

                   sb.AppendLine("19120000040" + posix +
                                (nomeSupervisor.Length> 23
                                    ? TrataString.RemoveAcentos(nomeSupervisor.Substring(0, 23))
                                    : TrataString.RemoveAcentos(nomeSupervisor)));
                    sb.AppendLine("1" + letraImpressora + "4202000000160" + 
                        SenhaSupervisor);
                    
                    sb.AppendLine("\"E\"");
            }
            // This branch sends the supervisor name as typed, without the truncation or accent
            // removal done in the EPL branch.
            if (tipoInterface == "ZPL")
            {
                letraImpressora = "1";
                sb.AppendLine("CHR(10)");

                sb.AppendLine("S4");
                    sb.AppendLine("N");
                    sb.AppendLine("A315,005,0,1,1,1,N,\"" + nomeSupervisor + "\"");
                    sb.AppendLine("B290,050,0," + letraImpressora + ",2,2,52," +
                                  "N,\"" + SenhaSupervisor + "\"");
                    sb.AppendLine("A300,128,0,2,1,1,N,\"" + primeiroNome + " " + segundoNome + "\"");
                    sb.AppendLine("P1");
                

                sb.AppendLine("CHR(10)");
            }

            RawPrinterHelper.SendStringToPrinter(printer, sb.ToString());
            // The window closes right after sending, so each confirmation prints one label.
            cancelarButton_Click(null, null);
        }

        /// <summary>
        /// Setting Handled stops Escape and F9 from reaching the focused control once they have
        /// triggered cancel or confirm.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            confirmarButton.Focus();
        }
    }
}
