/*
 * A report picker for cost centres. The constructor fills the list with a single listing report.
 * The button or F9 runs the selected report through Report after clearing its parameters. Escape
 * and the exit button hide the window instead of closing it, so the instance stays alive. A
 * simulated Tab key press, sent after construction, on load and on Return in the list, moves
 * keyboard focus onward.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using Key = System.Windows.Input.Key;

namespace Titanium.Cadastro.CentroDeCustos.Relatorios
{
    public partial class RelatorioWindow
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Listagem - Centros de Custo", "Lista sinteticamente os centros de custo cadastrados.", new ListagemCentroDeCustos()));
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 is the only listed report and takes no filters, so selecting it shows the
            // no-filters label; any other index changes nothing.
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    naoFiltrosLabel.Visibility = Visibility.Visible;
                    break;

                default:

                    break;
            }
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are emptied because this window offers no filters; exibeRelatorio decides
            // whether the result is displayed.
            relatorio.Parametros.Clear();

            new Report(
                relatorio,
                exibeRelatorio,
                false,
                "");
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            RelatorioBase relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // relatorio is null when nothing is selected in the list, and that case shows the
            // same warning.
            if (relatorio == null || relatorio.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }
            GerarRelatorio(relatorio, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // F9 behaves like the button; the handler does not read the null sender and
                // arguments.
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Return is consumed so the list does not act on it, and a Tab press is sent in
                // its place.
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
