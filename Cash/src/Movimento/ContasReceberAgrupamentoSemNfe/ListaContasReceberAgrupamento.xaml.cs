/*
 * Lists the receivable groupings of the logged-in company in a ListaBase grid, narrows them
 * through a composite filter window or the search box, and deletes a grouping after restoring its
 * receivables. The constructor builds the columns and passes Colecao to ListaBase. It also wires
 * the filter window's SelecaoSucesso event, which copies the window's Filtro here, refreshes the
 * list and rewrites the filter labels through exibeFiltrosAtivos. Deletion runs through
 * ListaBaseExcluiSelecionado. It edits the member receivables in the shared Contexto and commits
 * them, together with the removal of the grouping, in one SaveChanges call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Titanium;
using Titanium.Utilitarios;
using Titanium.Controles;
using Cash.Movimento.ContasReceberAgrupamento;

namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe
{
    public class ListaContasReceberAgrupamento : System.Windows.Controls.UserControl, ILista
    {
        private const string Titulo = "Agrupamentos de Contas a Receber";
        #region Acesso Dados

        /// <summary>
        /// The list query, the client label lookup and the deletion all use this context, so every
        /// change made by one deletion is tracked here and saved together.
        /// </summary>
        public CashEntidades Contexto;

        #endregion

        static public DateTime dataInicialAtual;
        static public DateTime dataFinalAtual;

        #region ILista

        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_AgrupamentoDeContasAReceberTL; }
        }

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<object> Colecao
        {
            // The query is limited to the company in Login.EmpresaRegistrada and sorted by newest
            // grouping date first, then by highest code within the same date.
            get
            {
                // Query que carrega os items do banco
                var colecao =
                    from o in Contexto.cash_agrupamento_conta_receber where o.codi_empresa == Login.EmpresaRegistrada.codi_empresa 
                      orderby o.data_agrupamento descending, o.codi_agrupamento_conta_receber descending select o;

                // Without a filter the query runs now into a list. With a filter, the predicate is
                // applied in memory as a lazy sequence, so it is evaluated only when enumerated.
                IEnumerable<object> lista = Filtro == null ? colecao.ToList() : colecao.Where(Filtro);
                return lista;
            }
        }

        /// <summary>
        /// The predicate comes from the composite filter window on SelecaoSucesso; null means every
        /// grouping of the company is listed.
        /// </summary>
        public Func<Object, bool> Filtro { get; set; }

        #endregion

        #region Inicializacao

        /// <summary>
        /// Construtor, cria a estrutura da lista de agrupamentos
        /// </summary>
        public ListaContasReceberAgrupamento()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            
            #region Cria Colunas
            // cria a lista de colunas pra lista de itens
            List<System.Windows.Controls.DataGridColumn> colunas = new List<System.Windows.Controls.DataGridColumn>();

            colunas.Add(new Titanium.Controles.ColunaTexto("NºLançto", new Binding("codi_agrupamento_conta_receber"), 0.1, AlinhamentoColuna.DIREITA));
            colunas.Add(new Titanium.Controles.ColunaTexto("  Emissão  ", new Binding("data_agrupamento") { StringFormat = "{0:d}" }, 0.15, AlinhamentoColuna.CENTRO));
            colunas.Add(new Titanium.Controles.ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), 0.35, AlinhamentoColuna.ESQUERDA));
            colunas.Add(new Titanium.Controles.ColunaTexto("Carteira", new Binding("cash_carteira_cobranca.abre_carteira_cobranca"), 0.05, AlinhamentoColuna.CENTRO));
            // The due date's foreground color is computed by ContasStatusForegroundConverter from
            // data_vencimento and valo_aberto together, so it reflects both the date and the open
            // amount.
            colunas.Add(new Titanium.Controles.ColunaComposta("Vencimento", @"data_vencimento", 0.15, AlinhamentoColuna.CENTRO)
                                                                {
                                                                    BindingTexto = new Binding("data_vencimento") { StringFormat = "{0:d}" },
                                                                    BindingFrente = new System.Windows.Data.MultiBinding() { Bindings = {
                                                                        new Binding("data_vencimento"),
                                                                        new Binding("valo_aberto") }, Converter = new Cash.Utilitarios.ContasStatusForegroundConverter() }
                                                                });
            colunas.Add(new Titanium.Controles.ColunaTexto("Valor Líquido", new Binding("valo_liquido") { StringFormat = "{0:n}" }, 0.1, AlinhamentoColuna.DIREITA));
            colunas.Add(new Titanium.Controles.ColunaTexto("Valor Recebido", new Binding("valo_liquidado") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA));
            colunas.Add(new Titanium.Controles.ColunaTexto("Vlr.A RECEBER", new Binding("valo_aberto") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA));
            colunas.Add(new Titanium.Controles.ColunaTexto("Baixa", new Binding("data_recebimento") { Converter = new ConversorDataNulo() }, 0.15, AlinhamentoColuna.CENTRO));
            colunas.Add(new Titanium.Controles.ColunaTexto("Status", new Binding("situ_conta"), 0.17, AlinhamentoColuna.CENTRO));
            
            #endregion

            // Criar o List Base passando a coleção e todas as colunas acima
            var listaBase = new Titanium.Controles.ListaBase(Titulo, Contexto, Colecao, colunas);

            listaBase.TipoJanelaRelatorio = typeof(Cash.Movimento.ContasReceberAgrupamento.Relatorios.RelatorioWindowAsync);
            listaBase.TipoTelaDetalhe = typeof(DetalheContasReceberAgrupamento);
            // Janela de pesquisa personalizada
            listaBase.JanelaPesquisaComposta = new SelecaoFiltroContasReceberAgrupamento();
                        
            ListaBaseTela = listaBase;
                       
            // The window's Filtro replaces the current one before the refresh, and the labels are
            // rewritten after it from the window's static current values.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };

            #region Configura botao e menu contexto
            this.ListaBaseTela.incluirButton.Click += (c, e) =>
            {
                this.ListaBaseTela.AtualizaLista(false);
            };

            // Adiciona os parametros possiveis de pesquisa     
            ListaBaseTela.AdicionaParametroPesquisa("Nº Agrupamento", "codi_agrupamento_conta_receber");

            // Four filter titles are added in order: a "Período:" caption, an empty dark magenta
            // slot, a "Cliente:" caption and an empty green slot. exibeFiltrosAtivos writes into
            // titles 1 and 3.
            this.ListaBaseTela.AdicionaNovoTituloFiltro("Período:");
            this.ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            this.ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:");
            this.ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);

            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            #endregion

            this.AddChild(ListaBaseTela);
            
            // The labels are filled once at construction from the filter window's static values,
            // before the user has chosen any filter.
            exibeFiltrosAtivos();
        }
        #endregion

        #region Metodos Eventos
        /// <summary>
        /// Builds the period text from the two static dates of the filter window: if they are
        /// equal, only that date is shown; otherwise the text reads "start a end".
        /// </summary>
        private void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content =
                SelecaoFiltroContasReceberAgrupamento.DataInicialAtual.ToShortDateString() +
                (SelecaoFiltroContasReceberAgrupamento.DataInicialAtual == SelecaoFiltroContasReceberAgrupamento.DataFinalAtual ?
                "" : " a " + SelecaoFiltroContasReceberAgrupamento.DataFinalAtual.ToShortDateString());
            ListaBaseTela.ObterTituloFiltro(3).Content = (SelecaoFiltroContasReceberAgrupamento.ClienteAtual == 0) ? "TODOS" : Contexto.geral_relacionamento.First(p => p.codi_relacionamento == SelecaoFiltroContasReceberAgrupamento.ClienteAtual).nome_razao_social;
            ListaBaseTela.ObterTituloFiltro(3).Foreground = (SelecaoFiltroContasReceberAgrupamento.ClienteAtual == 0) ? Brushes.DarkGray : Brushes.Green;
        }
        /// <summary>
        /// A grouping is deleted only when one is selected, nothing has been received on it and the
        /// user confirms. Each member receivable is then detached and its amounts and cost-center
        /// splits are recomputed, before the grouping is removed and saved.
        /// </summary>
        void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var agrupamentoSelecionado = ListaBaseTela.ItemSelecionado as cash_agrupamento_conta_receber;
            if (agrupamentoSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Agrupamento que deseja Excluir.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            else if (agrupamentoSelecionado.valo_liquidado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Agrupamento já possui RECEBIMENTOS portanto, NÃO PODE SER EXCLUÍDO.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }
            if (!MensagemAlerta.ConfirmaExclusao("o Agrupamento selecionado "))
                return;
            // The loop iterates over a copy of the grouping's item list.
            foreach (var itemContaReceber in agrupamentoSelecionado.cash_agrupamento_conta_receber_item.ToList())
            {
                // Unlinks the receivable from the grouping by setting its grouping code to 0. This
                // happens even when the lookup below finds nothing.
                itemContaReceber.cash_conta_receber.codi_agrupamento = 0;
                var contaReceber = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemContaReceber.codi_conta_receber);
                // If the receivable cannot be found by code, its amounts and splits are left
                // untouched.
                if (contaReceber == null) continue;

                #region Desfaz a baixa
                /* Remove os acrescimos e descontos feitos pelo Sistema ou pelo Usuario. */
                var acrescimo = contaReceber.cash_conta_receber_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "S");
                // Removes the first entry of type "S" and the first of type "U".
                if (acrescimo != null) Contexto.cash_conta_receber_dedu_acres.DeleteObject(acrescimo);

                var acrescimoExcluido = contaReceber.cash_conta_receber_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "U");
                if (acrescimoExcluido != null) Contexto.cash_conta_receber_dedu_acres.DeleteObject(acrescimoExcluido);
                #endregion

                #region Valores Acrescimo, Desconto, Multa e Juro
                var valorAcrescimo = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S").Sum(p => p.valo_dedu_acres);
                var valorDesconto = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U").Sum(p => p.valo_dedu_acres);
                var valorMulta = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M").Sum(p => p.valo_dedu_acres);
                var valorJuro = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres);
                #endregion
                // The net amount is documento plus multa (M), juro (J) and acréscimo (A or S),
                // minus desconto (D or U). Example: 1000 + 20 + 10 + 50 − 30 = 1050; with 400
                // received, valo_aberto becomes 650.
                contaReceber.valo_liquido = contaReceber.valo_documento + valorMulta + valorJuro + valorAcrescimo - valorDesconto;
                contaReceber.valo_liquidado = contaReceber.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
                contaReceber.valo_aberto = contaReceber.valo_liquido - contaReceber.valo_liquidado;

                #region Pega os valores de Rateio cadastrados
                var contaReceberRateios = contaReceber.cash_conta_receber_rateio;
                var contaReceberRateioTotalAlocadoEmpresa = contaReceberRateios.Sum(p => p.valo_rateio);
                // Nothing is rebalanced when there are no splits or the splits already add up to
                // the new net amount.
                if (contaReceberRateios.Count == 0 || contaReceber.valo_liquido == contaReceberRateioTotalAlocadoEmpresa)
                    continue;
                var rateioEmpresa = contaReceber.valo_liquido - contaReceberRateioTotalAlocadoEmpresa;
                #endregion

                #region Distribui o valor faltante aos centros de custo, caso exista
                // Each split gets the missing amount in proportion to its share. Example: net 100
                // with splits 30 and 50 (total 80) leaves 20, so the splits get 7.5 and 12.5 and
                // become 37.5 and 62.5. When the splits total 0, they get nothing here.
                foreach (var rateioContaReceber in contaReceberRateios)
                {
                    rateioContaReceber.valo_rateio = rateioContaReceber.valo_rateio +
                        (contaReceberRateioTotalAlocadoEmpresa == 0 ? 0 : (rateioEmpresa * rateioContaReceber.valo_rateio) / contaReceberRateioTotalAlocadoEmpresa);
                }

                contaReceberRateioTotalAlocadoEmpresa = contaReceberRateios.Sum(p => p.valo_rateio);
                var valorRestanteRateioEmpresa = contaReceber.valo_liquido - contaReceberRateioTotalAlocadoEmpresa;

                // Any difference left after the proportional step, for example from rounding or a
                // zero total, is added entirely to the last split, so the splits add up to
                // valo_liquido.
                if (valorRestanteRateioEmpresa != 0)
                {
                    var ultimoRateio = contaReceberRateios.ElementAt(contaReceberRateios.Count() - 1);
                    ultimoRateio.valo_rateio = ultimoRateio.valo_rateio + valorRestanteRateioEmpresa;
                }
                #endregion
            }
            
            Contexto.cash_agrupamento_conta_receber.DeleteObject(agrupamentoSelecionado);
            // A single save commits the unlinking, the recomputed amounts, the split changes and
            // the deletion of the grouping together.
            Contexto.SaveChanges();

            ListaBaseTela.AtualizaLista(false);
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", agrupamento excluído com sucesso", CorFundo.VERDE);
        }
        #endregion

        #region Implementacao Pesquisa
        /// <summary>
        /// An empty search accepts every item. A search that parses to a nonzero integer matches
        /// only that exact grouping code; for example "12" matches grouping 12 and not 112. Any
        /// other text is looked for, accent-free and case-sensitive, in "code_clientname".
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (string.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            // remove os acentos do texto pesquisado
            var busca = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            var itemConta = o as cash_agrupamento_conta_receber;

            string strFind = itemConta.codi_agrupamento_conta_receber.ToString();

            int intFind = 0;
            // A failed parse leaves intFind at 0, so "0" or any non-integer text falls through to
            // the text comparison.
            int.TryParse(busca, out intFind); // transforma em int, para buscar pelo codigo

            // trata a integridade do objeto, caso algum campo seja nulo
            if (intFind == 0)
            {
                if (itemConta.geral_relacionamento != null)
                    strFind = strFind + "_" + TrataString.RemoveAcentos(itemConta.geral_relacionamento.nome_razao_social);
            }
            else return (intFind == itemConta.codi_agrupamento_conta_receber);

            // se tiver virgula ou ponto, pode ser valor (money)
            if (busca.Contains(",") || busca.Contains("."))
            {
                strFind = strFind + "_" + itemConta.valo_liquido.ToString();
                return strFind.Contains(busca);
            }
            else
                return strFind.Contains(busca);
        }
        #endregion
    }
}
