/*
 * Shows a report window for prepaid card movements. The constructor lists the available reports
 * and fills the filters from the current filter values. The button or F9 checks the dates, loads
 * the chosen customer's movements and hands them to the report. Each row gets a running balance
 * that starts from the balance of all movements before the start date, and the opening and closing
 * balances go to the report as parameters. Escape and the exit button hide the window, and
 * simulated Tab presses move focus on load and when Return is pressed in the report list.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;

namespace Cash.Movimento.CartaoPrePago.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow
    {
        /// <summary>
        /// Bound to the report list box; each entry carries a title, a description and the report
        /// class that relatorioButton_OnClick fills with data.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }

        public ResumoCartaoPrePago resumoCartaoPrePago { get; set; }

        /// <summary>
        /// Shows the period filter and the customer filter on every selection. Indexes 0 and
        /// 1 also show the filters label, and any other index leaves it as it was.
        /// </summary>
        void SelecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            periodoStackPanel.Visibility = System.Windows.Visibility.Visible;
            clienteStackPanel.Visibility = System.Windows.Visibility.Visible;

            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                case 1:
                    naoFiltrosLabel.Visibility = Visibility.Visible;
                    return;
            }
        }
        /// <summary>
        /// Registers the only available report, the prepaid card movement list, and binds the list
        /// box to it before the filters are filled.
        /// </summary>
        public RelatorioWindow()
        {
            InitializeComponent();

            Relatorios = new List<RelatorioBase> {
                new RelatorioBase("Movimento de Cartão Pré-Pago", "Lista os LANÇAMENTOS do Cartão Pré-Pago.",
                    new CartaoPrePagoMovimento(), false)
            };

            //-- Define o Binding para a Lista de Relatórios disponíveis no baseRelatorio.
            selecaoRelatorioListBox.ItemsSource = Relatorios;
            // The customer and both dates start from the values stored in
            // SelecaoFiltroCartaoPrePago, with the dates shown in the short date format.
            relacionamentoComboBox.SelectedValue = SelecaoFiltroCartaoPrePago.CodigoRelacionamentoAtual;
            dataInicialTextBox.Text = SelecaoFiltroCartaoPrePago.DataInicialAtual.ToShortDateString();
            dataFinalTextBox.Text = SelecaoFiltroCartaoPrePago.DataFinalAtual.ToShortDateString();
            // Simulates a Tab press so keyboard focus moves on to the next control.
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Validates the filters, builds the report rows and builds the report. It ignores sender
        /// and e, which is why the F9 handler can pass null for both. The date and report checks
        /// each show an alert and return before the database is queried.
        /// </summary>
        public void relatorioButton_OnClick(object sender, RoutedEventArgs e)
        {
            DateTime dataInicial;
            DateTime dataFinal;
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
            
            // With no customer selected the query uses code 0; otherwise the selected value is
            // parsed as an int.
            var relacionamentoSelecionado = relacionamentoComboBox.SelectedIndex < 0 ? 0 : int.Parse(relacionamentoComboBox.SelectedValue.ToString());

            //----- Verifica se a Data Inicial é Válida--------------------
            if (!DateTime.TryParse(dataInicialTextBox.Text, out dataInicial))
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataInicialTextBox.Text + ".",
                    CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
                return;// -->Erro, saí. Aguarda correção.
            }
            //----- Verifica se a Data FINAL é Válida--------------------
            if (!DateTime.TryParse(dataFinalTextBox.Text, out dataFinal))
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Data Inválida:" + dataFinalTextBox.Text + ".",
                    CorFundo.VERMELHO);
                dataFinalTextBox.Focus();
                return; // -->Erro, saí. Aguarda correção.
            }

            //----- Verifica se a Data Final é maior daque a Data Inicial--------------------
            if (dataFinal < dataInicial)
            {
                // Equal start and end dates pass this check.
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.",
                        CorFundo.AMARELO);
                dataInicialTextBox.Focus();
                return;// -->Erro, saí. Aguarda correção.
            }

            // With nothing selected this is null, and the null-conditional carries that into
            // relatorioEscolhido so the check below catches it.
            var baseDaConsulta = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            var relatorioEscolhido = baseDaConsulta?.ClasseRelatorio;

            if (relatorioEscolhido == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.",
                        CorFundo.AMARELO);
                return;
            }

            // Clearing first means only the parameters defined in this run are sent with the
            // report.
            baseDaConsulta.Parametros.Clear();

            // The filter text holds the customer name and the start date. The " a " end date part
            // is added only when the two date texts differ, so a filter on a single date shows
            // that date once.
            var explicacao = "Cliente :" + relacionamentoComboBox.Text + "\n";
            explicacao += "Período:" + dataInicialTextBox.Text;
            explicacao += dataInicialTextBox.Text == dataFinalTextBox.Text ? "" : " a " + dataFinalTextBox.Text + "\n";

            // Only the movement report is loaded here; any other report class skips this block and
            // is still built below.
            if (relatorioEscolhido is CartaoPrePagoMovimento)
            {
                using (var contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Both date bounds are inclusive. Rows are sorted by date and then by their
                    // code, so rows on the same date keep a fixed order for the running balance.
                    var listaLancamentos = contexto.cash_cartao_prepago.AsNoTracking().Where(p => p.codi_relacionamento == relacionamentoSelecionado)
                                                                    .Where(p => p.data_movimento >= dataInicial
                                                                                && p.data_movimento <= dataFinal).OrderBy(p => p.data_movimento).ThenBy(p => p.codi_cartao_prepago).ToList();

                    // The running balance starts from the balance of the movements before the
                    // chosen start date.
                    decimal saldoInicial = contexto.cash_cartao_prepago.AsNoTracking().Where(p => p.codi_relacionamento == relacionamentoSelecionado && p.data_movimento < dataInicial).ToList()
                        .Sum(p => p.tipo_movimento == "C" ? Convert.ToDecimal(p.valo_movimento ?? 0) : -Convert.ToDecimal(p.valo_movimento ?? 0));
                    var listaLancamentosRelatorio = new List<CartaoPrePago>();

                    // Example: before the start date, a credit of 100 and a debit of 30 give
                    // saldoInicial 70; a credit of 50 and then a debit of 20 in the period give
                    // row balances 120 and 100.
                    decimal saldo = saldoInicial;

                    // Rows are taken in date order, so the running balance follows that order.
                    foreach (var lancamento in listaLancamentos)
                    {
                        // Type C counts as a credit and any other code as a debit, and a null
                        // amount becomes 0 in the column that applies. The date filter leaves out
                        // rows with a null date, so data_movimento.Value always has a value here.
                        var movimentoNoCartao = new CartaoPrePago
                        {
                            codiLancamento = lancamento.codi_cartao_prepago,
                            nomeCartaoPrePago = relacionamentoComboBox.Text,
                            dataMovimento = lancamento.data_movimento.Value,
                            numeDocumento = lancamento.nume_documento,
                            tipoMovimento = lancamento.tipo_movimento == "C" ? "CRÉDITO" : "DÉBITO",
                            valorMovimentoCredito = lancamento.tipo_movimento == "C" ? lancamento.valo_movimento ?? 0 : 0,
                            valorMovimentoDebito = lancamento.tipo_movimento != "C" ? lancamento.valo_movimento ?? 0 : 0,
                            historioMovimento = lancamento.hist_movimento
                        };

                        // Testing the label gives the same split as the C test above, because the
                        // label was set from that test.
                        if (movimentoNoCartao.tipoMovimento == "CRÉDITO")
                            saldo = saldo + Convert.ToDecimal(lancamento.valo_movimento ?? 0);
                        else saldo = saldo - Convert.ToDecimal(lancamento.valo_movimento ?? 0);

                        movimentoNoCartao.valorSaldo = saldo;

                        listaLancamentosRelatorio.Add(movimentoNoCartao);
                    }

                    // With no rows, only an alert is shown and the method returns before the
                    // report is built.
                    if (!listaLancamentosRelatorio.Any())
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.",
                                CorFundo.AMARELO);
                        return;
                    }

                    // The report reads the rows built above as its data source, and takes the
                    // filter text and both balances as named parameters.
                    relatorioEscolhido.SetDataSource(listaLancamentosRelatorio);
                    baseDaConsulta.DefineParametro("filtroRelatorio", explicacao);
                    // saldoInicial is the balance before the start date, and saldoFinal is the
                    // balance after the last row.
                    baseDaConsulta.DefineParametro("saldoInicial", saldoInicial);
                    baseDaConsulta.DefineParametro("saldoFinal", saldo);
                }
            }
            


            // Set for every report that reaches this point, including one that the block above did
            // not fill.
            baseDaConsulta.FonteDeDadosLocal = true;

            var impressao = new Report(baseDaConsulta, true, false, "", false, "", 1);
            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Escape hides the window and F9 runs the report the same way as the button. Both mark the
        /// key handled so that it is not routed on to the focused control.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                relatorioButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hides rather than closes, so the window object and its filter values stay as they were.
        /// </summary>
        private void sairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Moves focus on from the first control once the window has loaded, as the constructor
        /// also does.
        /// </summary>
        private void RelatorioWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
        }

        /// <summary>
        /// Return in the report list moves focus to the next control through a simulated Tab
        /// instead of being handled by the list.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }
    }

}
