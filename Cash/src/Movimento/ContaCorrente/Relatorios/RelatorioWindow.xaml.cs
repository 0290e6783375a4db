/*
 * Builds bank and cash statement reports for the selected accounts over a date range, with an
 * optional rural producer cash book (LCDPR). The constructor offers the LCDPR report and the
 * property filter only when the company parameter is "S", and it preloads accounts, dates and
 * properties from the current filters. relatorioButton_Click checks the selections and loads the
 * period's movements once. For each account it then builds statement rows with a running balance,
 * passes them to the Crystal report as its data source along with period and total parameters, and
 * opens the report. The key handlers map Enter to Tab, F9 to printing, Escape to hiding the window
 * and Ctrl+T to selecting every account.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCorrente.Relatorios
{
    public partial class RelatorioWindow : Window
    {
        public RelatorioWindow()
        {
            InitializeComponent();

            // The statement report is always the first entry, which is why index 0 in
            // selecaoRelatorioListBox_SelectionChanged refers to it.
            Relatorios = new List<RelatorioBase> {new RelatorioBase("Extrato de Bancos e Contas de Caixa", "Lista o Extrato de Movimentação das Contas de Banco ou Caixa", new ExtratoContaBancoCaixa())};

            propriedadeRuralStackPanel.Visibility = Visibility.Collapsed;
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LIVRO_CAIXA_DE_PRODUTOR_RURAL_LCDPR_SN) == "S")
            {
                propriedadeRuralStackPanel.Visibility = Visibility.Visible;
                Relatorios.Add(new RelatorioBase("Livro Caixa do Produtor Rural - LCDPR", "Lista o Extrato de Movimentação da Atividade Rural", new LivroCaixaProdutorRural()));
            }

            selecaoRelatorioListBox.ItemsSource = Relatorios;

            // Only accounts whose stat_caixa_diario flag is false are listed.
            bancoCaixaListBox.ItemsSource = new BancoCaixaItem(p => !p.stat_caixa_diario, null).ListaItens;
            bancoCaixaListBox.UnselectAll();

            diaInicialTextBox.Text = SelecaoFiltroContaCorrente.DataInicialAtual.ToShortDateString();
            diaFinalTextBox.Text = SelecaoFiltroContaCorrente.DataFinalAtual.ToShortDateString();

            var lista = new FazendaItem().ListaItens;
            // "TODAS" is inserted with key 0 at index 0. Key 0 is the value relatorioButton_Click
            // treats as no property filter.
            lista.Insert(0, new ItemCaixaCombinacao {chaveNumerica = 0, texto = "TODAS"});
            propriedadeRuralComboBox.ItemsSource = lista;
            propriedadeRuralComboBox.SelectedIndex = 0;
            diaInicialTextBox.Focus();
        }

        public List<RelatorioBase> Relatorios { get; set; }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (selecaoRelatorioListBox.SelectedIndex)
            {
                // Picking the statement report shows the period panel and preselects the first
                // account, so a report can run without choosing an account by hand.
                case 0:
                    periodoStackPanel.Visibility = Visibility.Visible;
                    bancoCaixaListBox.SelectedIndex = 0;
                    break;
                default:
                    break;
            }
        }

        public void relatorioButton_Click(object sender, RoutedEventArgs e)
        {
            var relatorioSelecionado = selecaoRelatorioListBox.SelectedItem as RelatorioBase;
            var instanciaRelatorio = relatorioSelecionado?.ClasseRelatorio;
            if (instanciaRelatorio == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.VERMELHO, 0);
            }
            else if (bancoCaixaListBox.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhuma Conta foi selecionada.", CorFundo.AMARELO, 0);
            }
            else if (propriedadeRuralStackPanel.Visibility == Visibility.Visible && propriedadeRuralComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhuma Conta foi selecionada.", CorFundo.VERMELHO, 0);
            }
            else
            {
                carregandoOperacaoParalelaImage.Visibility = Visibility.Visible;
                // Clears the parameters left from an earlier run before new ones are defined.
                relatorioSelecionado.Parametros.Clear();

                DateTime dataInicial;
                // Unparseable dates widen the range to 1901-01-01 through 2100-01-01 instead of
                // stopping the report.
                if (!DateTime.TryParse(diaInicialTextBox.Text, out dataInicial)) dataInicial = new DateTime(1901, 1, 1);

                DateTime dataFinal;
                if (!DateTime.TryParse(diaFinalTextBox.Text, out dataFinal)) dataFinal = new DateTime(2100, 1, 1);

                short codigoFazendaSelecionada = 0;
                // If parsing fails, TryParse leaves 0, which means every property.
                short.TryParse(propriedadeRuralComboBox.SelectedValue.ToString(), out codigoFazendaSelecionada);

                var lista = new List<extratoBancoCaixaItem>();
                Decimal totalSaldoFinal = 0;
                using (var c = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Loads movements for every account in the period at once, read-only and
                    // untracked. The range is inclusive and sorted by date, then movement code, so
                    // each account's running balance follows that order.
                    var contasMovimentoPeriodo = c.cash_conta_corrente.AsNoTracking().Where(p => p.data_movimento >= dataInicial && p.data_movimento <= dataFinal).OrderBy(q => q.data_movimento).ThenBy(p => p.codi_conta_corrente).ToList();
                    var gerenciadorContaCorrente = new GerenciadorContaCorrente();

                    foreach (ItemCaixaCombinacao contaSelecionada in bancoCaixaListBox.SelectedItems)
                    {
                        var codigoContaSelecionada = contaSelecionada.chaveNumerica;
                        // The opening balance comes from the balance before dataInicial, and every
                        // row of this account repeats it as valorSaldoInicial.
                        var saldoInicial = gerenciadorContaCorrente.ObterSaldoInicial(dataInicial, codigoContaSelecionada, c);

                        var infoContaSelecionada = c.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);

                        // The check uses the unfiltered movements. An account whose movements are
                        // all skipped by the LCDPR filter gets neither this placeholder nor any
                        // rows, yet its opening balance still adds to totalSaldoFinal.
                        if (contasMovimentoPeriodo.All(p => p.codi_banco_caixa != codigoContaSelecionada))
                        {
                            var extratoContaBancoCaixaItem = new extratoBancoCaixaItem();
                            // Dated the day before the period so the placeholder sorts ahead of
                            // any real movement. Its final balance equals its opening balance.
                            extratoContaBancoCaixaItem.dataMovimento = dataInicial.AddDays(-1);
                            extratoContaBancoCaixaItem.codigoBancoCaixa = codigoContaSelecionada;
                            extratoContaBancoCaixaItem.historicoLancamento = "S E M    M O V I M E N T O";
                            extratoContaBancoCaixaItem.nomeBancoCaixa = infoContaSelecionada.nume_codigo_reduzido + " " + infoContaSelecionada.nome_banco_caixa;
                            extratoContaBancoCaixaItem.tipoConta = infoContaSelecionada.tipo_banco_caixa;
                            extratoContaBancoCaixaItem.valorSaldoInicial = extratoContaBancoCaixaItem.valorSaldoFinal = saldoInicial;

                            lista.Add(extratoContaBancoCaixaItem);
                        }

                        var saldoFinal = saldoInicial;
                        foreach (var contaMovimento in contasMovimentoPeriodo.Where(p => p.codi_banco_caixa == codigoContaSelecionada))
                        {
                            // In the LCDPR report, movements with tipo_lancamento "0", or from a
                            // property other than the one chosen, are skipped without touching the
                            // running balance.
                            if (instanciaRelatorio is LivroCaixaProdutorRural && (contaMovimento.tipo_lancamento == "0" || (codigoFazendaSelecionada > 0 && contaMovimento.codi_fazenda != codigoFazendaSelecionada))) continue;

                            var extratoContaBancoCaixaItem = new extratoBancoCaixaItem();
                            extratoContaBancoCaixaItem.valorSaldoInicial = saldoInicial;
                            extratoContaBancoCaixaItem.codigoBancoCaixa = codigoContaSelecionada;
                            extratoContaBancoCaixaItem.nomeBancoCaixa = infoContaSelecionada.nume_codigo_reduzido + " " + infoContaSelecionada.nome_banco_caixa;
                            extratoContaBancoCaixaItem.tipoConta = infoContaSelecionada.tipo_banco_caixa;

                            extratoContaBancoCaixaItem.codiLancamento = contaMovimento.codi_conta_corrente;
                            extratoContaBancoCaixaItem.dataMovimento = contaMovimento.data_movimento.Value;
                            // The history reads "document - payee - description", leaving out the
                            // document and description parts when they are empty.
                            extratoContaBancoCaixaItem.historicoLancamento = string.IsNullOrEmpty(contaMovimento.nume_documento) ? "" : contaMovimento.nume_documento + " - ";
                            extratoContaBancoCaixaItem.historicoLancamento += contaMovimento.nome_origem_favorecido;
                            if (!string.IsNullOrEmpty(contaMovimento.hist_movimento)) extratoContaBancoCaixaItem.historicoLancamento = extratoContaBancoCaixaItem.historicoLancamento + " - " + contaMovimento.hist_movimento;
                            // Any type other than "C" counts as a debit. Starting from 100, a
                            // credit of 50 makes 150 and a later debit of 30 makes 120, each value
                            // stored on its own row.
                            if (contaMovimento.tipo_movimento == "C")
                            {
                                extratoContaBancoCaixaItem.valorCredito = contaMovimento.valo_movimento.GetValueOrDefault();
                                saldoFinal += contaMovimento.valo_movimento.GetValueOrDefault();
                            }
                            else
                            {
                                extratoContaBancoCaixaItem.valorDebito = contaMovimento.valo_movimento.GetValueOrDefault();
                                saldoFinal -= contaMovimento.valo_movimento.GetValueOrDefault();
                            }
                            extratoContaBancoCaixaItem.valorSaldoFinal = saldoFinal;
                            lista.Add(extratoContaBancoCaixaItem);
                        }
                        // The total is the sum of each account's final balance after all its rows.
                        totalSaldoFinal += saldoFinal;
                    }
                }

                // No rows at all means no account was selected with a valid result, so the spinner
                // is hidden and nothing is printed.
                if (!lista.Any())
                {
                    carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.VERMELHO, 0);
                    return;
                }

                instanciaRelatorio.SetDataSource(lista);
                relatorioSelecionado.FonteDeDadosLocal = true;

                // When both dates are equal, the period shows a single date instead of a range.
                var periodoRelatorio = "Período :" + dataInicial.ToShortDateString() + (dataFinal == dataInicial ? "" : " a " + dataFinal.ToShortDateString());
                if (instanciaRelatorio is LivroCaixaProdutorRural)
                    periodoRelatorio += " - Propriedade Rural:" + propriedadeRuralComboBox.Text;

                relatorioSelecionado.DefineParametro("periodoRelatorio", periodoRelatorio);
                relatorioSelecionado.DefineParametro("totalSaldoFinal", totalSaldoFinal);
                // The balance columns are hidden whenever one property is chosen, since the
                // running balance then covers only part of the account.
                relatorioSelecionado.DefineParametro("ocultarSaldo", codigoFazendaSelecionada > 0);
                new Report(relatorioSelecionado, true);
                carregandoOperacaoParalelaImage.Visibility = Visibility.Collapsed;
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape hides the window instead of closing it, so it keeps its selections if it
                // is shown again.
                Hide();
                e.Handled = true;
            }

            if (e.Key == Key.F9)
            {
                // F9 runs the same path as the print button, with null sender and arguments.
                relatorioButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter is turned into a simulated Tab so that it moves focus to the next control.
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        private void bancoCaixaListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unless every account is selected, each item reported as added is added to
            // SelectedItems again.
            if (bancoCaixaListBox.SelectedItems.Count == bancoCaixaListBox.Items.Count) return;

            foreach (var contaBanco in e.AddedItems)
                bancoCaixaListBox.SelectedItems.Add(contaBanco);
        }

        private void bancoCaixaListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }

            // Ctrl+T selects every account, like the select-all button.
            if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                TodasSituacoesButton_OnClick(null, null);
            }
        }

        private void TodasSituacoesButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Clears first, then adds each item in list order.
            bancoCaixaListBox.SelectedItems.Clear();
            foreach (var item in bancoCaixaListBox.Items)
                bancoCaixaListBox.SelectedItems.Add(item);
        }
    }

    /// <summary>
    /// One statement row as given to the report. The field defaults leave placeholder rows with
    /// code 0 and zero credit and debit.
    /// </summary>
    public class extratoBancoCaixaItem
    {
        public int codiLancamento = 0;
        public Int16 codigoBancoCaixa = 0;
        public string nomeBancoCaixa = "";
        public string tipoConta = "";
        public DateTime dataMovimento = DateTime.MinValue;
        public string historicoLancamento = "";
        public string numeDocumento = "";
        public decimal valorCredito = 0;
        public decimal valorDebito = 0;
        public decimal valorSaldoInicial = 0;
        public decimal valorSaldoFinal = 0;
    }

    public class DadosControleBancoCaixa
    {
        public string TituloCBC { get; set; }
        public string NomeBancoCaixa { get; set; }
        public string Relacionamento { get; set; }
        public string NomeFuncionarioDeb { get; set; }
        public string NumeroDocumento { get; set; }
        public string DebitoCredito { get; set; }
        public string OrigemLancto { get; set; }
        public DateTime DataLancamento { get; set; }
        public DateTime DataDebitoFuncionario { get; set; }
        public Decimal ValorOriginal { get; set; }
        public string Historico { get; set; }
        public string CentroDeCustoss { get; set; }
        public string ContaOperacional { get; set; }
        public string ContaContabil { get; set; }
        public Decimal ValorRateio { get; set; }
    }
}
