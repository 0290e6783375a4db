/*
 * Window for choosing and producing accounts payable provision reports. The caller fills
 * Relatorios, which is bound to the report list box. The constructor fills the filter combo boxes
 * for supplier and collection account, each with a leading "all" entry. It also copies the
 * due-date range from the static values on ListaProvisaoContasPagar. Generating a report passes
 * the situation, supplier and collection account as named parameters to Report. Simulated Tab
 * presses move focus between controls, and the search buttons open modal popups that write the
 * chosen item back into the matching combo box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium.Cadastro;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;
using static Titanium.Login;

namespace Cash.Movimento.ContasPagarProvisao
{
    /// <summary>
    ///     Interaction logic for RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        /// <summary>
        /// Filled by the caller; the list box shows whatever this list holds.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();
            Relatorios = new List<RelatorioBase>();
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            vctoInicialTextBox.Text = ListaProvisaoContasPagar.VctoInicialAtual.ToShortDateString();
            vctoFinalTextBox.Text = ListaProvisaoContasPagar.VctoFinalAtual.ToShortDateString();

            situacaoComboBox.SelectedIndex = 0;
            fornecedorComboBox.ItemsSource =
                new RelacionamentosItem(p => p.codi_relacionamento > 0, "TODOS").ListaItens;
            fornecedorComboBox.SelectedIndex = 0;
            
            List<ItemCaixaCombinacao> listaCarteira = new CarteiraCobrancaItem().ListaItens;
            // A leading "TODAS" entry with value 0 matches the fallback value GerarRelatorio uses
            // when nothing is selected.
            listaCarteira.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            carteiraCobrancaComboBox.ItemsSource = listaCarteira;
            carteiraCobrancaComboBox.SelectedIndex = 0;

            // Sends a simulated Tab key press to move focus forward after the controls are set up.
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resets the range to the current month whenever a report is picked. DaysInMonth
            // supplies the last day, so February gives 28 or 29 and April gives 30.
            vctoInicialTextBox.Text = "01/" + DateTime.Today.ToString("MM/yyyy");
            vctoFinalTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month,
                    DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month)).ToString("dd/MM/yyyy");

            situacaoStackPanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     Gera o relatório na tela correspondente.
        /// </summary>
        /// <param name="relatorio">
        ///     Discriminação dos dados referentes ao relatório a ser impresso/exibido.
        /// </param>
        /// <param name="exibeRelatorio">
        ///     Indica se o relatório deve ser exibido ou direcionado para impresora.
        /// </param>
        public void GerarRelatorio(RelatorioBase relatorio, bool exibeRelatorio)
        {
            // Clears values left from an earlier run, since the same RelatorioBase object can be
            // generated more than once.
            relatorio.Parametros.Clear();

            // Falls back to "TODAS" and 0 when a combo box has no selection. The due-date text
            // boxes are not passed as parameters here.
            string tipoCliente = (situacaoComboBox.SelectedIndex < 0) ? "TODAS" : situacaoComboBox.SelectedValue.ToString();
            object codigoFornecedor = (fornecedorComboBox.SelectedIndex < 0) ? 0 : fornecedorComboBox.SelectedValue;
            object codigoCarteiraCobranca = (carteiraCobrancaComboBox.SelectedIndex < 0) ? 0 : carteiraCobrancaComboBox.SelectedValue;

            relatorio.DefineParametro("situacaoConta", tipoCliente);
            relatorio.DefineParametro("codigoFornecedor", codigoFornecedor);
            relatorio.DefineParametro("codigoCarteiraCobranca", codigoCarteiraCobranca);
            
            // Creating Report does the display or printing, then the loading image shown by
            // relatorioButton_Click is hidden.
            new Report(relatorio, exibeRelatorio);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        ///     Realiza o tratamento do botão Gerar Relatório.
        /// </summary>
        /// <param name="sender">
        ///     A origem do evento.
        /// </param>
        /// <param name="e">
        ///     Informações sobre o evento.
        /// </param>
        /// <remarks>
        /// Este método identifica o botão presente em SelecaoRelatorioListBox.SelectedItem e imprime
        /// o relatório solicitado.
        /// </remarks>
        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            // The loading image is shown first, and every exit path hides it again.
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            var relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // Rejects both an empty selection and an entry that has no ClasseRelatorio to
            // generate.
            if (relatorio == null || relatorio.ClasseRelatorio == null) //Seleçao de Objeto não efetuada
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.");
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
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

            // A separate check, so F9 runs the report even when the window was just hidden by
            // Escape in the same event.
            if (e.Key == Key.F9)
            {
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
            KeyboardSimulator.KeyDown(Keys.Tab);
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter in the list moves focus on like Tab, and the list box itself does not
                // handle the key.
                KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }

        private void FornecedorPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // The list opens as a modal popup and puts the chosen supplier into
            // fornecedorComboBox. 'F' is passed as the list's constructor argument.
            UserControl pesquisaWindow = new ListaRelacionamentos('F');
            ((ILista)pesquisaWindow).ListaBaseTela.AbertaComoPopup = true;
            ((ILista)pesquisaWindow).ListaBaseTela.ComboBoxRetornoPesquisa = fornecedorComboBox;
            ((ILista)pesquisaWindow).ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);
            new Popup(pesquisaWindow, Window.GetWindow(this)).ShowDialog();
        }

        private void carteiraCobrancaPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            UserControl pesquisaWindow = new ListaCarteiraCobranca();
            ((ILista)pesquisaWindow).ListaBaseTela.AbertaComoPopup = true;
            ((ILista)pesquisaWindow).ListaBaseTela.ComboBoxRetornoPesquisa = carteiraCobrancaComboBox;
            ((ILista)pesquisaWindow).ListaBaseTela.TipoComboBoxItem = typeof(CarteiraCobrancaItem);
            // ShowDialog blocks, so the code below runs only after the popup closes.
            new Popup(pesquisaWindow, Window.GetWindow(this)).ShowDialog();

            //Declaração temporária porque windows mal feito ao fechar a janela
            Object temporario = carteiraCobrancaComboBox.SelectedValue;
            // Reloads the collection accounts, puts back the "TODAS" entry at index 0 and then
            // selects the saved value again. This lets the list show records changed in the popup
            // while keeping the user's choice.
            List<ItemCaixaCombinacao> listaCarteira = new CarteiraCobrancaItem().ListaItens;
            listaCarteira.Insert(0, new ItemCaixaCombinacao(null, 0, "TODAS"));
            carteiraCobrancaComboBox.ItemsSource = listaCarteira;
            carteiraCobrancaComboBox.SelectedValue = temporario;
        }
    }
}
