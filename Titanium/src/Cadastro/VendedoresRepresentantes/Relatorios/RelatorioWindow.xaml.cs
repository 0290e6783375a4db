/*
 * Shows the report chooser for sellers and representatives, which lists one synthetic report. The
 * Gerar button or F9 produces the selected report. Escape or the Sair button only hide the window,
 * so the same instance can be shown again. Simulated Tab key presses, sent at construction, on
 * load and in place of Enter in the report list, move keyboard focus onward.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Cadastro.VendedoresRepresentantes.Relatorios
{
    /// <summary>
    /// Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        public List<RelatorioBase> Relatorios { get; set; }
        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Vendedores e Representantes - Sintético",
                "Lista os vendedores e representantes cadastrados, por ordem alfabética.",
                new VendedoresRepresentantesSintetico(),
                false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            // Sends a synthetic Tab key press through the operating system.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// Clears the report's parameters before building it, then constructs a Report with the
        /// display flag passed in.
        /// </summary>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            relatorio.Parametros.Clear();

            new Report(relatorio, exibeRelatorio, false);
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // A missing selection, or a selected entry with no report class, ends in a warning
            // instead of a report.
            var rpt = relatorioSelecionado == null ? null : relatorioSelecionado.ClasseRelatorio;
            if (rpt == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.");
                return;
            }
            GerarRelatorio(relatorioSelecionado, true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }

            // F9 reuses the button handler with null arguments, which that handler does not read.
            if (e.Key == Key.F9)
            {
                relatorioButton_OnClick(null,null);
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
            if (e.Key == Key.Enter)
            {
                // Enter is swallowed in the list and replaced by a simulated Tab.
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
