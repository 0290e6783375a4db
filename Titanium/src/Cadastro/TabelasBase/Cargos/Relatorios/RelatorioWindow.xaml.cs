/*
 * Report picker window for job titles. It fills a list box with the one available report, a
 * CargosRelacao wrapped in RelatorioBase. The button or F9 runs the selected report through
 * Titanium.Controles.Report with preview, and Escape or the exit button closes the window. In
 * several places a simulated Tab key press moves keyboard focus.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Titanium.Controles;
using MouseKeyboardLibrary;

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios
{ 
    /// <summary>
    /// Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {

        public List<RelatorioBase> Relatorios { get; set; }



        public RelatorioWindow()
        {
            InitializeComponent();
            this.Relatorios = new List<RelatorioBase>();

            // crio os relatórios que a classe de produtos terá disponíveis
            this.Relatorios.Add(new RelatorioBase("Cargos - Relação", "Lista o nome dos cargos cadastrados no Sistema, por ordem alfabética.", new CargosRelacao(), false));

            // associo a lista de todos os relatórios ao listbox
            selecaoRelatorioListBox.ItemsSource = this.Relatorios;

            // Sends a real Tab key press through MouseKeyboardLibrary, moving focus as if the user
            // had pressed Tab. The same is done again on Loaded.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);

        }



        private void selecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    break;

                case 1:
                    break;

            }
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {

            // Parameters left over from an earlier run are cleared before each new generation.
            relatorio.Parametros.Clear();
            new Titanium.Controles.Report(relatorio, exibeRelatorio, false, "", false, "", 1);
        }

        public void relatorioButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var relSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // Covers both an empty selection and an entry without a report class, showing a grey
            // alert instead of generating.
            if (relSelecionado == null || relSelecionado.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA, 0);
            }
            else {
                GerarRelatorio(relSelecionado, true);
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window and marks the key handled so it goes no further.
            if (e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // The click handler never reads its arguments, so passing nulls is accepted.
                this.relatorioButton_OnClick(null,null);
                e.Handled = true;

            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the list is swallowed and turned into a Tab, so focus moves on rather than
            // the list acting on the key.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
