/*
 * Report selection window for carriers. The constructor fills a list with one RelatorioBase that
 * wraps TransportadorasSintetico and binds it to the list box with the first entry selected. The
 * report button or F9 takes the selected entry, shows an alert if it has no report class, clears
 * its parameters and hands it to Report for display. Escape and the exit button only hide the
 * window, so the same instance and list can be shown again. Simulated Tab presses move focus on
 * construction, on load and on Enter in the list box.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MouseKeyboardLibrary;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace Titanium.Cadastro.Transportadoras.Relatorios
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

            Relatorios.Add(new RelatorioBase("Transportadoras - Sintético", "Lista o nome e telefones das transportadoras, por ordem alfabética.", new TransportadorasSintetico(), false));

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Parameters are cleared first because a hidden window keeps its RelatorioBase objects.
        /// Without the clear, values left from an earlier run would remain in the list.
        /// </summary>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            //reinicia a lista de parametros para o caso da mesma janela de relatorio ser utilizara multiplas vezes
            relatorio.Parametros.Clear();

            // The new Report is not stored; this method relies on its constructor alone.
            new Report(relatorio, exibeRelatorio, false, "", false, "", 1);


        }

        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            RelatorioBase relSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            ReportClass relClasse = relSelecionado != null ? relSelecionado.ClasseRelatorio : null;

            // Covers both cases: nothing selected, and an entry without a report class.
            if (relClasse == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario+", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

            GerarRelatorio(relSelecionado,true);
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
                // The handler reads neither argument, so passing nulls does not change its
                // behaviour.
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
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter is marked handled and turned into a Tab press, so it moves focus out of
                // the list box.
                KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }
    }
}
