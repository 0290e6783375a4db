/*
 * A WPF window that closes a payroll period for the employees listed in its grid. Choosing a month
 * in the combo reloads the per-employee totals from FechamentoPeriodo.Totais, narrowed to the
 * filter's employee when one is set, and resets the closing date, payment date and description
 * from that month. The user can remove rows. Confirming checks the inputs and calls
 * FechamentoPeriodo.Fecha for each remaining row, all through the same Contexto that loaded them.
 * It then raises SelecaoSucesso and closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.FolhaMensal
{
    public partial class SelecaoFechamentoPeriodo : INotifyPropertyChanged
    {
        // ---------------------------------------------------------------------------------------

        public CashEntidades Contexto;

        // Propriedades -------------

        public ObservableCollection<ItemListaFechamento> Fechamentos { get; set; }

        /// <summary>
        /// The chosen month, which sets every default date and the description. It is an
        /// auto-property, so assigning it raises no PropertyChanged by itself.
        /// </summary>
        public DateTime Periodo { get; set; }

        public DateTime DataPagamento { get; set; }

        public DateTime DataFechamento { get; set; }

        public short CodigoHistoricoPadrao { get; set; }

        public string Descricao { get; set; }

        // Eventos -------------

        public event EventHandler SelecaoSucesso;

        public event PropertyChangedEventHandler PropertyChanged;

        // Códigos -------------

        public SelecaoFechamentoPeriodo()
        {
            // One context serves the whole window, so the totals that are loaded and the closings
            // that are written go through the same instance.
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            Fechamentos = new ObservableCollection<ItemListaFechamento>();

            InitializeComponent();

            // The months with entries of the filter's employee (of all when none is chosen), as the filter lists them.
            periodoComboBox.ItemsSource = new FuncionariosPeriodoItem(SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual).ListaItens;
            periodoComboBox.SelectedValue = SelecaoFiltroFolhaPagamento.PeriodoFinalAtual;

            // If the filter's period matches no item, SelectedIndex is -1 and Periodo keeps its
            // default value until a month is picked.
            if (periodoComboBox.SelectedIndex >= 0)
                Periodo = (DateTime)((ItemCaixaCombinacao)periodoComboBox.Items[periodoComboBox.SelectedIndex]).chaveData;

            // Fills the grid, dates and description before the Periodo handler below is attached.
            periodoComboBox_SelectionChanged(null, null);

            // The handler runs only when PropertyChanged is invoked by hand, as on the next
            // statement. That invocation reloads everything a second time.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Periodo")
                    periodoComboBox_SelectionChanged(null, null);
            };

            PropertyChanged(null, new PropertyChangedEventArgs("Periodo"));

            // Bindings are set after the data is filled, so they read the loaded values.
            DataContext = this;
        }

        // ---------------------------------------------------------------------------------------

        // Ao confirmar os dados

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The list can be empty when the month has no totals for the chosen employee.
            if (!Fechamentos.Any())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário que exista ao menos um funcionário para efetuar seu fechamento.", CorFundo.AMARELO);
                confirmarButton.Focus();
                return;
            }

            // The limit is today plus one month. With today on the 15th, a Periodo on the 1st of
            // next month passes, and one in the month after is refused.
            if (Periodo > DateTime.Today.AddMonths(1))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Por medidas de segurança, não é possível fechar um período posterior ao mês atual.", CorFundo.AMARELO);
                confirmarButton.Focus();
                return;
            }

            // Equal dates pass. Only a closing date later than the payment date is refused.
            if (DataFechamento > DataPagamento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a data de pagamento deve ser POSTERIOR à data do FECHAMENTO.", CorFundo.AMARELO);
                dataFechamentoTextBox.Focus();
                return;
            }

            var msg = "Posso concluir e gravar ";
            msg += Fechamentos.Count() > 1 ? "os Fechamentos selecionados" : "o Fechamento selecionado";

            var encerraFechamentoMessageBox = MessageBox.Show(msg + " ?", "Confirmação", MessageBoxButton.YesNo);

            if (encerraFechamentoMessageBox != MessageBoxResult.Yes)
            {
                confirmarButton.Focus();
                return;
            }

            // Every row is closed with the same period, dates and description.
            foreach (var fechamento in Fechamentos)
            {
                FechamentoPeriodo.Fecha(Contexto, fechamento, Periodo, DataPagamento, DataFechamento, Descricao);
            }

            // Atualiza Listas...

            try
            {
                // Any exception from a subscriber is swallowed, including the one raised when no
                // handler is attached, so the window still closes.
                SelecaoSucesso(null, null);
            }
            catch
            {
            }

            Close();
        }

        // ---------------------------------------------------------------------------------------

        // Ao cancelar a tela

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // ---------------------------------------------------------------------------------------

        // Alerta os comandos universais de teclado para esta forma

        private void SelecaoChequesBaixar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            #region Retirar da tela

            // Ctrl+H and Ctrl+X both remove rows, but only while the remove button is visible. The
            // key counts as handled either way.
            if (e.Key == Key.H && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);

                e.Handled = true;
            }

            if (e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (removerButton.Visibility == Visibility.Visible)
                    RemoverButton_OnClick(null, null);

                e.Handled = true;
            }

            #endregion

            #region Aprova

            // F9 confirms and Escape cancels, the same as clicking the buttons.
            if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }

            #endregion

            #region Cancela

            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;
            }

            #endregion
        }

        // ---------------------------------------------

        // Posiciona o foco na descrição ao carregar formulário

        private void SelecaoChequesBaixar_OnLoaded(object sender, RoutedEventArgs e)
        {
            descricaoTextBox.Focus();
        }

        // ---------------------------------------------

        // Remover fechamentos da lista

        private void RemoverButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (fechamentosDataGrid.SelectedItems == null)
            {
                MensagemAlerta.Exibe( Login.UsuarioRegistrado.nome_usuario + ", nenhum fechamento foi selecionado.", CorFundo.AMARELO);
                return;
            }

            // This counts all rows, not just the selected ones, so the last row can never be
            // removed and the list never becomes empty.
            if (fechamentosDataGrid.Items.Count == 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", existe apenas um item na lista. Não é possível excluí-lo.", CorFundo.AMARELO);
                return;
            }

            // The selection is copied first because removing rows from Fechamentos changes the
            // grid's selection during the loop. Each row is matched by Funcionario, and only the
            // first match is removed.
            foreach (var item in fechamentosDataGrid.SelectedItems.Cast<ItemListaFechamento>().ToList())
                Fechamentos.Remove(Fechamentos.First(p => p.Funcionario == item.Funcionario));

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Fechamentos removidos com sucesso.", CorFundo.VERDE);
            confirmarButton.Focus();
        }

        // ---------------------------------------------
        // ---------------------------------------------

        // Ao selecionar o período altera os dados da tela

        private void periodoComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // When the selection is not a DateTime, such as during construction with no match, the
            // current Periodo is kept.
            if (periodoComboBox.SelectedValue is DateTime) Periodo = (DateTime)periodoComboBox.SelectedValue;
            Fechamentos.Clear();
            // The filter's employee alone when one is chosen.
            foreach (var subTotal in FechamentoPeriodo.Totais(Contexto, Periodo).Where(p => SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual == 0 || p.Funcionario.codi_funcionario == SelecaoFiltroFolhaPagamento.CodigoFuncionarioAtual))
                Fechamentos.Add(subTotal);

            // The properties, which confirming reads, take what the boxes show.
            DataFechamento = Periodo;
            // Payment defaults to five days after the period. A Periodo on day 1 gives payment on
            // day 6 of the same month.
            DataPagamento = Periodo.AddDays(5);
            // The text boxes are written directly so they show the reset dates.
            if (dataFechamentoTextBox != null)
                dataFechamentoTextBox.Text = DataFechamento.ToString("dd/MM/yyyy");

            if (dataPagamentoTextBox != null)
                dataPagamentoTextBox.Text = DataPagamento.ToString("dd/MM/yyyy");

            // The range runs from the 1st of Periodo's month to Periodo itself. A Periodo on day
            // 30 of month 06 gives "FECHAMENTO PERÍODO DE 01/06/yyyy A 30/06/yyyy".
            descricaoTextBox.Text = Descricao = "FECHAMENTO PERÍODO DE 01" + Periodo.ToString("/MM/yyyy") + " A " + Periodo.ToString("dd/MM/yyyy");
        }

    }
}
