/*
 * Lets the user pick one of the contacts reports and start generating it, mainly by keyboard. The
 * constructor fills Relatorios with two RelatorioBase entries, each pairing a title, a description
 * and a report instance, then binds the list box to it. GerarRelatorio is reached from the button
 * and from F9, and stops with an alert to the logged-in user when the selection has no report. Esc
 * closes the window, while loading the window or pressing Enter in the list sends a simulated Tab
 * to move focus on.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium.Controles;

namespace Titanium.Cadastro.Agenda.Relatorios {
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window {

        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow() {
            InitializeComponent();

            // The order of the Add calls fixes each report's index in the list box, which the
            // SelectionChanged switch relies on: 0 is the analytic report, 1 the synthetic one.
            Relatorios = new List<RelatorioBase>();
            
            Relatorios.Add(new RelatorioBase("Contatos - Analítico", "Lista o nome e detalhes dos contatos, por ordem alfabética.", new ContatosAnalitico()));
            Relatorios.Add(new RelatorioBase("Contatos - Sintético", "Lista o nome e telefones dos contatos, por ordem alfabética.", new ContatosSintetico()));

            this.selecaoRelatorioListBox.ItemsSource = Relatorios;
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // SelectedIndex is -1 when nothing is selected, which matches no case.
            switch (this.selecaoRelatorioListBox.SelectedIndex) {
                case 0:
                    
                    break;
                case 1:

                    break;
            }
        }
        private void GerarRelatorio(object sender, RoutedEventArgs e) {
            // The as cast yields null when nothing is selected, and ?. carries that null forward,
            // so the single check below covers both an empty selection and an entry without a
            // report.
            RelatorioBase relatorioBase = this.selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            ReportClass relatorio = relatorioBase?.ClasseRelatorio;
            
            if (relatorio == null) {
                // The alert is addressed to the logged-in user by name.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.CINZA);
                return;
            }

        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            switch (e.Key) {
                case Key.Escape:
                    Close();
                    // Marking the key handled stops Esc and F9 from also reaching the focused
                    // control.
                    e.Handled = true;
                    break;
                case Key.F9:
                    // Null sender and arguments are passed; GerarRelatorio does not read either.
                    GerarRelatorio(null, null);
                    e.Handled = true;
                    break;
            }
        }

        private void sairButton_OnClick(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// Focus moves by a simulated key press rather than a direct focus call, so it lands on
        /// whichever control follows the focused one in tab order.
        /// </summary>
        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e) {
            //fazendo focar no botão de gerar relatório:
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e) {
            switch (e.Key) {
                case Key.Return:
                    // Handled is set before the simulated Tab so the list box does not also act on
                    // Return.
                    e.Handled = true;
                    //fazendo focar no botão de gerar relatório:
                    KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
                    break;
            }
        }
    }
}
