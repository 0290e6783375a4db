/*
 * Shows received cheques in a WPF list screen built on ListaBase. The constructor defines the grid
 * columns and hands over Colecao, the detail, report and composite filter windows, the search
 * parameters, the filter-summary labels and the Baixar and Estornar Baixa buttons. When the
 * composite filter window succeeds, the control stores its predicate in Filtro, refreshes the list
 * and rewrites the labels from the static values held by SelecaoFiltroChequesRecebidos. Settling
 * goes through the SelecaoChequesBaixar dialog, while reversal and deletion are handled here
 * against the shared Contexto. A separate rule class blocks deleting a relationship that is still
 * the client of any received cheque.
 */
namespace Cash.Movimento.ChequesRecebidos
{
    using System;
    using System.Data.Objects;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Titanium;
    using Titanium.Controles;
    using Titanium.Utilitarios;
    using static Cash.Permissoes;
    using Cash.Movimento.ChequesRecebidos.Relatorios;
    using System.Collections.Generic;

// ReSharper disable once RedundantNameQualifier

    public sealed class ListaChequesRecebidos : UserControl, ILista
    {
        /// <summary>
        /// Passed to ListaBase as the screen title.
        /// </summary>
        private const string Titulo = "Cheques Recebidos";
        /// <summary>
        /// One entity context per control instance, created in the constructor. It serves Colecao,
        /// the label lookups, reversals and the filter window.
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// Permission value tied to this screen.
        /// </summary>
        public Enum PermissaoTela => Cash_Movimento_ChequesTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                // Each read queries every cheque again, ordered by due date and then by record
                // code, and loads them into memory so Filtro runs as an in-memory predicate.
                List<cash_cheque_recebido> origem = Contexto.cash_cheque_recebido.OrderBy(p => p.data_vencimento).ThenBy(p => p.codi_cheque).ToList();
                // With no filter the whole ordered list is returned. Otherwise the Filtro delegate
                // held at this moment is applied lazily as the result is enumerated.
                return Filtro != null ? origem.Where(Filtro) : origem;
            }
        }

        /// <summary>
        /// Predicate taken from the composite filter window after a successful selection. It stays
        /// null until then.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        public ListaChequesRecebidos()
        {
            // The context is opened on the cash connection string held by Titanium.Login.
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
            // The Vencimento background comes from a converter fed with both the due date and the
            // settlement date. BAIXA shows the settlement date through ConversorDataNulo.
            List<DataGridColumn> colunas = new List<DataGridColumn>
                                           {
                                               new ColunaTexto("NºLançto", new Binding("codi_cheque"), 0.06, AlinhamentoColuna.DIREITA),
                                               new ColunaTexto("Número", new Binding("nume_cheque"), 0.08, AlinhamentoColuna.DIREITA),
                                               new ColunaTexto("Emissão", new Binding("data_emissao") { StringFormat = "{0:d}" }, 0.08, AlinhamentoColuna.CENTRO),
                                               new ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), 0.13, AlinhamentoColuna.ESQUERDA),
                                               new ColunaTexto("Emitente", new Binding("nome_emitente"), 0.15, AlinhamentoColuna.ESQUERDA),
                                               new ColunaTexto("Histórico", new Binding("obse_cheque"), 0.13, AlinhamentoColuna.ESQUERDA),
                                               new ColunaComposta("Vencimento", " data_vencimento", 0.09, AlinhamentoColuna.CENTRO)
                                               {
                                                   BindingTexto = new Binding("data_vencimento") { StringFormat = "{0:d}" },
                                                   BindingFundo = new MultiBinding
                                                                  {
                                                                      Bindings =
                                                                      {
                                                                          new Binding("data_vencimento"),
                                                                          new Binding("data_baixa")
                                                                      },
                                                                      Converter = new Utilitarios.ChequesStatusBackgroundConverter()
                                                                  }
                                               },
                                               new ColunaTexto("BAIXA", new Binding("data_baixa"){Converter = new ConversorDataNulo()}, 0.08, AlinhamentoColuna.CENTRO),
                                               new ColunaTexto("Status", new Binding("cash_cheque_recebido_status.desc_cheque_status"), 0.08, AlinhamentoColuna.CENTRO),
                                               new ColunaTexto("Valor", new Binding("valo_cheque") { StringFormat = "{0:n2}" }, 0.08, AlinhamentoColuna.DIREITA)
                                           };

            // The same Contexto instance is handed to ListaBase, and the delete handler later
            // reads it back from ListaBaseTela.Contexto.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
                            {
                                TipoTelaDetalhe = typeof(DetalheChequesRecebidos),
                                TipoJanelaRelatorio = typeof(RelatorioWindowAsync),
                                JanelaPesquisaComposta = new SelecaoFiltroChequesRecebidos(Contexto),
                                AbrePrimeiroJanelaPesquisaComposta = true
                            };
            // This subscription must exist before the filter window can succeed, or Filtro and the
            // labels would never be updated.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                // The predicate is copied from the window so the next read of Colecao applies it.
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                // The labels are rebuilt after the refresh so they match the filter just applied.
                exibeFiltrosAtivos();
            };
            // Vencimento is added first, so selecting index 0 below makes it the default search
            // field.
            ListaBaseTela.AdicionaParametroPesquisa("Vencimento", "data_vencimento", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Nº Lançamento", "codi_cheque");
            ListaBaseTela.AdicionaParametroPesquisa("Nº do Cheque", "nume_cheque");
            ListaBaseTela.AdicionaParametroPesquisa("Emitente", "geral_relacionamento.nome_razao_social");
            ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex = 0;
            // The captions and value labels alternate. Counted from zero in the order added, the
            // empty value labels sit at positions 1, 3, 5, 7 and 9, which are the indices
            // exibeFiltrosAtivos writes to. Reordering these calls would shift that mapping.
            ListaBaseTela.AdicionaNovoTituloFiltro("SITUAÇÃO:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Vencimento:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Status:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Blue);
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Orange);
            ListaBaseTela.AdicionaNovoTituloFiltro("Baixa:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Brown);
            // Both operation buttons act on GridPesquisa.SelectedItems.
            ListaBaseTela.AdicionaNovoBotaoOperacao("Baixar", "Ctrl B", BaixaButtonOnClick, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.AdicionaNovoBotaoOperacao("Estornar Baixa", "Ctrl X", EstornarBaixaButtonOnClick, ListaBase.AlinhamentoBotao.DIREITA);
            // Extended selection lets several cheques be settled or reversed in one action.
            ListaBaseTela.GridPesquisa.SelectionMode = DataGridSelectionMode.Extended;
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
            // Fills the labels at startup from whatever static filter state already exists, before
            // the user picks any filter.
            exibeFiltrosAtivos();
        }

        private void exibeFiltrosAtivos()
        {
            // Every value shown here is read from static members of SelecaoFiltroChequesRecebidos,
            // not from Filtro itself.
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroChequesRecebidos.SituacaoAtual;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroChequesRecebidos.VencimentoInicialAtual.ToShortDateString();
            // When both due-date bounds are the same day only one date is shown; otherwise the
            // label reads "start a end".
            ListaBaseTela.ObterTituloFiltro(3).Content += (SelecaoFiltroChequesRecebidos.VencimentoInicialAtual == SelecaoFiltroChequesRecebidos.VencimentoFinalAtual ? "" : " a " + SelecaoFiltroChequesRecebidos.VencimentoFinalAtual.ToShortDateString());
            string statusCheque = "TODAS";
            // A status code of 0 means no status filter and shows TODAS. Any other code must exist
            // in the status table, because First throws when nothing matches.
            if (SelecaoFiltroChequesRecebidos.CodigoStatusAtual != 0) statusCheque = Contexto.cash_cheque_recebido_status.First(p => p.codi_cheque_status == SelecaoFiltroChequesRecebidos.CodigoStatusAtual).desc_cheque_status;
            ListaBaseTela.ObterTituloFiltro(5).Content = statusCheque;
            string cliente = "TODOS";
            if (SelecaoFiltroChequesRecebidos.CodigoRelacionamentoAtual != 0) cliente = Contexto.geral_relacionamento.First(p => p.codi_relacionamento == SelecaoFiltroChequesRecebidos.CodigoRelacionamentoAtual).nome_razao_social;
            ListaBaseTela.ObterTituloFiltro(7).Content = cliente;
            string baixaFiltro = "";
            // The settlement label stays empty unless at least one settlement bound is set to
            // something other than null or the minimum date.
            if (!GerenciadorObjetos.EstaNullOuMinValue(SelecaoFiltroChequesRecebidos.BaixaInicialAtual) || !GerenciadorObjetos.EstaNullOuMinValue(SelecaoFiltroChequesRecebidos.BaixaFinalAtual))
            {
                baixaFiltro = SelecaoFiltroChequesRecebidos.BaixaInicialAtual.ToShortDateString() + (SelecaoFiltroChequesRecebidos.BaixaInicialAtual == SelecaoFiltroChequesRecebidos.BaixaFinalAtual ? "" : " a " + SelecaoFiltroChequesRecebidos.BaixaFinalAtual.ToShortDateString());
                // The destination account is appended only for a positive code that is found. A
                // code with no matching row leaves just the dates.
                if (SelecaoFiltroChequesRecebidos.CodigoDestinoBaixaAtual > 0)
                {
                    cash_banco_caixa destinoAuxiliar = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == SelecaoFiltroChequesRecebidos.CodigoDestinoBaixaAtual);
                    if (destinoAuxiliar != null)
                        baixaFiltro += " p/ " + destinoAuxiliar.nume_codigo_reduzido + "-" + destinoAuxiliar.nome_banco_caixa;

                }
            }
            ListaBaseTela.ObterTituloFiltro(9).Content = baixaFiltro;
        }

        private void BaixaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            SelecaoChequesBaixar selecao;
            // An empty selection only shows a warning and returns focus to the search box.
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            }
            else if (ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_recebido>().ToList().Any(p => p.data_baixa.HasValue))
            {
                MensagemAlerta.Exibe("Ao menos um dos cheques selecionados já foi baixado. Por favor, refaça a seleção. ", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            }
            else
            {
                // The dialog gets a materialized copy of the selection.
                selecao = new SelecaoChequesBaixar(ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_recebido>().ToList());
                selecao.SelecaoSucesso += (c, e) =>
                {
                    // Contador is the number of cheques the dialog settled. The success message is
                    // skipped when it is zero, but the list is still refreshed.
                    if (selecao.Contador > 0) MensagemAlerta.Exibe(selecao.Contador.ToString() + " Cheque(s) baixado(s) com sucesso.", CorFundo.VERDE);
                    ListaBaseTela.AtualizaLista(true);
                    ListaBaseTela.TextoPesquisaTextBox.Focus();
                };

                // Setting Owner before ShowDialog makes the dialog modal over the window that
                // hosts this control.
                selecao.Owner = Window.GetWindow(this);
                selecao.ShowDialog();
            }
        }

        private void EstornarBaixaButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (ListaBaseTela.GridPesquisa.SelectedItems.Count == 0)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", nenhum cheque foi selecionado.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            }
            else if (ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_recebido>().ToList().Any(p => !p.data_baixa.HasValue))
            {
                MensagemAlerta.Exibe("Um dos cheques selecionados ainda não foi baixado ou sua baixa já foi estornada. Por favor, refaça a seleção.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
            }
            else
            {
                List<cash_cheque_recebido> chequesSelecionados = ListaBaseTela.GridPesquisa.SelectedItems.Cast<cash_cheque_recebido>().ToList();
                // Answering NAO ends the operation before any cheque is touched.
                if (MensagemAlerta.Pergunta("Deseja estornar as baixas do(s) " + chequesSelecionados.Count + " cheque(s) selecionado(s)?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
                int contador = 0;
                foreach (cash_cheque_recebido cheque in chequesSelecionados)
                {
                    // A cheque settled into the daily cash register is reversed through its first
                    // cash entry. Otherwise its first checking-account entry is reversed. A cheque
                    // linked to neither only has its date cleared.
                    if (cheque.cash_caixa_diario.Any())
                    {
                        // A null result from the reversal stops the loop. Cheques already
                        // processed were saved one by one, so they stay reversed and are counted
                        // in contador.
                        if (Cash.Movimento.CaixaDiario.GerenciadorCaixaDiario.GeraEstorno(Contexto, cheque.cash_caixa_diario.First()) == null)
                        {
                            break;
                        }
                    }
                    else if (cheque.cash_conta_corrente.Any())
                    {
                        if (Cash.Movimento.ContaCorrente.GerenciadorContaCorrente.GeraEstorno(cheque.cash_conta_corrente.First()) == null)
                        {
                            break;
                        }
                    }
                    cheque.data_baixa = null;
                    geral_relacionamento clienteAtual = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == cheque.codi_relacionamento);
                    // Only clients whose reduced code is above 10 get their credit restored.
                    // Example: total 5000, used 1000, cheque 300 gives used 1300 and available
                    // 3700.
                    if (clienteAtual != null && clienteAtual.nume_codigo_reduzido > 10)
                    {
                        clienteAtual.limi_usado = clienteAtual.limi_usado + cheque.valo_cheque;
                        clienteAtual.limi_disponivel = clienteAtual.limi_total_cliente - clienteAtual.limi_usado;
                    }
                    // Saving inside the loop commits each cheque's reversal and limit change
                    // separately.
                    Contexto.SaveChanges();
                    contador++;
                }
                // No message is shown if the first cheque's reversal failed.
                if (contador > 0) MessageBox.Show(contador.ToString() + " Baixa(s) de cheque(s) estornada(s) com sucesso.");
            }
        }

        /// <summary>
        /// The checks run in order: a settled cheque is blocked first, then a cheque created by a
        /// receivable settlement, then one created by a grouped receivable settlement. Only a
        /// cheque that passes all three reaches the delete confirmation.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            cash_cheque_recebido itemSelecionado = ListaBaseTela.ItemSelecionado as cash_cheque_recebido;
            if (itemSelecionado.data_baixa.HasValue)
            {
                MensagemAlerta.Exibe("Este cheque está baixado. É necessário estornar essa baixa antes de excluir o cheque.", CorFundo.AMARELO);
            }
            else if (!GerenciadorObjetos.EstaNuloOuZero(itemSelecionado.codi_conta_receber_recebimento))
            {
                MensagemAlerta.Exibe("Este cheque é proveniente da Baixa de Contas a Receber. Ao excluir tal baixa, o cheque também será excluído.", CorFundo.AMARELO);
            }
            else if (!GerenciadorObjetos.EstaNuloOuZero(itemSelecionado.codi_agrupamento_conta_receber_recebimento))
            {
                MensagemAlerta.Exibe("Este cheque é proveniente da Baixa de Agrupamento de Contas a Receber. Ao excluir tal baixa, o cheque também será excluído.", CorFundo.AMARELO);
            }
            else
            {
                if (!MensagemAlerta.ConfirmaExclusao("o lançamento Selecionado ")) return;
                ((CashEntidades)ListaBaseTela.Contexto).cash_cheque_recebido.DeleteObject(itemSelecionado);
                ListaBaseTela.Contexto.SaveChanges();
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Cheque excluído com sucesso");
            }
        }

        public bool AplicaPesquisa(object o)
        {
            // An empty search text matches every row.
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            string filtroTratado = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);
            cash_cheque_recebido item = o as cash_cheque_recebido;
            // Emitter, note, client name, cheque number and value are joined with underscores into
            // one string. A missing client adds an empty segment.
            string todosCampos = item.nome_emitente + "_" + item.obse_cheque + "_" + (item.geral_relacionamento == null ? "" : item.geral_relacionamento.nome_razao_social) + "_" + item.nume_cheque;
            todosCampos += "_" + item.valo_cheque;
            // Accents are stripped from both sides, so searching "Jose" finds "José".
            // string.Contains stays ordinal, so letter case must still match.
            return TrataString.RemoveAcentos(todosCampos).Contains(filtroTratado);
        }

        public static string DescricaoCheque(object cheque)
        {
            cash_cheque_recebido c = cheque as cash_cheque_recebido;
            // A null or non-cheque argument yields the not-found text. Otherwise the result is
            // number, bank name in parentheses and the value formatted as currency in the current
            // culture.
            return c == null ? "Cheque NÃO LOCALIZADO" : c.nume_cheque + " (" + c.sistema_banco.nome_banco + "), DE " + $"{c.valo_cheque:c}";
        }


    }

    public class RegraExclusaoChequeRecebido : RegraExclusaoCreator
    {
        /// <summary>
        /// Each instance adds one more delegate to the static GerenciadorExclusao.RegrasExclusao
        /// list.
        /// </summary>
        public RegraExclusaoChequeRecebido()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                                                   {
                                                       // Any item that is not a relationship gets an empty
                                                       // string, which places no restriction on it.
                                                       if (!(itemAVerificar is Titanium.geral_relacionamento)) return "";
                                                       Titanium.geral_relacionamento relacionamento = itemAVerificar as Titanium.geral_relacionamento;
                                                       String retorno = "";
                                                       // A fresh context is opened for every check. The
                                                       // loop overwrites retorno, so the message names the
                                                       // last matching cheque enumerated, and it stays
                                                       // empty when no cheque references the relationship.
                                                       foreach (
                                                           cash_cheque_recebido a in
                                                               new CashEntidades(Titanium.Login.ConexaoStringCash).cash_cheque_recebido.Where(
                                                                   p => p.codi_relacionamento == relacionamento.codi_relacionamento))
                                                       {
                                                           retorno =
                                                               "Este relacionamento é cliente do Cheque Recebido nº " +
                                                               a.nume_cheque;
                                                       }
                                                       return retorno;
                                                   });
        }
    }
}
