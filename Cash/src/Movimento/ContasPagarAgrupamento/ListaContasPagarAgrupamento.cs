/*
 * Lists the logged company's payable groupings in a ListaBase grid and handles filtering, text
 * search and deletion. The composite search window supplies Filtro on success; the list is then
 * refreshed and the header labels are rewritten from that window's static current period and
 * client. Deleting a grouping is blocked when anything was paid. Otherwise, for each grouped
 * account, it removes the system and user adjustments, recomputes net, paid and open values, and
 * rescales the account's apportionment to the new net. Then it deletes the grouping and saves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Data.Objects;
using Cash.Utilitarios;
using System.Linq;
using System.Windows;

namespace Cash.Movimento.ContasPagarAgrupamento
{
    public class ListaContasPagarAgrupamento : UserControl, ILista
    {
        #region Propriedades
        public static DateTime dataInicialAtual;
        public static DateTime dataFinalAtual;

        const String Titulo = "Agrupamentos de Contas a Pagar";
        /// <summary>
        /// Created by the constructor; Colecao, the client lookup in exibeFiltrosAtivos and the
        /// per-account edits during deletion all go through it.
        /// </summary>
        public CashEntidades Contexto;
        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContasAPagarTL; }
        }
        public ListaBase ListaBaseTela { get; private set; }
        /// <summary>
        /// Runs a new query on every read, newest date first and then highest code. Without a
        /// filter the rows are loaded at once with ToList. With one, Where receives a Func rather
        /// than an expression, so the company's rows are fetched and Filtro is applied in memory
        /// when the result is enumerated.
        /// </summary>
        public IEnumerable<Object> Colecao
        {
            get
            {

                var lista = Contexto.cash_conta_pagar_agrupamento
                    .Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa)
                    .OrderByDescending(p => p.data_agrupamento)
                    .ThenByDescending(p => p.codi_conta_pagar_agrupamento);

                if (Filtro == null)
                    return lista.ToList();
                else
                    return lista.Where(Filtro);
            }
        }
        public Func<Object, bool> Filtro { get; set; }
        #endregion Propriedades

        public ListaContasPagarAgrupamento()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            
            // The Vencimento text color comes from ContasStatusForegroundConverter fed with the
            // due date and open value; Baixa passes a possibly empty payment date through
            // ConversorDataNulo.
            var columns = new List<DataGridColumn>
            {
             new ColunaTexto("NºLançto", new Binding("codi_conta_pagar_agrupamento"), 0.1, AlinhamentoColuna.DIREITA),
                new ColunaTexto("  Emissão  ", new Binding("data_agrupamento") { StringFormat = "{0:d}" }, 0.15, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), 0.35, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Carteira", new Binding("cash_carteira_cobranca.abre_carteira_cobranca"), 0.05, AlinhamentoColuna.CENTRO),                
                new ColunaComposta("Vencimento", "data_vencimento", 0.15, AlinhamentoColuna.CENTRO)
                {
                    BindingTexto = new Binding("data_vencimento") { StringFormat = "{0:d}" },
                    BindingFrente = new MultiBinding
                    {
                        Bindings =
                        {
                            new Binding("data_vencimento"),
                            new Binding("valo_aberto")
                        },
                        Converter = new ContasStatusForegroundConverter()
                    }
                },
                new ColunaTexto("Valor Líquido", new Binding("valo_liquido") { StringFormat = "{0:n}" }, 0.1, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Valor PAGO", new Binding("valo_liquidado") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Vlr.A PAGAR", new Binding("valo_aberto") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA),
                new ColunaTexto("Baixa", new Binding("data_pagamento") { Converter = new ConversorDataNulo() }, 0.15, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Status", new Binding("situ_conta"), 0.17, AlinhamentoColuna.CENTRO)
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, columns)
            {
                TipoTelaDetalhe = typeof(DetalheContasPagarAgrupamento),
                JanelaPesquisaComposta = new SelecaoFiltroContasPagarAgrupamento()
            };

            // Filtro is copied from the window before AtualizaLista runs, and the header labels
            // are refreshed afterwards.
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);

                exibeFiltrosAtivos();
            };
            ListaBaseTela.incluirButton.Click += (c, e) =>
            {
                ListaBaseTela.AtualizaLista(false);
            };
            ListaBaseTela.AdicionaParametroPesquisa("Nº Agrupamento", "codi_conta_pagar_agrupamento");
            // The filter titles get indexes 0 to 3 in call order: captions at 0 and 2, the period
            // at 1, the client at 3. exibeFiltrosAtivos writes to 1 and 3, so reordering these
            // calls breaks it.
            ListaBaseTela.AdicionaNovoTituloFiltro("Período:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.Green);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            this.AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        }

        void exibeFiltrosAtivos()
        {
            // A single date is shown when start and end match, otherwise "start a end".
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroContasPagarAgrupamento.DataInicialAtual.ToShortDateString();
            ListaBaseTela.ObterTituloFiltro(1).Content += SelecaoFiltroContasPagarAgrupamento.DataInicialAtual == SelecaoFiltroContasPagarAgrupamento.DataFinalAtual ? "" : " a " + SelecaoFiltroContasPagarAgrupamento.DataFinalAtual.ToShortDateString();

            ListaBaseTela.ObterTituloFiltro(3).Content = SelecaoFiltroContasPagarAgrupamento.ClienteAtual == 0 ? "TODOS" :
                Contexto.geral_relacionamento.First(p => p.codi_relacionamento == SelecaoFiltroContasPagarAgrupamento.ClienteAtual).nome_razao_social;
            ListaBaseTela.ObterTituloFiltro(3).Foreground = SelecaoFiltroContasPagarAgrupamento.ClienteAtual == 0 ? Brushes.DarkGray : Brushes.Green;
        }

        /// <summary>
        /// Warns and stops when nothing is selected or when valo_liquidado is above zero, and asks
        /// for confirmation before touching any data.
        /// </summary>
        void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            cash_conta_pagar_agrupamento contaPagarAgrupamento = ListaBaseTela.ItemSelecionado as cash_conta_pagar_agrupamento;
            if (contaPagarAgrupamento == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione o Agrupamento que deseja Excluir.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (contaPagarAgrupamento.valo_liquidado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", esse Agrupamento já possui PAGAMENTOS portanto, NÃO PODE SER EXCLUÍDO.", CorFundo.VERMELHO);
                ListaBaseTela.TextoPesquisaTextBox.Focus();
                return;
            }

            if (!MensagemAlerta.ConfirmaExclusao("o Agrupamento selecionado "))
            {
                return;
            }

            // ToList takes a fixed copy of the items, so the loop does not walk the live
            // collection while entities are deleted and edited.
            foreach (cash_conta_pagar_agrupamento_item contaPagarAgrupamentoItem in contaPagarAgrupamento.cash_conta_pagar_agrupamento_item.ToList())
            {
                //remove desconto o acréscimo as contas
                cash_conta_pagar contaPagar = Contexto.cash_conta_pagar.FirstOrDefault(p=> p.codi_conta_pagar == contaPagarAgrupamentoItem.codi_conta_pagar);
                if (contaPagar != null)
                {
                    // Only the first adjustment of type S and the first of type U are deleted;
                    // further rows of those types remain.
                    cash_conta_pagar_dedu_acres contaDescontoSistema = contaPagar.cash_conta_pagar_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "S");
                    if (contaDescontoSistema != null)
                        Contexto.cash_conta_pagar_dedu_acres.DeleteObject(contaDescontoSistema);

                    cash_conta_pagar_dedu_acres contaDescontoUser = contaPagar.cash_conta_pagar_dedu_acres.FirstOrDefault(p => p.tipo_dedu_acres == "U");
                    if (contaDescontoUser != null)
                        Contexto.cash_conta_pagar_dedu_acres.DeleteObject(contaDescontoUser);

                    //recalcular o valor total da conta
                    decimal? porcentagemDesconto = contaPagar.cash_conta_pagar_dedu_acres
                       .Where(p => p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "S")
                       .Sum(p => p.valo_dedu_acres);

                    decimal? valorDesconto = contaPagar.cash_conta_pagar_dedu_acres
                       .Where(p => p.tipo_dedu_acres == "D" || p.tipo_dedu_acres == "U")
                       .Sum(p => p.valo_dedu_acres);

                    decimal? acrescimoMulta = contaPagar.cash_conta_pagar_dedu_acres
                       .Where(p => p.tipo_dedu_acres == "M")
                       .Sum(p => p.valo_dedu_acres);

                    decimal? acrescimoJuros = contaPagar.cash_conta_pagar_dedu_acres
                       .Where(p => p.tipo_dedu_acres == "J")
                       .Sum(p => p.valo_dedu_acres);


                    // Net value = document value + M fines + J interest + the A and S sums − the D
                    // and U sums. Example: document 100, fine 2, interest 1, A/S 0 and D/U 5 gives
                    // 98.
                    contaPagar.valo_liquido = contaPagar.valo_documento + acrescimoMulta + acrescimoJuros + porcentagemDesconto - valorDesconto;

                    // Paid is re-summed from the account's payments and open is net minus paid,
                    // e.g. net 98 with 30 paid leaves 68 open.
                    contaPagar.valo_liquidado = contaPagar.cash_conta_pagar_pagamento.Sum(p => p.valo_pagamento);
                    contaPagar.valo_aberto = contaPagar.valo_liquido - contaPagar.valo_liquidado;

                    var rateio = contaPagar.cash_conta_pagar_rateio;

                    var valorRateio = rateio.Sum(p => p.valo_rateio);
                    // When the apportionment no longer adds up to the new net, each share grows by
                    // share × difference ÷ old total. Example: shares 60 and 40 with new net 110
                    // give difference 10, so they become 66 and 44.
                    if(contaPagar.valo_liquido != valorRateio)
                    {
                        // An account with no apportionment rows is left unchanged.
                        if (rateio.Count() != 0)
                        {
                            //Calcula a diferença para adequá-la
                            var diferenca = contaPagar.valo_liquido - valorRateio;

                            //Zera o total que valor líquido da conta recalculado
                            decimal? valor_total = 0;
                            
                            foreach (cash_conta_pagar_rateio cp in rateio)
                            {
                                valor_total = cp.valo_rateio;
                                valor_total = (valor_total * diferenca) / valorRateio;
                                cp.valo_rateio = cp.valo_rateio + valor_total;
                            }

                            //Verifica se houve diferença no total
                            valor_total = rateio.Sum(p => p.valo_rateio);
                            diferenca = contaPagar.valo_liquido - valor_total;

                            // Any residue left by the decimal division goes to the last row in
                            // enumeration order, so the shares sum exactly to the net value.
                            if(diferenca!=0)
                            {
                                cash_conta_pagar_rateio ultConta = rateio.ElementAt(rateio.Count() - 1);
                                ultConta.valo_rateio = ultConta.valo_rateio + diferenca;
                            }
                        }
                    }
                }
            }

            ((CashEntidades)ListaBaseTela.Contexto).cash_conta_pagar_agrupamento.DeleteObject((cash_conta_pagar_agrupamento)ListaBaseTela.ItemSelecionado);

            // Nothing above writes to the database; the adjustment deletions, recalculated
            // accounts and grouping deletion are only tracked changes until a SaveChanges.
            ListaBaseTela.Contexto.SaveChanges();
            ListaBaseTela.AtualizaLista(false);
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", agrupamento excluído com sucesso", CorFundo.VERDE);
        }

        /// <summary>
        /// Empty text matches every row. Accents are stripped first. Text that parses as a nonzero
        /// integer matches only that exact code, so 57 finds 57 but not 157. Other text, including
        /// 0, is searched case-sensitively as a substring of "code_name".
        /// </summary>
        public bool AplicaPesquisa(object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;

            string t = ListaBaseTela.TextoPesquisa.RemoveAcentos();

            cash_conta_pagar_agrupamento contaPagarAgrupamento = o as cash_conta_pagar_agrupamento;

            string textoAComparar = contaPagarAgrupamento.codi_conta_pagar_agrupamento.ToString();
            int codigoPesquisado;

            int.TryParse(t, out codigoPesquisado);

            if (codigoPesquisado == 0)
            {
                if (contaPagarAgrupamento.geral_relacionamento != null)
                    textoAComparar += "_" + contaPagarAgrupamento.geral_relacionamento.nome_razao_social.RemoveAcentos();               
            }
            else
                return codigoPesquisado == contaPagarAgrupamento.codi_conta_pagar_agrupamento;

            // A comma or dot in the text also appends valo_liquido as formatted by the current
            // culture, so a typed amount can match the net value.
            if (t.Contains(",") || t.Contains("."))
                textoAComparar += "_" + contaPagarAgrupamento.valo_liquido.ToString();

            return textoAComparar.Contains(t);
        }
    }
}
