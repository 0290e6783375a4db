/*
 * Shows the cheque-issuer reports available for selection and generates the chosen one. The
 * constructor builds a one-item list of RelatorioBase entries and binds it to the list box. The
 * button or F9 checks that an entry with a report class is selected, clears its parameters and
 * passes it to a Report control. Escape closes the window. A simulated Tab press moves keyboard
 * focus after construction, on load and when Enter is pressed in the list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;


namespace Cash.Cadastro.Financeiro.EmitenteCheque.Relatorios
{
    /// <summary>
    /// Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        /// <summary>
        /// Items are bound in this order, so a position here matches the SelectedIndex tested in
        /// the selection handler.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();

            Relatorios = new List<RelatorioBase>();

            Relatorios.Add(new RelatorioBase("Emitentes de Cheque - Relação", "Lista sinteticamente os emitentes de cheque cadastrados.", new EmitenteCheque(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;

            // Sends a Tab key press so keyboard focus advances once the controls are built.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only index 0 is handled: it shows the label saying the report has no filters, and
            // other indexes leave the label as it is.
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    naoFiltrosLabel.Visibility = Visibility.Visible;
                    break;
            }
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are emptied before each run, so values from an earlier generation are not
            // passed on.
            relatorio.Parametros.Clear();

            // The Report instance is not kept; exibeRelatorio is passed through, and the button
            // path always passes true.
            new Titanium.Controles.Report(relatorio, exibeRelatorio, false, "", false, "", 1);
        }


        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // Both the selected entry and its report class must be present; otherwise the current
            // user is shown a red alert and nothing is generated.
            if (relatorio == null || relatorio.ClasseRelatorio == null)
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
            else
                GerarRelatorio(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {            
            if (e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                 // Both arguments are null; the button handler reads neither, so F9 behaves
                 // exactly like a click.
                 relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }


        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter is marked handled and turned into a Tab, so it moves focus out of the
                // list.
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }

}
