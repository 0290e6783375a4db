/*
 * Lists the 13th-salary payroll entries (cash_folha_decimo_terceiro) in a grid hosted by ListaBase
 * and lets the user create the first and second installments for active employees. The composite
 * search window drives everything: on success it sets Filtro, retitles the screen, toggles the
 * installment buttons, the employee column and the footer balance panel, then refreshes. Colecao
 * re-queries the entity context on every read, so the grid and footer totals both reflect Filtro
 * and the company rule. The launch buttons and deletion write through the same CashEntidades
 * context, save once, then refresh the list. The static selection values in
 * SelecaoFiltroDecimoTerceiro (employee code, installment, initial period) are read by every
 * handler, so they must be set by the search window before any button is used.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.FolhaPagamento.FolhaMensal;
using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;
using Cash.Utilitarios;
using Titanium;
using static Titanium.Login;

using Titanium.Utilitarios;
using Titanium.Controles;



namespace Cash.FolhaPagamento.DecimoTerceiro
{
    public class ListaDecimoTerceiro : UserControl, ILista
    {

        /// <summary>
        /// Contexto que será criado nessa tela para acesso aos dados
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// Retorna a permissão de acesso que será criada na base de dados
        /// </summary>
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_FolhaTL; }
        }

        /// <summary>
        /// Controle quie exibe no WPF toda a especificação feita aquil, aonde será mostrado
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }
        

        /// <summary>
        /// Define a coleção que será mostrada no grid, aplicando filtrso se necessário
        /// </summary>
        public IEnumerable<Object> Colecao
        {
            get
            {
                // Runs a fresh database query on each read and materializes it with ToList. When
                // separaPorEmpresa is false, entries of every company are listed. Ordering is
                // employee name, launch date, then type descending, so on the same date a "P"
                // entry comes before a "D" entry, then by entry code.
                var retorno = Contexto.cash_folha_decimo_terceiro.Where(p=> separaPorEmpresa == false || p.codi_empresa == EmpresaRegistrada.codi_empresa)
                                                .OrderBy(p => p.geral_funcionario.nome_funcionario ).ThenBy(p => p.data_lancamento).ThenByDescending(p=> p.tipo_provento_desconto).ThenBy(p=> p.codi_decimo_terceiro).ToList();

                // With no Filtro a copy of the list is returned. Otherwise a deferred Where is
                // returned, so Filtro runs again each time the result is enumerated.
                return Filtro == null ? retorno.ToList() : retorno.Where(Filtro);
            }
        }
          
        /// <summary>
        /// Filtro adicional que será aplicado na função IEnumerable.Where do colection, para filtrar os registros conforme escolha do usuário
        /// </summary>
        public Func<Object, Boolean> Filtro { get; set; }

        private string Titulo = "13o. Salário";
        /// <summary>
        /// True unless the parameter is exactly "S", so any other value or an empty value restricts
        /// the grid to the registered company. As a field initializer it is set before the
        /// constructor body reads Colecao.
        /// </summary>
        private readonly bool separaPorEmpresa = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S"; 

        /// <summary>
        /// Método que monta a tela inicial, passando todos os parâmetros necessários
        /// </summary>
        public ListaDecimoTerceiro()
        {
            // This context is handed to ListaBase and is also used directly by the launch handlers
            // and the employee-name lookup.
            Contexto = new CashEntidades(ConexaoStringCash);

            // Column order matters: index 2 (Funcionário) is hidden by position in the search
            // handler, so inserting a column before it would hide the wrong one. The balance
            // column binds the whole entry (".") and lets its converter compute the value.
            var Colunas = new List<DataGridColumn>
                              {
                                  new ColunaTexto("Código", new Binding("codi_folha_pagamento"), alinhamento: AlinhamentoColuna.DIREITA),
                                  new ColunaTexto("Lançamento", new Binding("data_lancamento") {StringFormat = "{0:d}"}),
                                  new ColunaTexto("Funcionário", new Binding("geral_funcionario.nome_funcionario"), 2),
                                  new ColunaTexto("  Admissão", new Binding("geral_funcionario.data_admissao") { StringFormat = "{0:d}" }),
                                  new ColunaTexto("Evento", new Binding("cash_evento_folha_pagamento.nome_evento"), 2),
                                  new ColunaTexto("Documento", new Binding("nume_documento") {StringFormat = "{0:n}"}, 0.7d),
                                  new ColunaTexto("Data Docum.", new Binding("data_documento") {StringFormat = "{0:d}"}, 0d),
                                  new ColunaTexto("Histórico", new Binding("hist_lancamento"), 2),
                                  new ColunaComposta("Valor", "valo_lancamento", 0.6, AlinhamentoColuna.DIREITA)
                                        {
                                            BindingTexto = new Binding("valo_lancamento") {StringFormat = "{0:n}"},
                                            ValorAlinhamentoTexto = TextAlignment.Right,
                                            BindingFrente = new Binding("cash_evento_folha_pagamento.tipo_provento_desconto")
                                                                {Converter = new MovimentosFuncionariosBackgroundConverter()}
                                        },
                                  new ColunaTexto("S a l d o", new Binding(".") {Converter = new ConversorSaldoDecimoTerceiroFuncionario(), StringFormat = "{0:n2}"}, 0.6, AlinhamentoColuna.DIREITA)

                              };

             ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas)
                                {
                                    TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindowAsync),
                                    TipoTelaDetalhe = typeof(DetalheFolhaPagamento),
                                    JanelaPesquisaComposta = new SelecaoFiltroDecimoTerceiro(),
                                    AbrePrimeiroJanelaPesquisaComposta = true,
                                };

            //EXIBE OU NÃO FUNCIONÁRIO FILTRO
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                // Filtro must be assigned first, because Colecao applies it on every read,
                // including the footer totals computed two lines below.
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                exibeFiltrosAtivos();
                // The footer balance is only meaningful for a single employee, so it is shown only
                // when an employee code greater than zero was chosen.
                exibeRodapeSaldos(SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual > 0);
                // When one employee is selected, the name already appears in the filter title, so
                // the name column is collapsed; with code 0 (all) it is shown again.
                Colunas[2].Visibility = SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual > 0 ? Visibility.Collapsed : Visibility.Visible;

                ListaBaseTela.AtualizaLista(false);
            };

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            // The four filter titles are addressed by position: indices 1 and 3 are the value
            // labels filled by exibeFiltrosAtivos (employee name and year), so their order must
            // not change.
            ListaBaseTela.AdicionaNovoTituloFiltro("Funcionário:");
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Período:");
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            // Buttons are also addressed by position: 0 is the first installment and 1 is the
            // second, as toggled in exibeFiltrosAtivos.
            ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar 1ª Parcela", "Ctrl L", lancamento1aParcelaButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Lançar 2ª Parcela", "Ctrl F", lancamento2aParcelaButtonOnClick, ListaBase.AlinhamentoBotao.ESQUERDA);
            // exibeRodapeSaldos only finds this panel at Children[0]; if anything else occupies
            // that slot it returns without doing anything. The panel starts collapsed, so the grid
            // keeps its full height.
            ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoContaStackPanel() { Visibility = Visibility.Collapsed});
            // Recomputes the footer after every refresh; passing true still hides it when no
            // single employee is selected.
            ListaBaseTela.ListaAtualizada += (sender, args) => exibeRodapeSaldos(true);
            AddChild(ListaBaseTela);
        }

        /// <summary>
        /// Syncs the header with the search selection: installment "1" shows only the
        /// first-installment button, and any other value shows only the second. For example,
        /// ParcelaAtual "2" gives the title "13º Salário - 2ª PARCELA".
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            if (SelecaoFiltroDecimoTerceiro.ParcelaAtual == "1")
            {
                ListaBaseTela.ObterBotaoOperacao(0).Visibility = Visibility.Visible;
                ListaBaseTela.ObterBotaoOperacao(1).Visibility = Visibility.Collapsed;
            }
            else
            {
                ListaBaseTela.ObterBotaoOperacao(0).Visibility = Visibility.Collapsed;
                ListaBaseTela.ObterBotaoOperacao(1).Visibility = Visibility.Visible;
            }

            ListaBaseTela.Titulo = "13º Salário - " + SelecaoFiltroDecimoTerceiro.ParcelaAtual + "ª PARCELA";

            //NOME FUNCIONÁRIO
            string nome = "TODOS";
            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual != 0)
            {
                if (Contexto.geral_funcionario.Any(p => p.codi_funcionario == SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual))
                    nome = SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual + "-" + Contexto.geral_funcionario.ToList().First(p => p.codi_funcionario == SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual).nome_funcionario;
                else
                    nome = "NÃO CADASTRADO.";
            }
            
            //PERIODO
            int ano = SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year;

            ListaBaseTela.ObterTituloFiltro(1).Content = nome;
            // Only the year of the initial period is shown, because the launch handlers also work
            // per calendar year.
            ListaBaseTela.ObterTituloFiltro(3).Content = ano;
        }

        /// <summary>
        /// Creates or updates one first-installment entry per active employee for the selected
        /// year. A confirmation is asked only when all employees are targeted (code 0); answering
        /// NAO cancels before anything is written.
        /// </summary>
        private void lancamento1aParcelaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0 && MensagemAlerta.Pergunta($"{UsuarioRegistrado.nome_usuario}, posso lançar a 1ª PARCELA para TODOS OS FUNCIONÁRIIOS ATIVOS ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

            // The entry date is fixed at November 30 of the initial period's year; for 2024 it
            // gives 30/11/2024.
            var ultimoDiaPeriodoAtual = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 11, 30);

            // The event is found by its number (12), while entries store its codi_evento key.
            var evento = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 12); //EVENTO 12 FIXO

            if (evento == null)
            {
                MensagemAlerta.Exibe("Evento Nº 12 -> 13º Salário 1ª Parcela (Interno do Sistema) não localizado.", CorFundo.BORDO);
                return;
            }

            //LOCALIZA FUNCIONARIOS
            var funcionarios = Contexto.geral_funcionario.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.stat_funcionario != "D" && (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual)).ToList();

            // Employees come from the registered company only, even when separaPorEmpresa is
            // false, and exclude status "D". The list is either all of them or just the selected
            // code.
            foreach (var itemFuncionario in funcionarios)
            {

                // An existing entry is matched by event, employee and launch year, so running the
                // button twice in the same year updates the entry instead of adding a second one.
                var Lancamento = Contexto.cash_folha_decimo_terceiro.FirstOrDefault(p => p.codi_evento == evento.codi_evento && p.codi_funcionario == itemFuncionario.codi_funcionario && p.data_lancamento.Value.Year == ultimoDiaPeriodoAtual.Year);

                var valor = CalculoDecimoTerceiro.Calcula1aParcela(itemFuncionario, ultimoDiaPeriodoAtual);
                var historicoLancamento = "1ª PARCELA DO 13º SALÁRIO - ANO " + ultimoDiaPeriodoAtual.Year.ToString();
                
                //CASO NÃO EXISTA A PREVISÃO DE PROVIENTO CRIA ELE
                if (Lancamento == null)
                {
                    // New entries take the year as document number, use the same date for document
                    // and launch, and record the installment currently selected in the search
                    // window.
                    Lancamento = new cash_folha_decimo_terceiro
                    {
                        codi_empresa = itemFuncionario.codi_empresa,
                        codi_evento = evento.codi_evento,
                        codi_funcionario = itemFuncionario.codi_funcionario,
                        nume_documento = ultimoDiaPeriodoAtual.Year.ToString(),
                        data_documento = ultimoDiaPeriodoAtual,
                        data_lancamento = ultimoDiaPeriodoAtual,
                        hist_lancamento = historicoLancamento,
                        tipo_provento_desconto = evento.tipo_provento_desconto,
                        valo_lancamento = valor,
                        parc_decimo_terceiro = SelecaoFiltroDecimoTerceiro.ParcelaAtual,
                    };
                    Contexto.cash_folha_decimo_terceiro.AddObject(Lancamento);
                }
                else
                {
                    // Only the dates, history, type and value are overwritten; company, document
                    // number and installment keep their stored values.
                    Lancamento.data_documento = Lancamento.data_lancamento = ultimoDiaPeriodoAtual;
                    Lancamento.hist_lancamento = historicoLancamento;
                    Lancamento.tipo_provento_desconto = evento.tipo_provento_desconto;
                    Lancamento.valo_lancamento = valor;
                }
            }

            // One SaveChanges covers every employee in the loop. The refresh afterwards makes the
            // grid re-read Colecao and show the new values.
            Contexto.SaveChanges();
            ListaBaseTela.AtualizaLista(false);
            MensagemAlerta.Exibe($"Pronto {UsuarioRegistrado.nome_usuario}, a 1ª Parcela do 13º foi lançada.", CorFundo.VERDECLARO);

        }

        /// <summary>
        /// Second installment: writes a full 13th-salary entry (event 13) and a deduction entry
        /// (event 14) per employee, dated December 20 of the selected year. Events 13 and 14 are
        /// required; event 12 is optional and only feeds the deduction amount.
        /// </summary>
        private void lancamento2aParcelaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0 && MensagemAlerta.Pergunta($"{UsuarioRegistrado.nome_usuario}, posso lançar a 2ª PARCELA para TODOS OS FUNCIONÁRIIOS ATIVOS ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;

            var ultimoDiaPeriodoAtual = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 12, 20);

            //EVENTO 12 FIXO
            var evento12 = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 12);
            //EVENTO 13 FIXO
            var evento13 = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 13);
            
            if (evento13 == null)
            {
                MensagemAlerta.Exibe("Evento Nº 13 -> 13º Salário Integral (Interno do Sistema) não localizado.", CorFundo.BORDO);
                return;
            }

            //EVENTO 14 DESCONTO 1ª PARCELA FIXO
            var evento14 = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 14);

            if (evento14 == null)
            {
                MensagemAlerta.Exibe("Evento Nº 14 -> 13º Salário - Desconto da 1ª Parcela (Interno do Sistema) não localizado.", CorFundo.BORDO);
                return;
            }

            //LOCALIZA FUNCIONARIOS
            var funcionarios = Contexto.geral_funcionario.Where(p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.stat_funcionario != "D" && (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0 || p.codi_funcionario == SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual)).ToList();

            foreach (var itemFuncionario in funcionarios)
            {

                // Same year-based matching as the first installment, so re-running recalculates
                // the integral value in place.
                var lancamento13Integral = Contexto.cash_folha_decimo_terceiro.FirstOrDefault(p => p.codi_evento == evento13.codi_evento && p.codi_funcionario == itemFuncionario.codi_funcionario && p.data_lancamento.Value.Year == ultimoDiaPeriodoAtual.Year);

                var valor = CalculoDecimoTerceiro.Calcula13Integral(itemFuncionario, ultimoDiaPeriodoAtual);
                var historicoLancamento = "13º SALÁRIO INTEGRAL - ANO " + ultimoDiaPeriodoAtual.Year.ToString();
                
                //CASO NÃO EXISTA A PREVISÃO DE PROVIENTO CRIA ELE
                if (lancamento13Integral == null)
                {
                    lancamento13Integral = new cash_folha_decimo_terceiro
                    {
                        codi_empresa = itemFuncionario.codi_empresa,
                        codi_evento = evento13.codi_evento,
                        codi_funcionario = itemFuncionario.codi_funcionario,
                        nume_documento = ultimoDiaPeriodoAtual.Year.ToString(),
                        data_documento = ultimoDiaPeriodoAtual,
                        data_lancamento = ultimoDiaPeriodoAtual,
                        hist_lancamento = historicoLancamento,
                        tipo_provento_desconto = evento13.tipo_provento_desconto,
                        valo_lancamento = valor,
                        parc_decimo_terceiro = SelecaoFiltroDecimoTerceiro.ParcelaAtual,
                    };
                    Contexto.cash_folha_decimo_terceiro.AddObject(lancamento13Integral);
                }
                else
                {
                    lancamento13Integral.data_documento = lancamento13Integral.data_lancamento = ultimoDiaPeriodoAtual;
                    lancamento13Integral.hist_lancamento = historicoLancamento;
                    lancamento13Integral.tipo_provento_desconto = evento13.tipo_provento_desconto;
                    lancamento13Integral.valo_lancamento = valor;
                }
            }

            // The deduction entries run in a second pass over the same employee list. Each
            // event-14 value copies the event-12 entry of that employee and year. For example, a
            // first installment of 1,500.00 yields a 1,500.00 deduction; with no event-12 entry or
            // no event 12, the value is 0.
            foreach (var itemFuncionario in funcionarios)
            {
                //LOCALIZA LANCAMENTO DA PRIMEIRA PARCELA 13do para deduzi-la da 2ª PARCELA
                decimal valorDesconto = 0;
                if (evento12 != null)
                {
                    var lancamento12 = Contexto.cash_folha_decimo_terceiro.FirstOrDefault(p => p.codi_evento == evento12.codi_evento && p.codi_funcionario == itemFuncionario.codi_funcionario && p.data_lancamento.Value.Year == ultimoDiaPeriodoAtual.Year);
                    if (lancamento12 != null)
                        valorDesconto = lancamento12.valo_lancamento.GetValueOrDefault();
                }


                var lancamento14 = Contexto.cash_folha_decimo_terceiro.FirstOrDefault(p => p.codi_evento == evento14.codi_evento && p.codi_funcionario == itemFuncionario.codi_funcionario && p.data_lancamento.Value.Year == ultimoDiaPeriodoAtual.Year);

                var historicoLancamento = "DESCONTO DA 1ª PARCELA DO 13º SALÁRIO - ANO " + ultimoDiaPeriodoAtual.Year.ToString();
                
                //CASO NÃO EXISTA A PREVISÃO DE PROVIENTO CRIA ELE
                if (lancamento14 == null)
                {
                    // Whether this entry reduces the balance depends on
                    // evento14.tipo_provento_desconto, which is copied from the event rather than
                    // fixed here.
                    lancamento14 = new cash_folha_decimo_terceiro
                    {
                        codi_empresa = itemFuncionario.codi_empresa,
                        codi_evento = evento14.codi_evento,
                        codi_funcionario = itemFuncionario.codi_funcionario,
                        nume_documento = ultimoDiaPeriodoAtual.Year.ToString(),
                        data_documento = ultimoDiaPeriodoAtual,
                        data_lancamento = ultimoDiaPeriodoAtual,
                        hist_lancamento = historicoLancamento,
                        tipo_provento_desconto = evento14.tipo_provento_desconto,
                        valo_lancamento = valorDesconto,
                        parc_decimo_terceiro = SelecaoFiltroDecimoTerceiro.ParcelaAtual,
                    };
                    Contexto.cash_folha_decimo_terceiro.AddObject(lancamento14);
                }
                else
                {
                    lancamento14.data_documento = lancamento14.data_lancamento = ultimoDiaPeriodoAtual;
                    lancamento14.hist_lancamento = historicoLancamento;
                    lancamento14.tipo_provento_desconto = evento14.tipo_provento_desconto;
                    lancamento14.valo_lancamento = valorDesconto;
                }
            }

            // Both passes are persisted by this single save.
            Contexto.SaveChanges();
            ListaBaseTela.AtualizaLista(false);
            MensagemAlerta.Exibe($"Pronto {UsuarioRegistrado.nome_usuario}, o 13º Integral foi lançado.", CorFundo.VERDECLARO);

        }

        /// <summary>
        /// Shows or hides the footer balance for the selected employee. The grid shrinks by 60 only
        /// when the panel goes from collapsed to visible, and grows by 60 only on the opposite
        /// change, so repeated calls do not accumulate height changes.
        /// </summary>
        private void exibeRodapeSaldos(bool exibir)
        {
            if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 ||
                !(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoContaStackPanel)) return;

            var saldoRodape =
                ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;
            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0 || !exibir)
            {
                if (saldoRodape.Visibility == Visibility.Visible)
                    ListaBaseTela.GridPesquisa.Height += 60;
                saldoRodape.Visibility = Visibility.Collapsed;
            }
            else
            {
                // The balance period runs from January 1 of the selected year with no upper limit.
                saldoRodape.DataInicial = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 1, 1);
                saldoRodape.DataFinal = DateTime.MaxValue;
                saldoRodape.TotalDebitos = saldoRodape.TotalCreditos = saldoRodape.SaldoDisponivel = 0;

                // Each use of Colecao here runs its own query with the current Filtro: one for the
                // count and one for each sum.
                if (Colecao.Count() > 0)
                {
                    // Debits sum the "D" entries and credits sum the "P" entries; ?? 0 covers a
                    // null sum. For example, with a prior balance of 0, credits 3,000.00 and
                    // debits 1,500.00, the available balance is 0 - 1,500.00 + 3,000.00 =
                    // 1,500.00.
                    saldoRodape.TotalDebitos = Colecao.Where(p => ((cash_folha_decimo_terceiro)p).tipo_provento_desconto == "D").Sum(q => ((cash_folha_decimo_terceiro)q).valo_lancamento) ?? 0;
                    saldoRodape.TotalCreditos = Colecao.Where(p => ((cash_folha_decimo_terceiro)p).tipo_provento_desconto == "P").Sum(q => ((cash_folha_decimo_terceiro)q).valo_lancamento) ?? 0;
                    saldoRodape.SaldoDisponivel = saldoRodape.SaldoAnterior - saldoRodape.TotalDebitos + saldoRodape.TotalCreditos;
                }

                // The "," and "." in the pattern follow the current culture, so 1234.5 is shown as
                // "1.234,50" under pt-BR.
                saldoRodape.totalDebitoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoRodape.TotalDebitos);
                saldoRodape.totalCreditoFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoRodape.TotalCreditos);
                saldoRodape.saldoFinalFuncionario.Content = string.Format("{0:###,###,###,##0.00}", saldoRodape.SaldoDisponivel);

                // Reduces the grid height only on the collapsed-to-visible change, as described
                // above.
                if (saldoRodape.Visibility == Visibility.Collapsed)
                    ListaBaseTela.GridPesquisa.Height -= 60;

                saldoRodape.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Deletes the selected entry after confirmation. The save goes through
        /// ListaBaseTela.Contexto, and any exception is shown through ExcecaoValrazo instead of
        /// being rethrown.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var itemSelecionado = (cash_folha_decimo_terceiro)ListaBaseTela.ItemSelecionado;
            // No selection or a NAO answer ends here without touching the context.
            if (itemSelecionado == null || MensagemAlerta.Pergunta($"{UsuarioRegistrado.nome_usuario}, Posso mesmo EXCLUIR o lançamento selecionado ?", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
            try
            {
                var lancamentoSelecionado = (cash_folha_decimo_terceiro)ListaBaseTela.ItemSelecionado;
                Contexto.cash_folha_decimo_terceiro.DeleteObject(lancamentoSelecionado);
                // The footer is refreshed only when a single employee is selected, matching the
                // rule used by the search handler.
                exibeRodapeSaldos(SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual > 0);
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Ok. Lançamento Excluído do Banco de Dados.", CorFundo.VERDE, 0);
            }
            catch (Exception exc)
            {
                ExcecaoValrazo.mostrarMensagem("Não foi possível excluir o lançamento.", null, exc);
            }
        }

        /// <summary>
        /// Text-search predicate. An empty or blank search matches everything. Otherwise the
        /// accent-stripped text must appear in a string of the form "name_documentdate_launchdate",
        /// for example "JOAO SILVA_30/11/2024_30/11/2024". string.Contains is ordinal and
        /// case-sensitive, so "silva" does not match "SILVA".
        /// </summary>
        public Boolean AplicaPesquisa(Object o)
        {
            if (String.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa)) return true;
            var lancamento = (cash_folha_decimo_terceiro)o;

            var texto = ListaBaseTela.TextoPesquisa;
            texto = texto.RemoveAcentos();

            var informacao = lancamento.geral_funcionario.nome_funcionario.RemoveAcentos();


            informacao = informacao + "_" + lancamento.data_documento.Value.ToShortDateString();
            informacao = informacao + "_" + lancamento.data_lancamento.Value.ToShortDateString();

            return informacao.Contains(texto);
        }
    }
}
