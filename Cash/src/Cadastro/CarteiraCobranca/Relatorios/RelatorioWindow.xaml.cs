#region using diversos
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

#endregion
namespace Cash.Cadastro.CarteiraCobranca.Relatorios {
    public partial class RelatorioWindow : Window {
        /// <summary>
        /// Index 0 of this list corresponds to case 0 in the selection handler.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }
        public RelatorioWindow() {
            InitializeComponent();

            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Carteiras de Cobrança - Relação",
                            "Lista sinteticamente as carteiras de cobrança cadastradas.", new RelatorioCarteiraCobranca(), false));
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            // Simulates a Tab press so focus moves off the window into the report list. It is sent
            // again on Loaded and again when Enter is pressed in the list.
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {

            switch (selecaoRelatorioListBox.SelectedIndex) {
                case 0:
                // The only report has no filters, so selecting it shows the "no filters" label.
                naoFiltrosLabel.Visibility = Visibility.Visible;
                    break;

            }

        }

        /// <summary>
        /// Clears any parameters left from a previous run before the report is built, so they do
        /// not pile up. The cast assumes Parametros is an ArrayList.
        /// </summary>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio) {
            ((System.Collections.ArrayList)relatorio.Parametros).Clear();

            new Report(relatorio, exibeRelatorio, false, "", false, "", 1);
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region eventos de teclado
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                Close();
                e.Handled = true;
            }

            // F9 behaves like the Generate button. The handler ignores sender and e, so passing
            // null is fine.
            if (e.Key == Key.F9)
            {
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        #endregion

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is consumed and turned into Tab, so it moves focus instead of acting inside
            // the list.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            ReportClass classeRelatorio = relatorioSelecionado == null ? null : relatorioSelecionado.ClasseRelatorio;

            // With nothing selected, or no report class set, a yellow warning is shown instead of
            // generating.
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.AMARELO);
                return;
            }

            GerarRelatorio(relatorioSelecionado, true);
        }
    }
}
