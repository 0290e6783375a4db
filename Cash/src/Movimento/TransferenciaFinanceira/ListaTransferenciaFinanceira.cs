/*
 * Lists financial transfers for the logged-in company and reverses them on request. The
 * constructor wires a generic list frame with columns, a composite date filter, a print button,
 * search options and a reversal action in place of deletion. The Colecao getter feeds that frame
 * and computes a default date window while no filter has been chosen. A reversal clones the
 * selected transfer with origin and destination swapped and builds matching ledger or cash-diary
 * entries. It then saves once to obtain the new code and saves again after linking both transfers
 * and their entries. The active date range lives in static fields on the filter window, which both
 * the getter and the filter labels read.
 */
using Cash.Movimento.CaixaDiario;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.TransferenciaFinanceira
{
    public sealed class ListaTransferenciaFinanceira : UserControl, ILista
    {
        #region Atributos
        //Titulo na tela
        private const string Titulo = "Transferências Financeiras";

        /// <summary>
        /// One entity context per list instance. Loading, reversal, cleanup deletions and printing
        /// all go through it, so they share tracked objects and pending changes.
        /// </summary>
        public CashEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Cash_Movimento_ContaCorrenteTL;

        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Predicate produced by the composite filter window. While it is null, Colecao falls back
        /// to the computed default date range.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }
        #endregion
        #region Construtores
        public ListaTransferenciaFinanceira()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("codi_conta_corrente_transferencia"), 0.05, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Data", new Binding("data_movimento") { StringFormat = "{0:d}" }, 0.07, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Conta de Origem", new Binding("cash_banco_caixa_origem") { Converter = new Cash.Utilitarios.ConversorBancoCaixaNome() }, 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Conta de Destino", new Binding(".") { Converter = new Cash.Utilitarios.ConversorDestinoTransferencia() }, 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Histórico", new Binding("hist_movimento"), 0.25, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Valor", new Binding("valo_movimento") { StringFormat = "{0:n}" }, 0.07, AlinhamentoColuna.CENTRO)
            };

            // Passing Colecao here runs its getter with Filtro still null, which sets the default
            // date range that exibeFiltrosAtivos later displays.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheTransferenciaFinanceira);
            ListaBaseTela.JanelaPesquisaComposta = new SelecaoFiltroTransferencia();
            // Once a filter is chosen, its predicate is kept, the list is reloaded through
            // Colecao, and the labels are refreshed with the dates the window stored.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista();
                exibeFiltrosAtivos();
            };
            ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args == null)
                {
                    return;
                }

                var item = args.Row.DataContext as cash_conta_corrente_transferencia;

                // A transfer that has been reversed, or that is itself a reversal, has a link code
                // above zero and is drawn gray. All other rows are drawn black.
                args.Row.Foreground = item != null && (item.codi_conta_corrente_transferencia_estornado > 0 || item.codi_conta_corrente_transferencia_estorno > 0) ? Brushes.DarkGray : Brushes.Black;
            };

            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprime CTF-Controle", "CTRL T", CTFButton_Click);

            //Adiciona as opções de pesquisa
            ListaBaseTela.AdicionaParametroPesquisa("Nº Transferência");
            ListaBaseTela.AdicionaParametroPesquisa("Data da Transferência", "data_movimento", "A");

            ListaBaseTela.relatorioButton.Visibility = Visibility.Collapsed;

            // Four filter labels form two caption/value pairs. Indexes 1 and 3 hold the values
            // that exibeFiltrosAtivos writes.
            ListaBaseTela.AdicionaNovoTituloFiltro("Conta:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Emissão:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            //Estorno
            ListaBaseTela.ExcluiSelecionado += ListaBaseEstornaSelecionado;
            // The frame's delete command is repurposed as a reversal. The handler attached just
            // above runs instead of a deletion, and the button is relabelled to match.
            ListaBaseTela.excluirButton.Titulo = "Estornar";
            ListaBaseTela.relatorioButton.Visibility = Visibility.Collapsed;

            AddChild(ListaBaseTela);

            exibeFiltrosAtivos();

            // After the first load, any row in the grid with no tipo_origem is deleted. Each
            // deletion has its own SaveChanges, so deletions made before an exception stay
            // committed. Only rows inside the loaded date window are touched.
            var transferenciasSemTipoOrigem = ListaBaseTela.GridPesquisa.Items.Cast<cash_conta_corrente_transferencia>().Where(p => p.tipo_origem == null);

            foreach (var transferencia in transferenciasSemTipoOrigem)
            {
                Contexto.cash_conta_corrente_transferencia.DeleteObject(transferencia);
                Contexto.SaveChanges();
            }
        }
        #endregion

        /// <summary>
        /// The account label always reads TODAS. The date label shows a single date when start and
        /// end are equal, and "start a end" otherwise.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content = "TODAS";
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroTransferencia.DataInicialAtual.ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(3).Content += (SelecaoFiltroTransferencia.DataInicialAtual == SelecaoFiltroTransferencia.DataFinalAtual ? "" : " a " + SelecaoFiltroTransferencia.DataFinalAtual.ToShortDateString());
        }
        #region Funções

        /// <summary>
        /// Reverses the selected transfer. Guards run in order: nothing selected, already reversed,
        /// itself a reversal, destination type "H", and finally the user's confirmation. A failing
        /// guard shows a message and returns before any change. Any exception is caught and
        /// reported as an error message.
        /// </summary>
        private void ListaBaseEstornaSelecionado(object sender, EventArgs e)
        {
            try
            {
                var itemAtual = ((cash_conta_corrente_transferencia)ListaBaseTela.GridPesquisa.SelectedItem);

                if (itemAtual == null)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione a Transferência para Estornar.", CorFundo.AMARELO);
                    return;
                }

                // Another row whose estornado code equals this transfer's code is its reversal.
                // That row's code is shown in the warning.
                var transferenciaJaEstornada = Contexto.cash_conta_corrente_transferencia.FirstOrDefault(p => p.codi_conta_corrente_transferencia_estornado == itemAtual.codi_conta_corrente_transferencia);

                if (transferenciaJaEstornada != null)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Transferência selecionada JÁ FOI ESTORNADA. Código do estorno: {transferenciaJaEstornada.codi_conta_corrente_transferencia}.", CorFundo.VERMELHO);
                    return;
                }

                if (itemAtual.codi_conta_corrente_transferencia_estornado > 0)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, a Transferência selecionada JÁ É ESTORNO de outra Transferência e por sua vez não pode ser estornada.", CorFundo.VERMELHO);
                    return;
                }

                if (itemAtual.tipo_destino == "H" /*CHEQUE RECEBIDO*/)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, NÃO é possível estornar Transferência para CHEQUE RECEBIDO.\nfaça os lançamentos de ajuste MANUALMENTE.", CorFundo.LARANJA);
                    return;
                }

                if (MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario}, Confirma o ESTORNO da Transferência nº {itemAtual.codi_conta_corrente_transferencia}", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO, tempoEspera: 0) == BotaoSelecao.NAO)
                {
                    return;
                }

                // For example, transfer 42 with history "PAGTO" gives "ESTORNO TRANSF.42 PAGTO".
                // The text is then truncated to 150 characters before it is stored.
                var historicoEstorno = "ESTORNO TRANSF." + itemAtual.codi_conta_corrente_transferencia + " " + itemAtual.hist_movimento;

                // The clone's four entry links are cleared so that it does not point at the
                // original's ledger and cash-diary entries. New entries are attached further down
                // according to the swapped types.
                var transferenciaEstorno = GerenciadorObjetos.ClonarEntidade(Contexto, itemAtual, false);
                transferenciaEstorno.codi_caixa_diario_origem = null;
                transferenciaEstorno.codi_caixa_diario_destino = null;
                transferenciaEstorno.codi_conta_corrente_origem = null;
                transferenciaEstorno.codi_conta_corrente_destino = null;

                // Swapping the types and the bank/cash accounts makes the money flow back: the
                // original destination becomes the reversal's origin, and the original origin
                // becomes its destination.
                transferenciaEstorno.tipo_destino = itemAtual.tipo_origem;
                transferenciaEstorno.tipo_origem = itemAtual.tipo_destino;
                transferenciaEstorno.codi_banco_caixa_origem = itemAtual.codi_banco_caixa_destino;
                transferenciaEstorno.codi_banco_caixa_destino = itemAtual.codi_banco_caixa_origem;

                transferenciaEstorno.data_movimento = itemAtual.data_movimento;
                transferenciaEstorno.hist_movimento = TrataString.Trunca(historicoEstorno, 150);
                transferenciaEstorno.codi_cheque_proprio_origem = null;

                // Provisional number used in document texts. It is the last row loaded into memory
                // plus one, or 1 when the table is empty. This loads the whole table, and the real
                // code overwrites these texts after the first save.
                var inseridoPorUltimo = Contexto.cash_conta_corrente_transferencia.ToList().LastOrDefault();
                int codigoSequencia = inseridoPorUltimo != null ? inseridoPorUltimo.codi_conta_corrente_transferencia + 1 : 1;

                cash_conta_corrente contaCorrenteDestino = null, contaCorrenteOrigem = null;

                // Origin type "C" builds a ledger entry. It is a debit ("D") on the reversal's
                // origin account, with the destination account named as the favoured party.
                if (transferenciaEstorno.tipo_origem == "C")
                {
                    contaCorrenteOrigem = new cash_conta_corrente();
                    contaCorrenteOrigem.tipo_movimento = "D";
                    contaCorrenteOrigem.data_movimento = transferenciaEstorno.data_movimento;
                    contaCorrenteOrigem.codi_banco_caixa = transferenciaEstorno.codi_banco_caixa_origem;
                    contaCorrenteOrigem.tipo_origem_favorecido = "T";
                    contaCorrenteOrigem.tipo_conta_origem = "T";

                    var destino = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == transferenciaEstorno.codi_banco_caixa_destino);

                    var codigo = destino.nume_codigo_reduzido;

                    // For example, code "12" and name "CAIXA" give "DESTINO 12. CAIXA". A blank
                    // code drops the dot. PadRight followed by Substring makes the text exactly 45
                    // characters long, padding or cutting as needed.
                    contaCorrenteOrigem.nome_origem_favorecido = ("DESTINO " + codigo + (String.IsNullOrWhiteSpace(codigo) ? "" : ". ") + destino.nome_banco_caixa).PadRight(45).Substring(0, 45);

                    contaCorrenteOrigem.valo_movimento = transferenciaEstorno.valo_movimento;
                    // Value throws when the transfer has no company. The outer catch turns that
                    // into the error message.
                    contaCorrenteOrigem.codi_empresa = transferenciaEstorno.codi_empresa.Value;
                    contaCorrenteOrigem.hist_movimento = transferenciaEstorno.hist_movimento;
                    contaCorrenteOrigem.nume_documento = "TRANSF." + codigoSequencia;

                    transferenciaEstorno.cash_conta_corrente_origem = contaCorrenteOrigem;
                }
                else if (transferenciaEstorno.tipo_origem == "D")
                {
                    // Origin type "D" reverses the original's destination cash-diary entry through
                    // GerenciadorCaixaDiario. The entry whose back-link points at the original
                    // entry is then attached as the reversal's origin. If no such entry is found,
                    // no origin entry is linked.
                    GerenciadorCaixaDiario.GeraEstorno(Contexto, itemAtual.cash_caixa_diario_destino);

                    var caixaDiario = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario_estornado == itemAtual.cash_caixa_diario_destino.codi_caixa_diario);
                    if (caixaDiario != null)
                    {
                        transferenciaEstorno.cash_caixa_diario_origem = caixaDiario;
                        transferenciaEstorno.cash_caixa_diario_origem.nume_documento = "TRANSF." + codigoSequencia;
                    }
                }

                // Mirror of the origin block: type "C" creates a credit ("C") on the reversal's
                // destination account and names the origin account.
                if (transferenciaEstorno.tipo_destino == "C")
                {
                    contaCorrenteDestino = new cash_conta_corrente();
                    contaCorrenteDestino.tipo_movimento = "C";
                    contaCorrenteDestino.data_movimento = transferenciaEstorno.data_movimento;
                    contaCorrenteDestino.codi_banco_caixa = transferenciaEstorno.codi_banco_caixa_destino;
                    contaCorrenteDestino.tipo_origem_favorecido = "T";
                    contaCorrenteDestino.tipo_conta_origem = "T";

                    var origem = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == transferenciaEstorno.codi_banco_caixa_origem);

                    var codigo = origem.nume_codigo_reduzido;

                    contaCorrenteDestino.nome_origem_favorecido = ("ORIGEM " + codigo + (String.IsNullOrWhiteSpace(codigo) ? "" : ". ") + origem.nome_banco_caixa).PadRight(45).Substring(0, 45);

                    contaCorrenteDestino.valo_movimento = transferenciaEstorno.valo_movimento;
                    contaCorrenteDestino.codi_empresa = transferenciaEstorno.codi_empresa.Value;
                    contaCorrenteDestino.hist_movimento = transferenciaEstorno.hist_movimento;
                    contaCorrenteDestino.nume_documento = "TRANSF" + codigoSequencia;

                    transferenciaEstorno.cash_conta_corrente_destino = contaCorrenteDestino;
                }
                else if (transferenciaEstorno.tipo_destino == "D")
                {
                    // Mirror of the "D" origin case, reversing the original's origin cash-diary
                    // entry and attaching the result as the reversal's destination.
                    GerenciadorCaixaDiario.GeraEstorno(Contexto, itemAtual.cash_caixa_diario_origem);

                    var caixaDiario = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario_estornado == itemAtual.cash_caixa_diario_origem.codi_caixa_diario);
                    if (caixaDiario != null)
                    {
                        transferenciaEstorno.cash_caixa_diario_destino = caixaDiario;
                        transferenciaEstorno.cash_caixa_diario_destino.nume_documento = "TRANSF." + codigoSequencia;
                    }
                }

                // Back-link stored on the reversal. The already-reversed guard at the top searches
                // for exactly this value.
                transferenciaEstorno.codi_conta_corrente_transferencia_estornado = itemAtual.codi_conta_corrente_transferencia;

                Contexto.cash_conta_corrente_transferencia.AddObject(transferenciaEstorno);
                // The first save gives the reversal its database code. The forward link and the
                // final document numbers below depend on that code.
                Contexto.SaveChanges();

                // Forward link stored on the original. Together with the back-link, it makes both
                // rows draw gray in the grid.
                itemAtual.codi_conta_corrente_transferencia_estorno = transferenciaEstorno.codi_conta_corrente_transferencia;

                //Atualiza os documentos para ficarem com o código da transferência de estorno
                if (transferenciaEstorno.cash_conta_corrente_origem != null)
                {
                    transferenciaEstorno.cash_conta_corrente_origem.nume_documento = "TRANSF." + transferenciaEstorno.codi_conta_corrente_transferencia;
                }
                if (transferenciaEstorno.cash_conta_corrente_destino != null)
                {
                    transferenciaEstorno.cash_conta_corrente_destino.nume_documento = "TRANSF." + transferenciaEstorno.codi_conta_corrente_transferencia;
                }
                if (transferenciaEstorno.cash_caixa_diario_origem != null)
                {
                    transferenciaEstorno.cash_caixa_diario_origem.nume_documento = "TRANSF." + transferenciaEstorno.codi_conta_corrente_transferencia;
                }
                if (transferenciaEstorno.cash_caixa_diario_destino != null)
                {
                    transferenciaEstorno.cash_caixa_diario_destino.nume_documento = "TRANSF." + transferenciaEstorno.codi_conta_corrente_transferencia;
                }

                // Pairs the ledger entries crosswise. The original's origin entry is linked to the
                // reversal's destination credit, because the reversal runs in the opposite
                // direction.
                if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_conta_corrente_origem))
                {
                    itemAtual.cash_conta_corrente_origem.codi_conta_corrente_estorno = contaCorrenteDestino.codi_conta_corrente;
                    contaCorrenteDestino.codi_conta_corrente_estornado = itemAtual.cash_conta_corrente_origem.codi_conta_corrente;
                }

                // A cheque of the company's own used as the transfer's origin is marked cancelled,
                // and a reversal note is appended to its description.
                if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_cheque_proprio_origem))
                {
                    itemAtual.cash_cheque_proprio_origem.stat_cancelado = true;
                    itemAtual.cash_cheque_proprio_origem.desc_cheque_proprio += "*** CANCELADO P/ ESTORNO DA TRANSFERÊNCIA ***";
                }

                // The original's destination entry is paired with the reversal's origin debit,
                // completing the crosswise links.
                if (!GerenciadorObjetos.EstaNuloOuZero(itemAtual.codi_conta_corrente_destino))
                {
                    itemAtual.cash_conta_corrente_destino.codi_conta_corrente_estorno = contaCorrenteOrigem.codi_conta_corrente;
                    contaCorrenteOrigem.codi_conta_corrente_estornado = itemAtual.cash_conta_corrente_destino.codi_conta_corrente;
                }

                // Only the first linked payroll row is detached and deleted. Any further linked
                // rows are left in place.
                var impostos = itemAtual.cash_folha_pagamento.FirstOrDefault();
                if (impostos != null)
                {
                    itemAtual.cash_folha_pagamento.Remove(impostos);
                    Contexto.cash_folha_pagamento.DeleteObject(impostos);
                }

                // The second save commits the links, final document numbers, cheque cancellation
                // and payroll deletion. If it throws, the reversal row saved by the first save
                // remains in the database.
                Contexto.SaveChanges();
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, Transferência ESTORNADA com sucesso.", CorFundo.AZUL);
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o estorno.", null, ex);
            }
        }

        /// <summary>
        /// Prints the control document for the selected transfer, or shows a warning when nothing
        /// is selected.
        /// </summary>
        private void CTFButton_Click(object sender, RoutedEventArgs e)
        {
            var itemAtual = (cash_conta_corrente_transferencia)ListaBaseTela.GridPesquisa.SelectedItem;

            if (itemAtual == null)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, selecione a Transferência para imprimir.", CorFundo.AMARELO);
                return;
            }

            Transferencias.Relatorios.RelatorioWindowAsync.ImprimeCTF(Contexto, itemAtual);
        }

        /// <summary>
        /// Quick-search predicate. An empty box matches every row. Otherwise code, date and
        /// uppercased history are joined with underscores, accents are stripped, and the value is
        /// appended. The result must contain the accent-stripped typed text. For example, code 7
        /// with history "Pgto" yields "7_{date}_PGTO_{value}". The comparison is case-sensitive.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa))
            {
                return true;
            }

            string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var item = o as cash_conta_corrente_transferencia;
            string textoObjeto = TrataString.RemoveAcentos((item.codi_conta_corrente_transferencia + "_" + item.data_movimento + "_" + item.hist_movimento).ToUpper());
            textoObjeto = textoObjeto + "_" + item.valo_movimento;

            return textoObjeto.Contains(texto);
        }

        /// <summary>
        /// Row source for the list frame. With no filter, the default range is first set to the
        /// last five days through today. If none of the company's transfers falls on or after that
        /// start, the start moves to the latest date when there are more than 100 dates, else to
        /// the earliest. If any transfer is dated on or after today, the end moves to the latest
        /// date.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                if (Filtro == null)
                {
                    SelecaoFiltroTransferencia.DataInicialAtual = DateTime.Today.AddDays(-5);
                    SelecaoFiltroTransferencia.DataFinalAtual = DateTime.Today;

                    var datas = Contexto.cash_conta_corrente_transferencia.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                                        .Select(p => p.data_movimento)
                                        .ToList();

                    // Worked case: today is day 20, so the start is day 15. If the newest transfer
                    // is day 3 and there are 150 dates, the start becomes day 3 and the range is
                    // day 3 to day 20.
                    if (datas.Any() && !datas.Any(p => p.Value >= SelecaoFiltroTransferencia.DataInicialAtual))
                    {
                        SelecaoFiltroTransferencia.DataInicialAtual = datas.Count > 100 ? datas.Max(p => p.Value) : datas.Min(p => p.Value);
                    }
                    if (datas.Any(p => p.Value >= SelecaoFiltroTransferencia.DataFinalAtual))
                    {
                        SelecaoFiltroTransferencia.DataFinalAtual = datas.Max(p => p.Value);
                    }
                }

                // Without the permission to see other users' entries, only rows whose
                // usua_responsavel starts with the user's code padded to three digits are kept.
                // For example, user 7 matches values beginning "007".
                bool visualizaTodosLancamentos = GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_TransferenciaFinanceiraVisualizaLancamentosOutrosUsuariosSN, TipoPermissao.Sim);
                string codigoUsuarioStr = Login.UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0');

                var transferencias = Contexto.cash_conta_corrente_transferencia
                    .Where(p => (visualizaTodosLancamentos || p.usua_responsavel.StartsWith(codigoUsuarioStr)) &&
                                p.codi_empresa == Login.EmpresaRegistrada.codi_empresa &&
                                p.data_movimento >= SelecaoFiltroTransferencia.DataInicialAtual &&
                                p.data_movimento <= SelecaoFiltroTransferencia.DataFinalAtual)
                    .OrderByDescending(p => p.data_movimento)
                    .ThenByDescending(p => p.codi_conta_corrente_transferencia);
                
                // With no filter, the database query is run and materialized as a list. With a
                // filter, the company and date bounds still run in the database, while Filtro is
                // applied in memory and lazily as the result is enumerated.
                return Filtro == null ? transferencias.ToList() : transferencias.Where(Filtro);
            }
        }
        #endregion
    }
}
