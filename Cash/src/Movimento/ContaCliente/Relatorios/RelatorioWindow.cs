/*
 * Drives a WPF window that builds the customer account statement report. The constructor opens a
 * CashEntidades context, registers the single report, fills the customer combo from the distinct
 * customers that have account movements, and restores the last period and customer from
 * SelecaoFiltroContaCliente. relatorioButton_Click checks the inputs and loads every movement up
 * to the final date. It walks them in customer and date order, splitting each customer's opening
 * balance from in-period rows that carry running balances, and totals the closing balances of
 * customers active in the period before handing rows and parameters to Report. The window is
 * hidden rather than closed, and dims its Owner while active.
 */
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using ItemCaixaCombinacao = Titanium.Controles.ItemCaixaCombinacao;
using Key = System.Windows.Input.Key;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;

namespace Cash.Movimento.ContaCliente.Relatorios
{
    /// <summary>
    /// Lógica interna para RelatorioWindow.xaml
    /// </summary>
    public partial class RelatorioWindow : Window
    {
        /// <summary>
        /// Bound as the ItemsSource of selecaoRelatorioListBox, so list index 0 is the first report
        /// added in the constructor.
        /// </summary>
        public List<RelatorioBase> Relatorios { get; set; }
        public CashEntidades Contexto       { get; set; }
        /// <summary>
        /// Earliest and latest movement dates over all customers, used only to decide the warning
        /// in the filter caption. If there are no movements they keep DateTime's default value.
        /// </summary>
        public DateTime DataInicialLancamentos    { get; set; }
        public DateTime DataFinalLancamentos      { get; set; }

        public RelatorioWindow()
        {
            InitializeComponent();

            //iniciar contexto CASH!
            this.Contexto = new CashEntidades(Login.ConexaoStringCash);

            //colocar nova instância de cada relatório
            Relatorios = new List<RelatorioBase>();
            //criar instância de cada relatório!
            this.Relatorios.Add(new RelatorioBase("Conta Corrente de Cliente", " ", new RelatorioContaCliente(), false));

            selecaoRelatorioListBox.ItemsSource = this.Relatorios;

            // Every movement is loaded untracked, only to get the date range and the distinct
            // customer codes for the combo.
            var rels = Contexto.cash_conta_cliente.OrderBy(p => p.geral_relacionamento.nome_razao_social).AsNoTracking().ToList();
            if (rels.Any())
            {
                // Min and Max over the nullable date skip null dates.
                DataInicialLancamentos = rels.Min(p => p.data_movimento).Value;
                DataFinalLancamentos   = rels.Max(p => p.data_movimento).Value;
                // Distinct codes, so a customer with many movements appears once in the combo.
                var lista = rels.Select(p => (short?)p.codi_relacionamento).Distinct().ToList();
                if (lista.Count > 0)
                {
                    List<ItemCaixaCombinacao> itensRelacionamento = new List<ItemCaixaCombinacao>();
                    foreach (short? item in lista)
                    {
                        // Null or zero codes are left out; 0 is the value relatorioButton_Click
                        // reads as all customers.
                        if (!GerenciadorObjetos.EstaNuloOuZero(item))
                        {
                            // Each code runs its own lookup in geral_relacionamento. "NÃO
                            // CADASTRADO" is shown when the name found is null.
                            itensRelacionamento.Add(new ItemCaixaCombinacao
                            {
                                chaveNumerica = item.Value,
                                texto = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == item.Value).nome_razao_social ?? "NÃO CADASTRADO"
                            });
                        }
                    }

                    itensRelacionamento.Insert(0, new ItemCaixaCombinacao(null, 0, "TODOS"));
                    relacionamentoComboBox.ItemsSource = itensRelacionamento;
                }
            }

            //preenche período
            periodoInicialTextBox.Text = SelecaoFiltroContaCliente.DataInicialAtual.ToShortDateString();
            // The text boxes take the saved filter from SelecaoFiltroContaCliente, not the
            // movement range computed above.
            periodoFinalTextBox.Text   = SelecaoFiltroContaCliente.DataFinalAtual.ToShortDateString();

            //preenche relacionamento
            relacionamentoComboBox.SelectedValue = SelecaoFiltroContaCliente.CodigoRelacionamentoAtual;

            //Saldo Todos
            saldoTodosRadioButton.IsChecked = true;
        }

        /// <summary>
        /// Only index 0 exists. Selecting it shows the customer and period filters and hides the
        /// no-filters label.
        /// </summary>
        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                case 0:
                    naoFiltrosLabel.Visibility = Visibility.Collapsed;
                    clienteStackPanel.Visibility = Visibility.Visible;
                    periodoStackPanel.Visibility = Visibility.Visible;
                    break;
                default:
                {
                    //só passa aqui quando não é nenhum dos relatórios definidos nesta interface!!
                }
                    break;
            }
        }

        /// <summary>
        /// Public and also called from Window_PreviewKeyDown with null arguments, so it must not
        /// use sender or e.
        /// </summary>
        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

            RelatorioBase relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            // A null selection, or a RelatorioBase without a ReportClass, ends the run here.
            ReportClass report = relatorioSelecionado?.ClasseRelatorio;
            if (report == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                return;
            }

            // verifica o cliente selecionado
            int clienteSelecionado = int.Parse(relacionamentoComboBox.SelectedValue?.ToString() ?? "-1");

            // cria uma lista para armazenar os relacionamentos
            List<cash_conta_cliente> relacionamentos = new List<cash_conta_cliente>();
            List<ContasRelacionamentos> relatorio = new List<ContasRelacionamentos>();

            //verifica a validades das datas
            if (!DateTime.TryParse(periodoInicialTextBox.Text, out DateTime periodoInicial) || !DateTime.TryParse(periodoFinalTextBox.Text, out DateTime periodoFinal))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.VERMELHO);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;

                periodoInicialTextBox.Focus();
                return;
            }

            if (periodoInicial > periodoFinal)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual à data final", CorFundo.VERMELHO);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                periodoInicialTextBox.Focus();
                return;
            }

            // verifica se será feito pesquisa para apenas 1 cliente
            if (clienteSelecionado != 0)
            {
                // retorna os saldo zerados, devedor ou credor
                saldoTodosRadioButton.IsChecked = true;
            }
            // verifica o tipo de saldo
            String tipoSaldo = "TODOS";
            if (saldoMaiorQZeroRadioButton.IsChecked.Value)
            {
                tipoSaldo = "CREDOR";
            }
            else if (saldoMenorQZeroRadioButton.IsChecked.Value)
            {
                tipoSaldo = "DEVEDOR";
            }
            else if (saldoIgualZeroRadioButton.IsChecked.Value)
            {
                // This text is also used in the caption, giving "SOMENTE COM SALDO Igual a 0,00".
                tipoSaldo = "Igual a 0,00";
            }
            // verifica qual é o relatório a ser criado
            if (report is RelatorioContaCliente)
            {
                // verifica se um cliente  foi selecionado
                if (relacionamentoComboBox.SelectedIndex == -1)
                {
                    // With nothing selected, SelectedValue is null and clienteSelecionado is -1,
                    // so the run stops here before querying.
                    MessageBox.Show("É necessário selecionar um Cliente.");
                    carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
                    relacionamentoComboBox.Focus();
                    return;
                }
                // obtem as contas dos relacionamentos
                relacionamentos = Contexto.cash_conta_cliente
                                             .Where(p => p.data_movimento <= periodoFinal && (clienteSelecionado == 0 || p.codi_relacionamento == clienteSelecionado))
                                             .OrderBy(p => p.geral_relacionamento.nome_razao_social)
                                             .ThenBy(p => p.data_movimento)
                                             .ThenBy(q => q.codi_conta_cliente)
                                             .AsNoTracking()
                                             .ToList();
            }

            // The query above loads every movement up to periodoFinal, not from periodoInicial, so
            // earlier movements can form each customer's opening balance. Sorting by name, then
            // date, then code keeps each customer's rows together in date order for the loop. Any
            // other report type leaves the list empty.
            carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;

            //variáveis de manipulação dos valores
            decimal saldoInicial = 0;
            // saldoCaixa is the current customer's running balance, opening balance plus in-period
            // movements. saldoInicial holds only the part before periodoInicial. Both are reset at
            // each change of customer.
            decimal saldoCaixa = 0;
            // These hold the sums of closing balances of customers that moved in the period. A
            // balance of zero or more goes to saldoSomaPositivo; a negative balance goes to
            // saldoSomaNegativo.
            decimal saldoSomaPositivo = 0;
            decimal saldoSomaNegativo = 0;

            // processa as contas
            try
            {
                // define qual será o cliente atual durante o processamento da lista
                int clienteAtual = clienteSelecionado;
                // For the all-customers run, start from the first row's customer so the first
                // iteration does not count as a change. A null code counts as 0.
                if (clienteSelecionado == 0 && relacionamentos.Any())
                {
                    clienteAtual = relacionamentos.First().codi_relacionamento ?? 0;
                }

                // percorre a lista de contas
                foreach (cash_conta_cliente c in relacionamentos)
                {
                    // verifica se mudou o cliente para salvar o saldo anterior para o novo relacionamento
                    if (clienteAtual != c.codi_relacionamento)
                    {
                        // A customer's closing balance is counted only if it has at least one
                        // movement inside the period. Example: C 100 before the period and D 30
                        // inside gives saldoCaixa 70, which is added to saldoSomaPositivo. This
                        // check scans the whole list once per change of customer.
                        if (relacionamentos.Any(p => p.codi_relacionamento == clienteAtual && p.data_movimento >= periodoInicial && p.data_movimento <= periodoFinal))
                        {
                            //caso em que cliente não tem movimento no período, não participará do totalizador
                            //soma o saldo positivo ou negativo na totalização
                            saldoSomaPositivo += saldoCaixa < 0 ? 0 : saldoCaixa;
                            saldoSomaNegativo += saldoCaixa < 0 ? saldoCaixa : 0;
                        }
                        //reseta os valores
                        saldoCaixa = saldoInicial = 0;
                        //define um novo cliente a ser verificado pelo laço
                        clienteAtual = c.codi_relacionamento ?? 0;
                    }

                    // verifica o movimento da conta em relação ao período da pesquisa
                    if (c.data_movimento < periodoInicial)
                    {
                        // soma o movimento da conta ao saldo inicial
                        if (c.tipo_movimento == "C")
                        {
                            saldoInicial += c.valo_movimento;
                            saldoCaixa += c.valo_movimento;
                        }
                        else
                        {
                            // Every tipo_movimento other than "C", including null, is subtracted
                            // as a debit, here and for in-period rows.
                            saldoInicial -= c.valo_movimento;
                            saldoCaixa -= c.valo_movimento;
                        }
                    }
                    else
                    {
                        // cria uma nova conta e carrega os valores da conta
                        var conta = new ContasRelacionamentos
                        {
                            numeroLançamento = c.codi_conta_cliente,
                            dataMovimento = (DateTime)c.data_movimento,
                            codigoCliente = c.codi_relacionamento ?? 0,
                            nomeCliente = c.geral_relacionamento.nome_razao_social,
                            numeroDocumento = c.nume_documento,
                            historico = c.desc_movimento
                        };
                        // data_movimento is never null here, because the query's <= periodoFinal
                        // filter drops null dates, so the DateTime cast above holds.
                        if (c.tipo_movimento == "C")
                        {
                            conta.credito = c.valo_movimento;
                            saldoCaixa += conta.credito;
                        }
                        else
                        {
                            conta.debito = c.valo_movimento;
                            saldoCaixa -= conta.debito;
                        }
                        // atualiza o saldo e adiciona a conta na lista do relatório
                        conta.saldo = saldoCaixa;
                        // Each row's saldo includes the opening balance. Example: opening 70, then
                        // C 50 and D 20, gives rows with saldo 120 and 100.
                        relatorio.Add(conta);
                    }
                }

                // soma o saldo do último cliente na totalização, se teve movimento no período
                if (relacionamentos.Any(p => p.codi_relacionamento == clienteAtual && p.data_movimento >= periodoInicial && p.data_movimento <= periodoFinal))
                {
                    // The last customer never reaches a change inside the loop, so its balance is
                    // added here under the same in-period rule.
                    saldoSomaPositivo += saldoCaixa < 0 ? 0 : saldoCaixa;
                    saldoSomaNegativo += saldoCaixa < 0 ? saldoCaixa : 0;
                }
            }

            catch (Exception err)
            {
                // After an exception the method goes on. Rows built so far may still be printed,
                // or the empty check below ends the run.
                carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                ExcecaoValrazo.mostrarMensagem("Interrupção ao carregar os dados para o Relatório.", null, err, false);
            }
            // verifica se algum relatório foi retornado na pesquisa
            if (!relatorio.Any())
            {
                // Also reached for any report other than RelatorioContaCliente, since no movements
                // are loaded for it.
                carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.VERMELHO);
                return;
            }

            // recebe os dados no relatório
            report.SetDataSource(relatorio);
            relatorioSelecionado.FonteDeDadosLocal = true;

            // The caption uses the raw text box texts, not the parsed dates. Example: texts A and
            // B give "Periodo Movimentado A a B" followed by a line break; if the two texts match,
            // only A appears, with no break.
            String filtroPeriodo = "Periodo Movimentado " + periodoInicialTextBox.Text;
            filtroPeriodo += periodoInicialTextBox.Text == periodoFinalTextBox.Text ? "" : " a " + periodoFinalTextBox.Text + "\n";
            if (clienteSelecionado == 0)
            {
                filtroPeriodo += (tipoSaldo == "TODOS") ? "COM SALDO ZERADO, DEVEDOR OU CREDOR " : "SOMENTE COM SALDO " + tipoSaldo;
                // The warning is added when movements exist outside the chosen period. Customers
                // without movement in the period get no rows and stay out of the totals.
                if (DataInicialLancamentos < periodoInicial || DataFinalLancamentos > periodoFinal)
                {
                    filtroPeriodo += "\n\nATENÇÃO !!! Nesse Relatório constam APENAS os Clientes que TIVERAM MOVIMENTO no Período";
                }
            }
            // envia as opções selecionadas para o relatório
            relatorioSelecionado.DefineParametro("filtroRelatorio", filtroPeriodo);
            // Only the last processed customer's opening balance is passed to the report. The last
            // customer's balance is added to saldoSomaPositivo or saldoSomaNegativo after the loop.
            relatorioSelecionado.DefineParametro("saldoInicial", saldoInicial);
            relatorioSelecionado.DefineParametro("listaTodosClientes", clienteSelecionado == 0);
            relatorioSelecionado.DefineParametro("totalSaldoPositivo", saldoSomaPositivo);
            relatorioSelecionado.DefineParametro("totalSaldoNegativo", saldoSomaNegativo);
            // Net portfolio balance. Example: totals of 120 and -45 give 75.
            relatorioSelecionado.DefineParametro("totalSaldoCarteira", saldoSomaPositivo + saldoSomaNegativo);
            relatorioSelecionado.DefineParametro("tipoSaldo", tipoSaldo);

            // The loading image is hidden only after the Report constructor returns.
            new Report(relatorioSelecionado, true);

            carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Escape hides the window instead of closing it, so its fields and Contexto stay as they
        /// are. F9 runs the same path as the report button.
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
                relatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e){ Hide(); }

        /// <summary>
        /// Enter in the report list is consumed, and a simulated Tab moves focus to the next
        /// control.
        /// </summary>
        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(Keys.Tab);
            }
        }

        /// <summary>
        /// Owner must be set by whoever shows the window, because Owner.Opacity is used here and in
        /// Deactivated. The owner is dimmed to 0.3 while this window is active and set back to 1.0
        /// when it is deactivated.
        /// </summary>
        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            Owner.Opacity = 0.3;
            periodoInicialTextBox.Focus();
        }

        private void RelatorioWindow_Deactivated(object sender, EventArgs e) { Owner.Opacity = 1.0; }
    }

    /// <summary>
    /// One printed statement row, built from a cash_conta_cliente movement. Only credito or debito
    /// is set, and saldo is the customer's running balance after that movement. The list goes to
    /// SetDataSource, so these property names are the fields the report reads.
    /// </summary>
    public class ContasRelacionamentos
    {
        public int numeroLançamento { get; set; }
        public DateTime dataMovimento { get; set; }
        public string nomeCliente { get; set; }
        public int codigoCliente { get; set; }
        public string numeroDocumento { get; set; }
        public string historico { get; set; }
        public decimal credito { get; set; }
        public decimal debito { get; set; }
        public decimal saldo { get; set; }
    }
}
