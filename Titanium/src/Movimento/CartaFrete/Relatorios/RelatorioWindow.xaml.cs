/*
 * Lets the user pick one of the entries placed in Relatorios and generate it, with the button or
 * with F9. Generating clears the chosen entry's parameters and hands the entry to Report, and the
 * loading image is shown only while that runs. Escape and the exit button hide the window instead
 * of closing it, so the same instance and its list can be shown again. Enter in the list box is
 * turned into a Tab, which moves focus on instead of acting on the selection.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.MessageBox;

namespace Titanium.Movimento.CartaFrete.Relatorios
{
    /// <summary>
    /// Interação lógica para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        #region Propriedades

        /// <summary>
        /// The list box reads this list directly. List&lt;T&gt; raises no change notifications, so
        /// entries added after the list box has rendered are not picked up automatically.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; } 

        #endregion

        #region Construtor

        public RelatorioWindow()
        {
            InitializeComponent();

            Relatorios = new List<RelatorioBase>();
            this.selecaoRelatorioListBox.ItemsSource = Relatorios;
            this.selecaoRelatorioListBox.SelectedIndex = 0;
            
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(Keys.Tab);
        }

        #endregion

        #region Métodos

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        
        /// <summary>
        /// Public, and also called by the F9 handler with a null sender and null args; the body
        /// uses neither.
        /// </summary>
        public void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

            // Cria uma variável que armazena o item selecionado na lista
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            // A missing selection and an entry without a report class both lead to the alert,
            // which hides the loading image again before returning.
            ReportClass classeRelatorio = relatorioSelecionado != null ? relatorioSelecionado.ClasseRelatorio : null;
            if (classeRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +", nenhum relatório válido foi selecionado.", CorFundo.CINZA, 0);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                return;
            }
            relatorioSelecionado.Parametros.Clear();
            relatorioSelecionado.Parametros.Clear();
            var relatorio = new Report(relatorioSelecionado, true, false, "", false, "", 1);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Eventos

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }
            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            MouseKeyboardLibrary.KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                MouseKeyboardLibrary.KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }

        #endregion
    }
}
