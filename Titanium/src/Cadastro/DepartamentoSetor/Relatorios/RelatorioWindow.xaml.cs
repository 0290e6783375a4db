/*
 * Offers a report picker window: the constructor fills Relatorios with one entry, binds it to the
 * list box and preselects it. The button or F9 sends the selected entry through GerarRelatorio,
 * which clears its parameters and passes it to Report. Escape and the exit button hide the window
 * rather than close it, so the same instance can be shown again.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Titanium.Cadastro.DepartamentoSetor.Relatorios
{
    public partial class RelatorioWindow : Window
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            Relatorios.Add(new RelatorioBase("Listagem de Departamentos/Setores da Empresa", "Lista os Departamentos/Setores da Empresa.", new ListagemDepartamentoSetor(), false));
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            // Simulated Tab press to shift keyboard focus; RelatorioWindow_OnLoaded sends another
            // once the window has loaded.
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are cleared before each run, so values from an earlier generation are not
            // carried over.
            relatorio.Parametros.Clear();
            // The Report instance is not kept, and the arguments after exibeRelatorio are passed
            // as fixed values.
            new Report(relatorio, exibeRelatorio, false, "", false, "", 1);
        }

        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null if nothing is selected, and that case shows the same warning.
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var report = relatorioSelecionado?.ClasseRelatorio;
            if(report == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, nenhum relatório válido foi selecionado.", CorFundo.CINZA, 0);
            }
            else
                GerarRelatorio(relatorioSelecionado, true);
            
        }
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // Passing null sender and args is fine here, because relatorioButton_Click uses
                // neither.
                relatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter is swallowed in the list and turned into a simulated Tab, so focus moves
                // on instead of the list box handling the key.
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }
}
