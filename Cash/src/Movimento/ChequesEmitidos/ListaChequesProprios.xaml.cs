/*
 * Lists issued cheques in the shared list frame and adds operations on them: settle, reverse a
 * settlement, cancel and delete. The constructor sets up columns, search keys, filter and footer
 * labels, and buttons on ListaBase. The composite filter window fills Filtro, which Colecao
 * applies to a fresh load from the single Contexto, ordered by due date. exibeFiltrosAtivos shows
 * the current filter values and the compensated and pending totals. RegraExclusaoChequeEmitido
 * registers checks that block deleting a payee, issuer or employee that a cheque still references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cash.Movimento.ContaCorrente;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Utilitarios;
using Cash.Movimento.ChequesEmitidos.Relatorios;

namespace Cash.Movimento.ChequesEmitidos
{
    /// <summary>
    /// Wraps a ListaBase and supplies its data, search predicate and cheque-specific handlers.
    /// </summary>
    public class ListaChequesProprios : UserControl, ILista
    {
        private const string Titulo = "Cheques Emitidos";
        /// <summary>
        /// Created in the constructor and shared by Colecao, the totals, the settlement window and
        /// the reversal loop.
        /// </summary>
        public CashEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Cash_Movimento_ChequesPropriosTL;
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// Each read queries the whole cheque table again.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            get
            {
                // ToList materialises the rows, so Filtro, a Func rather than an expression, runs
                // in memory over every row.
                var retorno = Contexto.cash_cheque_proprio.OrderBy(p => p.data_vencimento).ToList();
                return Filtro == null ? (retorno.ToList()) : retorno.Where(Filtro);
            }
        }

        /// <summary>
        /// Null means no filter. It is set from the composite search window when a selection
        /// succeeds.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }
        #region Construtor
        public ListaChequesProprios()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            // Column order and bindings set what the grid shows. The two dates with converters
            // handle nullable values instead of using a format string.
            var lista = new List<DataGridColumn>
                {
                    new ColunaTexto(" Emissão  ", new System.Windows.Data.Binding("data_emissao"){StringFormat = "{0:d}"}, 0.1,AlinhamentoColuna.CENTRO),
                    new ColunaTexto(" Número ", new System.Windows.Data.Binding("nume_cheque_proprio"), 0.1,AlinhamentoColuna.DIREITA),
                    new ColunaTexto("Favorecido", new System.Windows.Data.Binding("nome_favorecido"), 0.4,AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Vencimento", new System.Windows.Data.Binding("data_vencimento"){StringFormat = "{0:d}"},0.1,AlinhamentoColuna.CENTRO),
                    new ColunaTexto("Compensação", new System.Windows.Data.Binding("data_compensacao"){Converter = new ConversorDataNulo()},0.1,AlinhamentoColuna.CENTRO),
                    new ColunaTexto("Cancelado", new System.Windows.Data.Binding("stat_cancelado"){Converter= new ConversorLogicoSimVazio()},0.05,AlinhamentoColuna.ESQUERDA),
                    new ColunaTexto("Valor", new System.Windows.Data.Binding("valo_cheque_proprio"){StringFormat="{0:n}"}, 0.1,AlinhamentoColuna.DIREITA)
                };
            // Colecao is evaluated here while Filtro is still null, so ListaBase receives the full
            // ordered list at construction.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, lista);
            ListaBaseTela.TipoJanelaRelatorio = typeof(RelatorioWindowAsync); ListaBaseTela.TipoTelaDetalhe = typeof(DetalheChequesEmitidos);
            ListaBaseTela.JanelaPesquisaComposta = new SelecaoFiltroChequesEmitidos();
            // Filtro is copied before the refresh and before exibeFiltrosAtivos, whose totals read
            // Colecao and so depend on the new filter.
            ListaBaseTela.AbrePrimeiroJanelaPesquisaComposta = true; ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                this.Filtro = this.ListaBaseTela.JanelaPesquisaComposta.Filtro;
                this.ListaBaseTela.AtualizaLista(false);
                this.exibeFiltrosAtivos();
            }; ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            // Extended selection lets settle and reverse act on several cheques at once, while
            // delete and cancel reject more than one.
            ListaBaseTela.GridPesquisa.SelectionMode = DataGridSelectionMode.Extended;
            ListaBaseTela.AdicionaParametroPesquisa("Vencimento", "data_vencimento", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Nº do Cheque", "nume_cheque_proprio");
            ListaBaseTela.AdicionaParametroPesquisa("Emitente", "nome_favorecido");
            // The six filter labels are addressed by index later: 0, 2 and 4 are black captions,
            // and 1, 3 and 5 receive the account, issue range and due range. Reordering these
            // calls breaks exibeFiltrosAtivos.
            ListaBaseTela.AdicionaNovoTituloFiltro("Conta:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Emissão:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Vencimento:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            // Footer labels 0 and 1 receive the compensated and pending totals.
            ListaBaseTela.AdicionaNovoTituloRodape("", Brushes.DarkKhaki, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloRodape("", Brushes.DarkKhaki, Brushes.Black);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Baixar", "Ctrl B", new RoutedEventHandler(BaixarButton_Click), ListaBase.AlinhamentoBotao.ESQUERDA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Estornar Baixa", "Ctrl E", new RoutedEventHandler(EstornarBaixaButtonOnClick), ListaBase.AlinhamentoBotao.ESQUERDA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Cancelar Cheque", "Ctrl K", new RoutedEventHandler(cancelarButton_OnClick), ListaBase.AlinhamentoBotao.ESQUERDA);
            AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        } 
        #endregion

        /// <summary>
        /// Reads the static current filter values from SelecaoFiltroChequesEmitidos, not from
        /// Filtro itself.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            var firstOrDefault = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroChequesEmitidos.ContaBancariaAtual);
            // The account label is left unchanged when no account matches the selected code.
            if (firstOrDefault != null)
                ListaBaseTela.ObterTituloFiltro(1).Content = firstOrDefault.nume_codigo_reduzido + "-" + firstOrDefault.nome_banco_caixa;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroChequesEmitidos.EmissaoInicialAtual.ToShortDateString();
            // A single date is shown when start equals end; otherwise both are shown joined by " a
            // ", for example "01/03/2024 a 31/03/2024".
            ListaBaseTela.ObterTituloFiltro(3).Content += (SelecaoFiltroChequesEmitidos.EmissaoInicialAtual == SelecaoFiltroChequesEmitidos.EmissaoFinalAtual ? "" : " a " + SelecaoFiltroChequesEmitidos.EmissaoFinalAtual.ToShortDateString());

            ListaBaseTela.ObterTituloFiltro(5).Content = SelecaoFiltroChequesEmitidos.VencimentoInicialAtual.ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(5).Content += (SelecaoFiltroChequesEmitidos.VencimentoInicialAtual == SelecaoFiltroChequesEmitidos.VencimentoFinalAtual ? "" : " a " + SelecaoFiltroChequesEmitidos.VencimentoFinalAtual.ToShortDateString());

            // A year-1 date is treated like null, so it counts as pending. Example: cheques of 100
            // (compensated), 50 (null date) and 30 (year-1 date) give 100 compensated and 80
            // pending. Each Colecao read queries again, so the two sums come from separate loads.
            var totalCompensado = Colecao.Cast<cash_cheque_proprio>().Where(p => (p.data_compensacao != null && p.data_compensacao.Value.Year > 1)).Sum(q => q.valo_cheque_proprio.Value);
            var totalACompensar = Colecao.Cast<cash_cheque_proprio>().Where(p => (p.data_compensacao == null || p.data_compensacao.Value.Year == 1)).Sum(q => q.valo_cheque_proprio.Value);
            // The :c format uses the current culture's currency.
            ListaBaseTela.ObterTituloRodape(0).Content = "Compensados: " + $"{totalCompensado:c}";
            ListaBaseTela.ObterTituloRodape(1).Content = "a Compensar: " + $"{totalACompensar:c}";
        }
        #region controles_da_tela
        /// <summary>
        /// Validates the whole selection before opening the settlement window. Nothing selected,
        /// any already compensated cheque or any cancelled cheque stops the operation.
        /// </summary>
        private void BaixarButton_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            var listaTransacoesSelecionadas = ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_proprio>().ToList();
            if (listaTransacoesSelecionadas.Any(p => p.data_compensacao != null && p.data_compensacao.Value.Year > 1))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Um dos cheques selecionados já foi baixado. Por favor, refaça a seleção. ", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            // A null cancelled flag counts as not cancelled.
            if (listaTransacoesSelecionadas.Any(p => p.stat_cancelado != null && p.stat_cancelado.Value))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", entre os cheques selecionados existe ao menos um cheque cancelado.", CorFundo.VERMELHO);
                return;
            }

            // The window gets the same context, so its changes apply to the entities shown here.
            var janela = new SelecaoChequesBaixar(listaTransacoesSelecionadas, Contexto);
            janela.SelecaoSucesso += (c, e) =>
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Blz.Cheques baixados com sucesso.", CorFundo.VERDE);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            };
            // Setting Owner ties the modal dialog to the window that hosts this control.
            janela.Owner = Window.GetWindow(this);
            janela.ShowDialog();
        }

        /// <summary>
        /// Rejects the whole selection if any cheque came from a transfer, then asks for
        /// confirmation. After that it reverses every selected cheque and saves once at the end, so
        /// all the changes are committed together.
        /// </summary>
        private void EstornarBaixaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            var listaTransacoesSelecionadas = ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_proprio>().ToList();
            if (listaTransacoesSelecionadas.Any(p => p.cash_conta_corrente_transferencia.Any()))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", entre os cheques selecionados existe ao menos um cheque originado de Transferência Financeira.", CorFundo.VERMELHO);
                return;
            }
            var resultado = MensagemAlerta.Pergunta("Deseja estornar as baixas do(s) " + listaTransacoesSelecionadas.Count + " cheque(s) selecionado(s)?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO);
            // Only NAO cancels; any other answer proceeds.
            if (resultado == BotaoSelecao.NAO) return;
            foreach (var cheque in listaTransacoesSelecionadas)
            {
                //Atualiza a data de compensação do cheque e cria estorno da conta corrente que baixou o cheque
                Contexto.cash_cheque_proprio.First(p => p.codi_cheque_proprio == cheque.codi_cheque_proprio).data_compensacao = null;
                // The compensation date has already been cleared by this point, so a cheque
                // without a linked entry, or with one already reversed, still loses its date.
                var ccBaixaCheque = cheque.cash_conta_corrente.FirstOrDefault();
                if (ccBaixaCheque == null) continue;
                // A value of 0 means the entry has no reversal yet; a non-zero value skips it so
                // no second reversal is generated.
                if (ccBaixaCheque.codi_conta_corrente_estorno != 0) continue; //Se já houver estorno, não estornar novamente
                GerenciadorContaCorrente.GeraEstorno(ccBaixaCheque);
            }
            Contexto.SaveChanges();
            MessageBox.Show("Baixa(s) de cheque(s) estornada(s) com sucesso.");
        }

        /// <summary>
        /// Checks run in a fixed order. First come the registered exclusion rules on the focused
        /// item, where any non-empty message blocks. Then come the multi-selection,
        /// nothing-selected, compensated and linked-payable checks. A cancelled cheque then needs a
        /// permission and a confirmation before it is deleted and saved.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var mensagem = GerenciadorExclusao.SolicitarExclusao(ListaBaseTela.GridPesquisa.SelectedItem);
                if (mensagem != "")
                {
                    MensagemAlerta.Exibe(mensagem, CorFundo.VERMELHO);
                }
                else if (ListaBaseTela.GridPesquisa.SelectedItems.Count > 1)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível selecionar mais de um cheque para efetuar exclusão.", CorFundo.VERMELHO);
                }
                else
                {
                    var cDeletar = (cash_cheque_proprio) ListaBaseTela.GridPesquisa.SelectedItem;
                    if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0 || cDeletar == null)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um cheque para efetuar sua exclusão.", CorFundo.VERMELHO);
                    }
                    else if (cDeletar.data_compensacao.EstaNullOuMinValue() == false)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este cheque está compensado. É necessário estornar a compensação antes de excluir o cheque.", CorFundo.LARANJA);
                    }
                    else if (cDeletar.cash_conta_pagar_pagamento.Any())
                    {
                        MensagemAlerta.Exibe(
                            "O cheque selecionado corresponde ao pagamento da conta a pagar Nº " +
                            ((cash_cheque_proprio)ListaBaseTela.ItemSelecionado).cash_conta_pagar_pagamento.First().codi_conta_pagar +
                            ". Para efetuar seu cancelamento, acesse a conta a pagar e remova o pagamento correspondente.", CorFundo.LARANJA);
                    }
                    else
                    {
                        if (cDeletar.stat_cancelado.EhVerdadeiro())
                        {
                            // The condition short-circuits: without the permission the method
                            // returns without asking, and with the permission a NAO answer also
                            // returns.
                            if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_ExcluirChequeCanceladoSN, TipoPermissao.Sim, Window.GetWindow(this), false, false)
                                || MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", esse cheque está cancelado. Deseja excluir assim mesmo ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                            {
                                return;
                            }
                        }
                        (ListaBaseTela.Contexto as CashEntidades).cash_cheque_proprio.DeleteObject((cash_cheque_proprio)ListaBaseTela.ItemSelecionado);
                        ListaBaseTela.Contexto.SaveChanges();
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Cheque excluído com sucesso.", CorFundo.AZUL);
                    }
                }
        }

        /// <summary>
        /// Cancelling only sets the flag and saves; the cheque row stays. The flag later blocks
        /// settlement and hides editing in the detail screen.
        /// </summary>
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // More than one selected cheque is rejected before SelectedItem is read.
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count > 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível selecionar mais de um cheque para efetuar cancelamentos.", CorFundo.VERMELHO);
                return;
            }
            var cCancelar = (cash_cheque_proprio)ListaBaseTela.GridPesquisa.SelectedItem;
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0 || cCancelar == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é necessário selecionar um cheque para efetuar seu cancelamento.", CorFundo.VERMELHO);
            }
            else if (cCancelar.data_compensacao.EstaNullOuMinValue() == false)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este cheque está compensado. É necessário estornar a compensação antes de cancelar o cheque.", CorFundo.LARANJA);
            }
            else if (cCancelar.cash_conta_pagar_pagamento.Any())
            {
                MensagemAlerta.Exibe(
                    "O lançamento selecionado corresponde ao pagamento da conta a pagar Nº " +
                    ((cash_cheque_proprio)ListaBaseTela.ItemSelecionado).cash_conta_pagar_pagamento.First().codi_conta_pagar +
                    ". Para efetuar seu cancelamento, acesse a conta a pagar e remova o pagamento correspondente.", CorFundo.LARANJA);
            }
            else if (cCancelar.stat_cancelado.EhVerdadeiro())
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este cheque JÁ está CANCELADO.", CorFundo.LARANJA);
            }
            else if (GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_CancelarChequeEmitidoSN, TipoPermissao.Sim, Window.GetWindow(this), false, false))
            {
                cCancelar.stat_cancelado = true;
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Cheque cancelado com sucesso.", CorFundo.VERDE);
            }
        }
        #endregion

        /// <summary>
        /// Free-text search matches the accent-stripped text against payee name, relationship name,
        /// cheque number and value joined with "_". Example: "JOAO_ACME_123_50,00". The payee and
        /// relationship names are upper-cased and stripped of accents.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            // An empty search matches every cheque.
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            var pesq = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            var cheque = o as cash_cheque_proprio; var nomeRelacionamento = TrataString.RemoveAcentos((cheque.nome_favorecido ?? "").ToUpper()) + "_" + (cheque.geral_relacionamento == null ? "" : TrataString.RemoveAcentos(cheque.geral_relacionamento.nome_razao_social).ToUpper()) + "_" + cheque.nume_cheque_proprio.ToString();
            // The value is appended with its default ToString, so a null value adds nothing after
            // the underscore.
            nomeRelacionamento += "_" + cheque.valo_cheque_proprio;
            return nomeRelacionamento.Contains(pesq);
        }
    }

    /// <summary>
    /// Each construction adds three rules to the shared GerenciadorExclusao.RegrasExclusao list.
    /// </summary>
    public class RegraExclusaoChequeEmitido : RegraExclusaoCreator
    {
        public RegraExclusaoChequeEmitido()
        {
            // Each rule returns an empty string when the item is of another type or unreferenced.
            // Otherwise it returns one line per referencing cheque. A non-empty result blocks the
            // deletion, as ListaBaseExcluiSelecionado shows.
            GerenciadorExclusao.RegrasExclusao.Add(
                itemAVerificar =>
                {
                    if (!(itemAVerificar is geral_relacionamento)) return "";
                    short codigoCadastroExcluir = (itemAVerificar as geral_relacionamento).codi_relacionamento;
                    //Verifica se o codigo está sendo usado em outra tabela (neste caso codi_relacionamento é Favorecido do cheque emitido)
                    var msg = "";
                    // Each rule run opens a new context, so it reads the database state rather
                    // than Contexto's pending changes.
                    var ctx = new CashEntidades(Titanium.Login.ConexaoStringCash);
                    foreach (var variavel in ctx.cash_cheque_proprio.Where(p => p.codi_relacionamento == codigoCadastroExcluir))
                    {
                        msg += "Relacionamento é o Favorecido do CHEQUE EMITIDO nº " + variavel.nume_cheque_proprio + "\n";
                    }
                    return msg;
                });
            GerenciadorExclusao.RegrasExclusao.Add(
                itemAVerificar =>
                {
                    if (!(itemAVerificar is cash_cheque_proprio_emitente)) return "";
                    short codigoCadastroExcluir = (itemAVerificar as cash_cheque_proprio_emitente).codi_cheque_proprio_emitente;
                    //Verifica se o codigo está sendo usado em outra tabela (neste caso codi_cheque_proprio_emitente é o Emitente do cheque emitido)
                    var msg = "";
                    var ctx = new CashEntidades(Titanium.Login.ConexaoStringCash);
                    // Example: an issuer used by cheques 10 and 11 yields two lines, each ending
                    // in "\n".
                    foreach (var variavel in ctx.cash_cheque_proprio.Where(p => p.codi_cheque_proprio_emitente == codigoCadastroExcluir))
                    {
                        msg += "Emitente usado no CHEQUE EMITIDO nº " + variavel.nume_cheque_proprio + "\n";
                    }
                    return msg;
                });
            GerenciadorExclusao.RegrasExclusao.Add(
                itemAVerificar =>
                {
                    if (!(itemAVerificar is geral_funcionario)) return "";
                    short codigoCadastroExcluir = (itemAVerificar as geral_funcionario).codi_funcionario;
                    //Verifica se o codigo está sendo usado em outra tabela (neste caso codi_funcionario é Favorecido do cheque emitido)
                    var msg = "";
                    var ctx = new CashEntidades(Titanium.Login.ConexaoStringCash);
                    // Employees are matched on codi_funcionario, separately from relationship
                    // payees.
                    foreach (var variavel in ctx.cash_cheque_proprio.Where(p => p.codi_funcionario == codigoCadastroExcluir))
                    {
                        msg += "Funcionário é o Favorecido do CHEQUE EMITIDO nº " + variavel.nume_cheque_proprio + "\n";
                    }
                    return msg;
                });
        }
    }
}
