/*
 * Lets the user choose and run a form-of-payment report. The constructor fills a list box with one
 * RelatorioBase that wraps a new RelatorioFormaPagamento and selects it. The button and F9 both go
 * through relatorioButton_Click, which checks the selection and calls GerarRelatorio. Escape and
 * the exit button hide the window rather than close it. Keyboard handling sends simulated Tab
 * presses to move focus.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;

namespace Cash.Cadastro.FormaPagamento.Relatorios
{
    public partial class RelatorioWindow : Window
    {
        public List<RelatorioBase> Relatorios { get; set; }
        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>
            {
                new RelatorioBase("Lista as Formas de Pagamento", "Lista todas as formas de pagamento cadastradas.",
                                  new RelatorioFormaPagamento(), false)
			};
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            // Sends a Tab key press through MouseKeyboardLibrary to move focus onward from the
            // list.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Parameters are cleared before each run, so values from an earlier run are not
            // carried over.
            relatorio.Parametros.Clear();
            // The report work is done by the Report constructor, and the created object is not
            // kept.
            new Report(relatorio, exibeRelatorio);
        }
        
        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // With no selection this cast yields null, and that case shows the same warning.
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // The null-conditional operator returns null for a missing selection, so both a
            // missing selection and a missing report class reach the warning below.
            var classeRelatorio = relatorioSelecionado?.ClasseRelatorio;
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.AMARELO);
                return;
            }
            GerarRelatorio(relatorio: relatorioSelecionado, exibeRelatorio: true);
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Hide keeps the window instance so it can be shown again. The event is then
                // marked handled so nothing else processes the key.
                Hide();
                e.Handled = true;
            }
            if (e.Key == System.Windows.Input.Key.F9)
            {
                // F9 reuses the button handler, which ignores its sender and event arguments, so
                // passing nulls works.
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
			// Moves focus with a simulated Tab once the window has loaded, as the constructor also
			// does.
			MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
		}

		private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Return is marked handled so the list box ignores it, and a simulated Tab moves focus
			// on instead.
			if (e.Key == Key.Return)
			{
				e.Handled = true;
				MouseKeyboardLibrary.KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);

			}
		}
	}
}
