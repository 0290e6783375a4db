/*
 * Lists a customer's current-account entries in a grid hosted by ListaBase, filtered by the
 * customer and period held in SelecaoFiltroContaCliente's static values, plus an optional Filtro
 * from the filter window. A successful filter selection toggles the customer column, refreshes the
 * list and writes the active-filter titles. Each refresh first fills the footer and the header
 * balance labels, then computes a running balance on every grid row, and the second step reads the
 * first's output. Deleting a row either removes it or creates a reversing entry, depending on a
 * company parameter read in the constructor. RegraExclusao adds a rule that reports linked entries
 * when a relationship record is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium;
using Titanium.Utilitarios;
using System.Collections;
using Titanium.Controles;
using System.Linq.Expressions;
using System.ComponentModel;
using Cash.Utilitarios;
using System.Data.Objects;

namespace Cash.Movimento.ContaCliente
{
    public class ListaContaCliente : UserControl, ILista
    {
        private const string Titulo = "Conta Corrente de Cliente";

        /// <summary>
        /// Static, so it is shared by all instances and overwritten by each constructor; true means
        /// the delete button removes entries, false means it reverses them.
        /// </summary>
        public static bool ExcluiNaoEstorna;
        public System.Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContaClienteFornecedorTL; }
        }
        /// <summary>
        /// One context per screen, shared with ListaBase and the filter window, and used for every
        /// query and save here.
        /// </summary>
        public CashEntidades Contexto;
        public ListaBase ListaBaseTela
        {
            get;
            private set;
        }

        public IEnumerable<object> Colecao
        {
            get
            {
                // The query is rebuilt on every get and reads the static filter values at that
                // moment; a customer code of 0 means all customers. The ordering by customer name,
                // date and entry code lets atualizaSaldoLista restart the running balance whenever
                // the customer changes.
                IEnumerable<object> dzl = (from p in Contexto.cash_conta_cliente
                                            where 
                                            (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual == 0 || p.codi_relacionamento == SelecaoFiltroContaCliente.CodigoRelacionamentoAtual)
                                            && p.data_movimento >= SelecaoFiltroContaCliente.DataInicialAtual
                                            && p.data_movimento <= SelecaoFiltroContaCliente.DataFinalAtual
                                            orderby p.geral_relacionamento.nome_razao_social, p.data_movimento, p.codi_conta_cliente
                                            select p);
                
                // Without Filtro the result is materialized once; with Filtro, Where over a Func
                // runs in memory and stays deferred, so each enumeration queries the database
                // again.
                return Filtro == null ? dzl.ToList() : dzl.Where(Filtro);
            }
        }

        /// <summary>
        /// Replaced with the filter window's Filtro after every successful selection, before the
        /// list is refreshed.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get;
            set;
        }

        public ICollectionView View;

        public ListaContaCliente()
        {
            // Only the exact text "S" selects deletion; any other value, including null, leaves
            // reversal mode.
            ExcluiNaoEstorna = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_EXCLUSAO_NAO_ESTORNO_CONTA_CORRENTE_DE_CLIENTE_FORNECEDOS_SN) == "S";

            Contexto = new CashEntidades(Login.ConexaoStringCash);

            // Positions in this list matter: index 1, the customer column, is hidden or shown by
            // the SelecaoSucesso handler.
            System.Collections.Generic.List<DataGridColumn> Colunas = new System.Collections.Generic.List<DataGridColumn>()
            {
                new ColunaTexto("Nº Lançamento", new Binding("codi_conta_cliente"), .085, AlinhamentoColuna.DIREITA) ,
                new ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), .15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Data", new Binding("data_movimento")
                { 
                    StringFormat = "{0:d}" 
                }, .09, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Documento", new Binding("nume_documento"), .1, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Origem", new Binding("tipo_origem_movimento")
                { 
                    Converter = new ConversorOrigemCreditoCliente() 
                }, .1, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Histórico", new Binding("desc_movimento"), .25, AlinhamentoColuna.ESQUERDA) ,
                new ColunaComposta("Valor (R$)", "valo_movimento", .09, AlinhamentoColuna.DIREITA)
                {
                    BindingTexto = new Binding("valo_movimento") { StringFormat = "{0:N2}" },
                    BindingFrente = new Binding("tipo_movimento") { Converter = new ConversorTipoDebitoCreditoCor()}
                },
                new ColunaComposta("Saldo R$", "valo_saldo", .11, AlinhamentoColuna.DIREITA)
                {
                    BindingTexto = new Binding(".") { Converter = new ConversorSaldoAtualContaCliente(), StringFormat = "{0:c}" },
                    BindingFrente = new Binding("valo_saldo") { Converter = new ConversorTipoPositivoNegativoCor()}
                },
            };

            // Colecao is read once here and its result handed to ListaBase; the filter window
            // shares the same context.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, Colunas)
            {
                TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow),
                TipoTelaDetalhe = typeof(DetalheContaCliente),
                JanelaPesquisaComposta = new SelecaoFiltroContaCliente(Contexto),
                AbrePrimeiroJanelaPesquisaComposta = true
            };

            // Runs after the user confirms a filter. The customer column is shown only for "all
            // customers" (code 0), since a single customer would repeat the same name on every
            // row. Filtro is set before AtualizaLista so the refresh applies it.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                if (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual == 0)
                {
                    Colunas[1].Visibility = Visibility.Visible;
                }
                else
                {
                    Colunas[1].Visibility = Visibility.Collapsed;
                }

                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };

            // Order matters: exibeRodapeSaldos writes the previous balance into the footer label,
            // and atualizaSaldoLista then parses that label to seed the running balance.
            ListaBaseTela.ListaAtualizada += (o, args) =>
            {
                exibeRodapeSaldos();

                atualizaSaldoLista();
            };

            ListaBaseTela.GridPesquisa.LoadingRow += new EventHandler<DataGridRowEventArgs>((o, args) =>
            {
                if (args == null)
                    return;

                cash_conta_cliente ccc = args.Row.DataContext as cash_conta_cliente;

                // && binds tighter than ||, so a row is black when it has no entry or when both
                // reversal links are 0, and dark gray when it is a reversed entry or a reversal.
                args.Row.Foreground = ccc == null || ccc.codi_conta_estorno == 0 && ccc.codi_conta_estornado == 0 ? Brushes.Black  : Brushes.DarkGray;
            });

            // Four filter titles at indexes 0 to 3; the empty ones at 1 and 3 receive the customer
            // name and the period in exibeFiltrosAtivos.
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);

            ListaBaseTela.AdicionaNovoTituloFiltro("Período de Movimento:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);

            ListaBaseTela.ExcluiSelecionado += ListaBaseEstornaExcluiSelecionado;

            // In reversal mode the same delete button and handler are kept; only the caption
            // changes.
            if (!ExcluiNaoEstorna)
                ListaBaseTela.excluirButton.Titulo = "Estornar";

            // The balance panel must stay at index 0 of RodapeStackPanel, where both balance
            // methods look it up; it starts collapsed and is shown on the first single-customer
            // refresh.
            ListaBaseTela.RodapeStackPanel.Children.Add(new SaldoContaStackPanel() { Visibility = Visibility.Collapsed });

            // AcoesGrid children 0 and 1 are addressed by index in exibeRodapeSaldos: a caption
            // and the previous-balance value.
            ListaBaseTela.AcoesGrid.Children.Add(new Label() { Content = "Saldo Anterior(R$):", FontWeight = FontWeights.UltraBold, FontSize = 16, Foreground = Brushes.DarkBlue });
            ListaBaseTela.AcoesGrid.Children.Add(new Label() { Content = "0,00", FontWeight = FontWeights.UltraBold, FontSize = 16 });
            ListaBaseTela.AcoesGrid.HorizontalAlignment = HorizontalAlignment.Right;
            AddChild(ListaBaseTela);
        }

        private void exibeFiltrosAtivos()
        {
            // With a specific customer, First throws if no relationship has that code.
            string nomeRelacionamento = (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual == 0 ? "TODOS" :
                Contexto.geral_relacionamento.First(p => p.codi_relacionamento == SelecaoFiltroContaCliente.CodigoRelacionamentoAtual).nome_razao_social);

            ListaBaseTela.ObterTituloFiltro(1).Content = nomeRelacionamento;
            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContaCliente.DataInicialAtual.ToShortDateString();

            Label lblDataMovimenot = ListaBaseTela.ObterTituloFiltro(3);

            // Appends " a " and the end date only when the period spans more than one day, so a
            // single-day period shows just one date.
            lblDataMovimenot.Content += (SelecaoFiltroContaCliente.DataInicialAtual == SelecaoFiltroContaCliente.DataFinalAtual ?
                "" : " a " + SelecaoFiltroContaCliente.DataFinalAtual.ToShortDateString());
        }

        /// <summary>
        /// Writes a running balance into valo_saldo of each grid row. With one customer it starts
        /// from the previous balance shown in the footer; for example, a start of 100,00 followed
        /// by C 50 and D 30 gives 150 and 120. With all customers it starts at zero for each
        /// customer.
        /// </summary>
        private void atualizaSaldoLista()
        {
            SaldoContaStackPanel saldoContaStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

            decimal saldoAnterior = 0;
            object relacionamentoAnterior = null;

            if (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual != 0 && saldoContaStackPanel.saldoAnteriorLabel.Content != null)
            {
                // The label holds text formatted with "N2" in the current culture; if parsing
                // fails the start stays 0.
                decimal.TryParse(saldoContaStackPanel.saldoAnteriorLabel.Content.ToString(), out saldoAnterior);
            }

            // Iterates the grid's Items, which are the rows as currently shown, so the balance
            // follows the displayed order and any search applied.
            foreach (cash_conta_cliente contaCliente in (from cash_conta_cliente ccc in ListaBaseTela.GridPesquisa.Items select ccc))
            {
                // With all customers listed, each customer's balance starts from zero.
                if (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual == 0 && !Equals(contaCliente.codi_relacionamento, relacionamentoAnterior))
                {
                    saldoAnterior = 0;
                    relacionamentoAnterior = contaCliente.codi_relacionamento;
                }
                // Any movement type other than "C" is subtracted.
                saldoAnterior += contaCliente.tipo_movimento == "C" ? contaCliente.valo_movimento : -contaCliente.valo_movimento;
                contaCliente.valo_saldo = saldoAnterior;
            }
        }

        /// <summary>
        /// For all customers the header balance labels are blanked and the footer is left as it is.
        /// For one customer it shows the footer panel and fills the previous balance, credit and
        /// debit totals and the final balance.
        /// </summary>
        private void exibeRodapeSaldos()
        {
            if (SelecaoFiltroContaCliente.CodigoRelacionamentoAtual == 0)
            {
                (ListaBaseTela.AcoesGrid.Children[0] as Label).Content = "";
                (ListaBaseTela.AcoesGrid.Children[1] as Label).Content = "";
            }
            else
            {
                (ListaBaseTela.AcoesGrid.Children[0] as Label).Content = "Saldo Anterior(R$):";

                // Returns before any balance is computed if the panel is not at index 0.
                if (ListaBaseTela.RodapeStackPanel.Children.Count == 0 || !(ListaBaseTela.RodapeStackPanel.Children[0] is SaldoContaStackPanel))
                    return;

                SaldoContaStackPanel saldoContaStackPanel = ListaBaseTela.RodapeStackPanel.Children[0] as SaldoContaStackPanel;

                // The grid is shortened by 60 only on the collapsed-to-visible switch, so repeated
                // refreshes do not shrink it further.
                if (saldoContaStackPanel.Visibility == Visibility.Collapsed)
                {
                    ListaBaseTela.GridPesquisa.Height -= 60;
                    saldoContaStackPanel.Visibility = Visibility.Visible;
                }

                decimal saldoAnterior = 0;

                // The previous balance sums this customer's entries dated before the start date,
                // straight from the database and without Filtro; for example, C 200 and D 80 give
                // 120.
                foreach (cash_conta_cliente contaCliente in Contexto.cash_conta_cliente.Where(p => p.codi_relacionamento == SelecaoFiltroContaCliente.CodigoRelacionamentoAtual && p.data_movimento < SelecaoFiltroContaCliente.DataInicialAtual).ToList())
                {
                    saldoAnterior += contaCliente.tipo_movimento.Equals("C") ? contaCliente.valo_movimento : -contaCliente.valo_movimento;
                }

                // Each Colecao call queries again and applies Filtro; only types "C" and "D" count
                // toward these totals.
                decimal totalCredito = Colecao.Where(p => (p as cash_conta_cliente).tipo_movimento == "C").Sum(q => (q as cash_conta_cliente).valo_movimento);
                decimal totalDebito = Colecao.Where(p => (p as cash_conta_cliente).tipo_movimento == "D").Sum(q => (q as cash_conta_cliente).valo_movimento);

                // For example, a previous balance of 120 with credits of 50 and debits of 30 gives
                // 140.
                decimal saldoFinal = saldoAnterior + totalCredito - totalDebito;

                saldoContaStackPanel.saldoAnteriorLabel.Foreground = saldoAnterior < 0 ? Brushes.Red : Brushes.LimeGreen;
                saldoContaStackPanel.saldoAnteriorLabel.Content = saldoAnterior.ToString("N2");
                saldoContaStackPanel.totalCreditosLabel.Content = totalCredito.ToString("N2");
                saldoContaStackPanel.totalDebitosLabel.Content = totalDebito.ToString("N2");
                saldoContaStackPanel.sadoFinalDataLabel.Content = "(=) Saldo Final em " + SelecaoFiltroContaCliente.DataFinalAtual.ToShortDateString();
                saldoContaStackPanel.saldoFinalLabel.Content = saldoFinal.ToString("N2");

                saldoContaStackPanel.saldoFinalLabel.Foreground = saldoFinal < 0 ? Brushes.Red : Brushes.LimeGreen;

                (ListaBaseTela.AcoesGrid.Children[1] as Label).Content = saldoAnterior.ToString("N2");

                (ListaBaseTela.AcoesGrid.Children[1] as Label).Foreground = (saldoAnterior < 0 ? Brushes.Red : Brushes.ForestGreen);
            }
        }

        /// <summary>
        /// Handles the delete button in both modes: deletion after confirmation, or a reversal that
        /// creates an opposite entry and links it to the original in both directions.
        /// </summary>
        private void ListaBaseEstornaExcluiSelecionado(object sender, EventArgs e)
        {
            try
            {
                cash_conta_cliente contaCliente = (cash_conta_cliente)ListaBaseTela.ItemSelecionado;

                if (ExcluiNaoEstorna)
                {
                    if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Confirma a Exclusão do Lançamento nº " + contaCliente.codi_conta_cliente.ToString(),
                        CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO, 0).Equals(BotaoSelecao.SIM))
                    {
                        // Entries of a non-manual origin may be deleted only when they are part of
                        // a reversal pair, on either side.
                        if (!contaCliente.tipo_origem_movimento.Equals("M"))
                        {
                            if (contaCliente.codi_conta_estornado == 0 && contaCliente.codi_conta_estorno == 0) //se for estorno (em um ou outro lado), permite excluir.
                            {
                                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", somente lançamentos de ORIGEM MANUAL podem ser " + (ExcluiNaoEstorna ? " Excluídos" : " estornados "), CorFundo.VERMELHO);
                                return;
                            }
                        }
                        Contexto.cash_conta_cliente.DeleteObject(contaCliente);
                        Contexto.SaveChanges();
                    }

                }
                else
                {
                    // Reversal mode checks in turn: manual origin, not already reversed, not
                    // itself a reversal, then asks for confirmation; any failed check returns
                    // before any change.
                    if (!contaCliente.tipo_origem_movimento.Equals("M"))
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", somente lançamentos de ORIGEM MANUAL podem ser " + (ExcluiNaoEstorna ? " Excluídos" : " estornados "), CorFundo.VERMELHO);

                        return;
                    }

                    if (contaCliente.codi_conta_estorno > 0)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O Lançamento selecionada JÁ FOI ESTORNADO. Código do estorno: " + contaCliente.codi_conta_estorno + ".", CorFundo.AMARELO);
                        return;
                    }

                    if (contaCliente.codi_conta_estornado > 0)
                    {
                        MensagemAlerta.Exibe("O Lançamento selecionado JÁ É ESTORNO de outro e por sua vez não pode ser estornado.", CorFundo.AMARELO);
                        return;
                    }

                    if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", Confirma o ESTORNO do Lançamento nº " + contaCliente.codi_conta_cliente.ToString(),
                        CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO, 0).Equals(BotaoSelecao.NAO))
                        return;

                    // The description combines today's date, the user name cut to 15 characters,
                    // the reversal kind, the original entry number and its description; it is cut
                    // to 150 characters at 302.
                    string descMovimento = DateTime.Today.ToShortDateString() + "-" + TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 15) +
                            ": ESTORNO DE " + (contaCliente.tipo_movimento.Equals("C") ? "CRÉDITO " : "REDUÇÃO/BAIXA DE CRÉDITO") + " LANÇTO. No." + contaCliente.codi_conta_cliente
                            .ToString() + " " + contaCliente.desc_movimento;

                    // The clone starts as a copy of the original; its cash-book and
                    // current-account links are cleared, and its movement type is flipped ("D"
                    // becomes "C", anything else becomes "D").
                    cash_conta_cliente contaClenteEstorno = GerenciadorObjetos.ClonarEntidade(Contexto, contaCliente);

                    contaClenteEstorno.codi_caixa_diario = 0;
                    contaClenteEstorno.codi_conta_corrente = 0;
                    contaClenteEstorno.tipo_movimento = contaCliente.tipo_movimento.Equals("D") ? "C" : "D";
                    contaClenteEstorno.tipo_origem_movimento = "E";
                    contaClenteEstorno.tipo_destino_movimento = contaCliente.tipo_destino_movimento;

                    contaClenteEstorno.codi_banco_caixa_destino = contaCliente.codi_banco_caixa_destino;
                    contaClenteEstorno.desc_movimento = Titanium.Utilitarios.TrataString.Trunca(descMovimento, 150);

                    cash_conta_corrente contaCorrente = new cash_conta_corrente();

                    // For destination "C", a new current-account entry mirrors the reversal and is
                    // attached through the navigation property, so it is saved with it.
                    if (contaClenteEstorno.tipo_destino_movimento.Equals("C"))
                    {
                        contaCorrente.tipo_movimento = contaClenteEstorno.tipo_movimento;
                        contaCorrente.data_movimento = contaClenteEstorno.data_movimento.Value;
                        contaCorrente.codi_banco_caixa = contaClenteEstorno.codi_banco_caixa_destino;
                        contaCorrente.tipo_origem_favorecido = "R";
                        contaCorrente.tipo_conta_origem = "O";
                        contaCorrente.codi_relacionamento = contaCliente.codi_relacionamento;
                        contaCorrente.nome_origem_favorecido = TrataString.Trunca(contaCliente.geral_relacionamento.nome_razao_social, 45);
                        contaCorrente.valo_movimento = contaClenteEstorno.valo_movimento;
                        contaCorrente.codi_empresa = contaClenteEstorno.codi_empresa.Value;
                        contaCorrente.hist_movimento = TrataString.Trunca(contaClenteEstorno.desc_movimento, 150);
                        contaCorrente.nume_documento = contaClenteEstorno.nume_documento;

                        contaClenteEstorno.cash_conta_corrente = contaCorrente;
                    }
                    else if (contaClenteEstorno.tipo_destino_movimento.Equals("D"))
                    {
                        // For destination "D", the cash-book reversal comes from
                        // GerenciadorCaixaDiario; a null result ends the method before anything is
                        // saved, and the reversal takes the cash-book entry's date.
                        cash_caixa_diario caixaDiario = Cash.Movimento.CaixaDiario.GerenciadorCaixaDiario.GeraEstorno(Contexto, contaCliente.cash_caixa_diario);
                        if (caixaDiario == null)
                            return;
                        caixaDiario.tipo_origem_movimento = (short?)(contaCliente.tipo_movimento.Equals("D") ? Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno : Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno);

                        contaClenteEstorno.cash_caixa_diario = caixaDiario;
                        contaClenteEstorno.data_movimento = caixaDiario.data_movimento;
                    }

                    // The new entry points to the original before the first save. The original's
                    // back link is set only after that save, so it stores the key the save
                    // produced.
                    contaClenteEstorno.codi_conta_estornado = contaCliente.codi_conta_cliente;
                    Contexto.cash_conta_cliente.AddObject(contaClenteEstorno);
                    Contexto.SaveChanges();

                    // When the original had a current-account entry, the old and new
                    // current-account records are linked to each other and saved by the second
                    // SaveChanges.
                    if (contaCliente.codi_conta_corrente != 0)
                    {
                        contaCliente.cash_conta_corrente.codi_conta_corrente_estorno = contaCorrente.codi_conta_corrente;
                        contaCorrente.codi_conta_corrente_estornado = contaCliente.cash_conta_corrente.codi_conta_corrente;
                    }

                    contaCliente.codi_conta_estorno = contaClenteEstorno.codi_conta_cliente;
                    Contexto.SaveChanges();

                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Lançamento ESTORNADO com sucesso.");
                }
            }
            catch (Exception ex)
            {
               // Any exception, including from the casts or either save, ends here with a message;
               // a first save that already succeeded is not undone.
               ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o estorno.", null, ex);
            }
        }

        #region ILista Members

        /// <summary>
        /// Row predicate for the text search; an empty or whitespace-only search matches every row.
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            var textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            cash_conta_cliente contaCliente = (cash_conta_cliente)o;

            string str = contaCliente.geral_relacionamento.nome_razao_social;

            if (contaCliente.data_movimento.HasValue)
            {
                str += contaCliente.data_movimento.Value.ToShortDateString();
            }

            // The value is appended with decimal's current-culture ToString, so the search must
            // use the same decimal separator.
            str += "_" + contaCliente.valo_movimento;

            // Both the search text and the row text have their accents removed. The match is
            // case-insensitive and runs against name, short date and "_" plus value.
            return TrataString.RemoveAcentos(str).IndexOf(textoPesquisa, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion
    }



    /// <summary>
    /// Each construction adds one more rule to the shared GerenciadorExclusao.RegrasExclusao list.
    /// The rule returns one line per conta-cliente entry of the relationship being deleted, or an
    /// empty string when there are none or the item is another type. It opens a new context for
    /// each check.
    /// </summary>
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            //Verifica se há lançamentos de conta corrente para o relacionamento
            GerenciadorExclusao.RegrasExclusao.Add((itemAVerificar) =>
            {
                if (itemAVerificar is geral_relacionamento)
                {
                    short codigoCadastroExcluir = (itemAVerificar as geral_relacionamento).codi_relacionamento;

                    string msgErro = "";

                    return new CashEntidades(Login.ConexaoStringCash)
                        .cash_conta_cliente
                        .Where(p => p.codi_relacionamento == codigoCadastroExcluir)
                        .ToList().Aggregate(msgErro, (current, contaReceberdoRelacionamento) => current + "Este relacionamento está vinculado a Conta Corrente de Cliente nº " + contaReceberdoRelacionamento.codi_conta_cliente + " de " +
                               contaReceberdoRelacionamento.data_movimento.Value.ToShortDateString() + ".\n");
                }
                else
                    return "";
            });
        }

    }
}
