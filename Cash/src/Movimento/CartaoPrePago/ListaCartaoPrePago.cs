/*
 * Lists prepaid card entries for one customer and date range, built on ListaBase. Colecao queries
 * the context with the static customer and period values kept in SelecaoFiltroCartaoPrePago. When
 * the search window reports success, its filter is stored, the list is refreshed and the filter
 * labels are rewritten. Each refresh recomputes the footer totals. A toolbar button creates a
 * counter-entry that reverses the selected entry. Deletion is wired only for USRADMIN, and it
 * blocks entries tied to a receivable receipt or to a reversal.
 */
namespace Cash.Movimento.CartaoPrePago
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using Cash.Movimento.CartaoPrePago.Relatorios;
    using Cash.Utilitarios;
    using Titanium;
    using Titanium.Controles;
    using Titanium.Utilitarios;

    /// <summary>
    /// Lista de Cartão pré-pago.
    /// </summary>
    public class ListaCartaoPrePago : UserControl, ILista
    {
        /// <summary>
        /// Titulo da tela.
        /// </summary>
        private const string Titulo = "Cartão Pré-Pago";

        /// <summary>
        /// Contexto.
        /// </summary>
        public CashEntidades Contexto;

        /// <summary>
        /// View
        /// </summary>
        public ICollectionView View;

        /// <summary>
        /// Obtém a permissão da tela.
        /// </summary>
        public Enum PermissaoTela
        {
            // Permission key that guards this screen.
            get { return Cash.Permissoes.Cash_Movimento_CartaoPrePagoTL; }
        }

        /// <summary>
        /// Obtém o componente ListaBase da tela.
        /// </summary>
        public ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Obtém a coleção de objetos da tabela.
        /// </summary>
        public IEnumerable<object> Colecao
        {
            // Each read runs the query again. exibeRodapeSaldos reads it twice per refresh, so the
            // footer and the grid may each trigger database work.
            get
            {
                // Dados limpos, toma uma decisão segura para inicializar a seleção de busca.
                if (this.Filtro == null)
                {
                    // Período padrão: mês atual.
                    DateTime dataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    // Default period runs from the first day of the current month to today. If
                    // today is the 15th, it covers the 1st through the 15th.
                    DateTime dataFinal = DateTime.Today;

                    // Inicia a busca baseado nos dados existentes.
                    if (this.Contexto.cash_cartao_prepago.Any())
                    {
                        // When entries exist, the period widens to cover them, from the earliest
                        // to the latest movement date.
                        dataInicial = (DateTime)this.Contexto.cash_cartao_prepago.Min(p => p.data_movimento);
                        dataFinal = this.Contexto.cash_cartao_prepago.Max(p => p.data_movimento) ?? DateTime.Today;
                    }

                    DateTime hoje = DateTime.Today;
                    SelecaoFiltroCartaoPrePago.DataInicialAtual = dataInicial;
                    // The end of the period is never before today. If the latest entry was
                    // yesterday, the range ends today; if one is dated later than today, the range
                    // ends on that date.
                    SelecaoFiltroCartaoPrePago.DataFinalAtual = dataFinal < hoje ? hoje : dataFinal;
                }

                try
                {
                    // Only entries of the selected customer are kept, so with a customer code of 0
                    // only entries whose codi_relacionamento equals 0 match. Newest codes come
                    // first.
                    var valores = from p in this.Contexto.cash_cartao_prepago
                                  where p.data_movimento >= SelecaoFiltroCartaoPrePago.DataInicialAtual &&
                                  p.data_movimento <= SelecaoFiltroCartaoPrePago.DataFinalAtual &&
                                  SelecaoFiltroCartaoPrePago.CodigoRelacionamentoAtual == p.codi_relacionamento
                                  orderby
                                  p.codi_cartao_prepago descending
                                  select p;

                    // Without a filter, the result is materialized into a list. With a filter, the
                    // result is deferred: the query and the in-memory filter run each time the
                    // sequence is enumerated.
                    return this.Filtro == null ? valores.ToList() : valores.Where(this.Filtro); //// Filtra os dados com a condição obtida na tela de pesquisa.
                }
                catch (Exception ex)
                {
                    // On error, the message is shown and an empty list is returned, so the grid
                    // shows no rows.
                    ExcecaoValrazo.mostrarMensagem("", null, ex);
                    return new List<object>();
                }
            }
        }

        /// <summary>
        /// Obtém a expressão que deverá ser aplicada no filtro.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="ListaCartaoPrePago"/>.
        /// </summary>
        public ListaCartaoPrePago()
        {
            // The screen's own context is the one handed to ListaBase. It is also used to add
            // reversals and to check them.
            this.Contexto = new CashEntidades(Login.ConexaoStringCash);

            // Fixed at true, so the Saldo column and the footer balance panel are always added.
            bool mostraSaldo = true;

            // Adiciona as colunas da ListaBaseTela.
            var colunas = new List<DataGridColumn>
            {
                  new ColunaTexto   ("Nº Lançto", new Binding("codi_cartao_prepago"), 0.06, AlinhamentoColuna.DIREITA),
                  new ColunaTexto   ("    Data", new Binding("data_movimento") { StringFormat = "{0:d}" }, 0.08, AlinhamentoColuna.CENTRO),
                  new ColunaTexto   ("Histórico ", new Binding("hist_movimento"), 0.4, AlinhamentoColuna.ESQUERDA),
                  new ColunaTexto   ("Documento", new Binding("nume_documento"), 0.09, AlinhamentoColuna.CENTRO),
                  new ColunaComposta("Valor", "valo_movimento", 0.09, AlinhamentoColuna.DIREITA)
                  {
                        BindingTexto = new Binding("valo_movimento")
                        {
                              StringFormat = "{0:c}",
                        },
                        BindingFrente = new Binding("tipo_movimento")
                        {
                              Converter = new ConversorTipoDebitoCreditoCor(),
                        }
                  },
                  new ColunaTexto("Saldo",
                        new Binding(".")
                        {
                              Converter = new ConversorSaldoAtualCartaoPrePago(),
                              StringFormat = "{0:n}"
                        },
                        0.10,
                        AlinhamentoColuna.DIREITA),
            };

            if (!mostraSaldo)
            {
                // Index 5 is the sixth column, Saldo, which would be the only one removed.
                colunas.RemoveAt(5);
            }


            // Adiciona um listabase para fazer o tratamento da tela.
            var minhaLista = new ListaBase(Titulo, this.Contexto, this.Colecao, colunas);
            // ListaBase opens RelatorioWindow for reports and DetalheCartaoPrePago to view or
            // insert an entry.
            minhaLista.TipoJanelaRelatorio = typeof(RelatorioWindow);
            minhaLista.TipoTelaDetalhe = typeof(DetalheCartaoPrePago);
            minhaLista.JanelaPesquisaComposta = new SelecaoFiltroCartaoPrePago();
            minhaLista.AbrePrimeiroJanelaPesquisaComposta = true;
            this.ListaBaseTela = minhaLista;

            // A confirmed search stores the window's filter. From then on Filtro is not null, so
            // Colecao stops resetting the default period and applies the filter instead.
            this.ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (s, e) =>
            {
                this.Filtro = this.ListaBaseTela.JanelaPesquisaComposta.Filtro;
                this.ListaBaseTela.AtualizaLista();
                this.exibeFiltrosAtivos();
            };

            // Rows of entries that are a reversal, or that were reversed, are painted dark gray.
            this.ListaBaseTela.GridPesquisa.LoadingRow += (o, args) =>
            {
                if (args != null)
                {
                    cash_cartao_prepago lancamentoAtual = (args.Row.DataContext as cash_cartao_prepago);
                    if (lancamentoAtual != null &&
                        (lancamentoAtual.codi_cartao_prepago_estorno > 0 || lancamentoAtual.codi_cartao_prepago_estornado > 0))
                    {
                        args.Row.Foreground = Brushes.DarkGray;
                    }
                    else
                    {
                        // Other rows are set back to black explicitly, so a row the grid reuses
                        // does not keep the gray of an earlier entry.
                        args.Row.Foreground = Brushes.Black;
                    }
                }
            };

            // Lets the search box target the entry code by the label shown here.
            this.ListaBaseTela.AdicionaParametroPesquisa("NºLançto", "codi_cartao_prepago");
            // The reversal button sits on the left of the toolbar and is bound to Ctrl E.
            this.ListaBaseTela.AdicionaNovoBotaoOperacao("Estornar Lçto.", "Ctrl E", this.EstornaLancamentoButton_Click, Titanium.Controles.ListaBase.AlinhamentoBotao.ESQUERDA);

            // Adiciona tratamento para exclusão do cartão pré-pago.
            this.ListaBaseTela.OcultaBotaoExcluir = Login.UsuarioRegistrado.logi_usuario != "USRADMIN";
            // Other users also have the delete button hidden, so only USRADMIN reaches
            // ListaBaseExcluiSelecionado.
            if (Login.UsuarioRegistrado.logi_usuario == "USRADMIN")
            {
                this.ListaBaseTela.ExcluiSelecionado += this.ListaBaseExcluiSelecionado;
            }

            // Footer totals are recomputed after every list refresh.
            this.ListaBaseTela.ListaAtualizada += (o, args) => this.exibeRodapeSaldos(true);

            // Adiciona os títulos dos filtros ativos.
            this.ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", null, Brushes.Black);
            // Labels 0 to 3 form pairs of caption and value. Indexes 1 and 3 are the value labels
            // that exibeFiltrosAtivos fills.
            this.ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            this.ListaBaseTela.AdicionaNovoTituloFiltro("Periodo:", null, Brushes.Black);
            this.ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            // Adiciona informações de saldo.
            if (mostraSaldo)
            {
                // The panel starts collapsed. exibeRodapeSaldos finds it as the first footer
                // child, shows it and shrinks the grid.
                this.ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoCartaoPrePagoStackPanel { Visibility = Visibility.Collapsed });
            }

            this.AddChild(this.ListaBaseTela);

            // Labels first show the static filter values that are current when the screen opens.
            this.exibeFiltrosAtivos();
        }

        /// <summary>
        /// Writes the customer name into label 1 and the period into label 3.
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            string clienteAtual = "";
            // Code 0 means no customer is chosen, so the label stays empty.
            if (SelecaoFiltroCartaoPrePago.CodigoRelacionamentoAtual != 0)
            {
                // First expects the code to exist in geral_relacionamento; with no match it
                // throws.
                clienteAtual = this.Contexto.geral_relacionamento.First(p => p.codi_relacionamento == SelecaoFiltroCartaoPrePago.CodigoRelacionamentoAtual).nome_razao_social;
            }

            this.ListaBaseTela.ObterTituloFiltro(1).Content = clienteAtual;
            this.ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroCartaoPrePago.DataInicialAtual.ToShortDateString();
            var label = this.ListaBaseTela.ObterTituloFiltro(3);
            // When start and end are equal, one date is shown; otherwise the label reads "start a
            // end".
            label.Content = label.Content?.ToString() + (SelecaoFiltroCartaoPrePago.DataInicialAtual == SelecaoFiltroCartaoPrePago.DataFinalAtual ? "" : " a " + SelecaoFiltroCartaoPrePago.DataFinalAtual.ToShortDateString());
        }

        /// <summary>
        /// Shows or hides the footer balance panel. While the panel is visible, the grid is kept 60
        /// units shorter.
        /// </summary>
        private void exibeRodapeSaldos(bool exibir)
        {
            // Nothing happens unless the first footer child is the balance panel.
            if (this.ListaBaseTela.RodapeStackPanel.Children.Count == 0 ||
                !(this.ListaBaseTela.RodapeStackPanel.Children[0] is SaldoCartaoPrePagoStackPanel))
            {
                return;
            }

            var saldoControle = this.ListaBaseTela.RodapeStackPanel.Children[0] as SaldoCartaoPrePagoStackPanel;

            if (!exibir)
            {
                // The 60 units go back only if the panel was visible, so hiding it twice does not
                // grow the grid twice.
                if (saldoControle.Visibility == Visibility.Visible)
                {
                    this.ListaBaseTela.GridPesquisa.Height += 60;
                }

                saldoControle.Visibility = Visibility.Collapsed;
                return;
            }

            // The opening balance is fixed at zero, so the final balance is entries minus exits.
            int saldoAnterior = 0;
            // C entries count as inflows and D entries as outflows, and each entry needs a
            // non-null valo_movimento. For example, credits of 100 and 30 and a debit of 50 give
            // 130 in, 50 out and a final balance of 80, shown in green.
            decimal totalEntradas = this.Colecao.Where(p => (p as cash_cartao_prepago).tipo_movimento == "C").Sum(q => (q as cash_cartao_prepago).valo_movimento.Value);
            decimal totalSaidas = this.Colecao.Where(p => (p as cash_cartao_prepago).tipo_movimento == "D").Sum(q => (q as cash_cartao_prepago).valo_movimento.Value);
            decimal totalFinal = saldoAnterior + totalEntradas - totalSaidas;
            saldoControle.saldoAnteriorLabel.Foreground = (saldoAnterior < 0 ? Brushes.Red : Brushes.LimeGreen);
            saldoControle.saldoAnteriorLabel.Content = saldoAnterior.ToString("C");
            saldoControle.totalEntradasLabel.Content = totalEntradas.ToString("C");
            saldoControle.totalSaidasLabel.Content = totalSaidas.ToString("C");
            saldoControle.saldoFinalLabel.Foreground = (totalFinal < 0 ? Brushes.Red : Brushes.LimeGreen);
            saldoControle.saldoFinalLabel.Content = totalFinal.ToString("C");

            // The grid shrinks only when the panel goes from collapsed to visible, so repeated
            // refreshes shrink it once.
            if (saldoControle.Visibility == Visibility.Collapsed)
            {
                this.ListaBaseTela.GridPesquisa.Height -= 60;
            }

            saldoControle.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reverses the selected entry by adding an opposite entry and linking the two.
        /// </summary>
        private void EstornaLancamentoButton_Click(object sender, EventArgs e)
        {
            // Obtém o item selecionado.
            cash_cartao_prepago itemAtual = this.ListaBaseTela.GridPesquisa.SelectedItem as cash_cartao_prepago;
            // With no selection, an alert is shown and focus returns to the search box.
            if (itemAtual == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o lançamento que deseja estornar.", CorFundo.VERMELHO);
                this.ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            // An entry already reversed, or one that is itself a reversal, cannot be reversed
            // again.
            if (itemAtual.codi_cartao_prepago_estorno > 0 || itemAtual.codi_cartao_prepago_estornado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o lançamento selecionado já foi estornado ou é estorno de outro lançamento e não pode ser estornado.", CorFundo.AMARELO);
                return;
            }

            // Valida o estorno com o usuário.
            if (MensagemAlerta.Pergunta("Confirma o estorno do lançamento Selecionado ?", CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
            {
                return;
            }

            // Obtém o lançamento que será estornado.
            cash_cartao_prepago lancamentoEstornado = ((this.ListaBaseTela.Contexto as CashEntidades).cash_cartao_prepago.First(p => p.codi_cartao_prepago == itemAtual.codi_cartao_prepago));
            // The counter-entry copies the customer, amount, document and history unchanged, flips
            // C and D, and is dated now.
            cash_cartao_prepago lancamentoEstorno = new cash_cartao_prepago();
            lancamentoEstorno.codi_relacionamento = lancamentoEstornado.codi_relacionamento;
            lancamentoEstorno.codi_cartao_prepago_estornado = lancamentoEstornado.codi_cartao_prepago;
            lancamentoEstorno.valo_movimento = lancamentoEstornado.valo_movimento;
            lancamentoEstorno.data_movimento = DateTime.Now;
            lancamentoEstorno.tipo_movimento = lancamentoEstornado.tipo_movimento == "C" ? "D" : "C";
            lancamentoEstorno.hist_movimento = lancamentoEstornado.hist_movimento;
            lancamentoEstorno.nume_documento = lancamentoEstornado.nume_documento;

            // The counter-entry is saved first so that its key exists before the original is
            // linked to it.
            this.Contexto.cash_cartao_prepago.AddObject(lancamentoEstorno);
            this.Contexto.SaveChanges();
            // The context held by ListaBase is saved as well, because the original entry was read
            // through it.
            this.ListaBaseTela.Contexto.SaveChanges();

            // The back link goes on the original entry and is persisted by the next SaveChanges.
            lancamentoEstornado.codi_cartao_prepago_estorno = lancamentoEstorno.codi_cartao_prepago;
            this.Contexto.SaveChanges();

            // Refreshing redraws rows, so both entries now load in gray.
            this.ListaBaseTela.AtualizaLista();

            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Lançamento estornado com sucesso.", CorFundo.AZUL);
        }

        /// <summary>
        /// Deletes the selected entry after checking that no receipt and no reversal depends on it,
        /// then reprocesses the customer's limit.
        /// </summary>
        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            // Invoca método definido na regra de exclusão do relacionamento.
            cash_cartao_prepago contaAtual = (cash_cartao_prepago)this.ListaBaseTela.ItemSelecionado;
            var relacionamentoId = contaAtual.codi_relacionamento;

            // Entries tied to a receivable receipt must be undone from the receivable, so they are
            // only reported here.
            if (contaAtual.codi_conta_receber_recebimento != null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O lançamento selecionado corresponde ao recebimento da conta a receber Nº . Para efetuar seu estorno, acesse a conta a receber e remova o recebimento correspondente.", CorFundo.AMARELO);
            }
            else if (contaAtual.codi_cartao_prepago_estorno > 0)
            {
                MensagemAlerta.Exibe("O movimento selecionado já foi estornado. Código do estorno: " + contaAtual.codi_cartao_prepago_estorno.ToString() + ".", CorFundo.AMARELO);
            }
            else if (this.Contexto.cash_cartao_prepago.ToList().Exists(p => p.codi_cartao_prepago_estorno == contaAtual.codi_cartao_prepago))
            {
                // This branch is reached when some entry names the selected one as its reversal, a
                // check made by loading every entry into memory.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O movimento selecionado já é estorno de outro movimento e por sua vez não pode ser estornado.", CorFundo.AMARELO);
            }
            else
            {
                // Deletion proceeds only if the user confirms.
                if (!MensagemAlerta.ConfirmaExclusao("o lançamento selecionado "))
                {
                    return;
                }

                (this.ListaBaseTela.Contexto as CashEntidades).cash_cartao_prepago.DeleteObject((cash_cartao_prepago)this.ListaBaseTela.ItemSelecionado);
                // relacionamentoId was read before the delete, so it is still available for
                // reprocessing; .Value requires the entry to have a customer.
                this.ListaBaseTela.Contexto.SaveChanges();

                // Reprocessa o limite do cliente.
                new Cash.Movimento.Reprocessamento.GerenciadorLimiteClientes().ReprocessaLimiteClientes(relacionamentoId.Value);
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Lançamento Excluído com sucesso.", CorFundo.VERDECLARO);
            }
        }

        /// <summary>
        /// Método que valida se um item da coleção atende ao filtro de pesquisa passado como parâmetro.
        /// </summary>
        /// <param name="o">Objeto da coleção.</param>
        /// <returns>Obtém um valor que verifica se um item da coleção atende ao filtro de pesquisa. </returns>
        public bool AplicaPesquisa(object o)
        {
            // An empty or blank search text lets every item through.
            if (string.IsNullOrWhiteSpace(this.ListaBaseTela.TextoPesquisa))
            {
                return true;
            }
            else
            {
                // Only accents are removed from the search text here; case is ignored in the
                // comparison below.
                string textoPesquisa = TrataString.RemoveAcentos(this.ListaBaseTela.TextoPesquisa);

                // The searchable text joins history, code, date when present, and amount with
                // underscores. For history RECARGA, code 12 and amount 50, it becomes
                // "RECARGA_12_<date>_50" plus any decimals, so a search for 12 matches this entry
                // and any other whose joined text contains 12.
                cash_cartao_prepago c = o as cash_cartao_prepago;
                string textoCompleto = c.hist_movimento;
                textoCompleto += "_" + c.codi_cartao_prepago.ToString();
                if (c.data_movimento != null) textoCompleto += "_" + c.data_movimento.Value.ToShortDateString();
                textoCompleto += "_" + c.valo_movimento.ToString();

                // Both texts have accents removed and the match ignores case.
                return TrataString.RemoveAcentos(textoCompleto).ToUpper().Contains(textoPesquisa.ToUpper());
            }
        }
    }
}
