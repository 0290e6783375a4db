/*
 * Window that lists the company reports and generates the chosen one. The constructor fills
 * Relatorios with a single entry built on Empresas and selects it. The button or F9 checks the
 * selection, clears the entry's parameters and passes it to Report for display. Escape and the
 * exit button hide the window rather than close it. Several handlers send a Tab key to move focus.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Ambiente.Empresa.Relatorios
{
    /// <summary>
    /// Janela de emissão de relatórios de Empresa;
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        public List<RelatorioBase> Relatorios { get; set; } 

        public RelatorioWindow()
        {
            InitializeComponent();
            this.Relatorios = new List<RelatorioBase>();
            this.Relatorios.Add(new RelatorioBase("Lista as Empresas", "Lista todas as empresas cadastradas.", new Empresas(), false));
          
            selecaoRelatorioListBox.ItemsSource = this.Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);

        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0, the only entry, shows the label saying the report has no filters. Other
            // indices leave the label as it was.
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    {
                        naoFiltrosLabel.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }

                default:
                    {
                        break;
                    }

            }
        }

        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
          
            // Parameters are cleared before each run so values from an earlier run do not carry
            // over. Report 0 then adds none.
            relatorio.Parametros.Clear();
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0: 
                    {
                        break;
                    }
            }
            // The button path always passes true for exibeRelatorio.
            new Report(relatorio,exibeRelatorio);
        }

        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // If nothing is selected, relatorioSelecionado is null and classeRelatorio is null, so
            // the check below shows the alert.
            RelatorioBase relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var classeRelatorio = relatorioSelecionado != null ? relatorioSelecionado.ClasseRelatorio : null;
            if (classeRelatorio == null)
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
                // Hide keeps the window instance, so it can be shown again with its selection
                // intact.
                Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                // F9 takes the same path as the button. Null sender and args are passed, and the
                // handler does not read them.
                relatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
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
                // Enter is swallowed and replaced by a Tab, so focus moves on instead of acting on
                // the list.
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }

        }
    }
}
