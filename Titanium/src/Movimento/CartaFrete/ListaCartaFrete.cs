/*
 * List screen for freight letters, built on ListaBase. The constructor creates its own context and
 * sets up the grid columns, the search parameters, the filter labels and a print button. A
 * successful pick in the composite filter dialog stores its predicate in Filtro, updates the
 * period label and reloads the list. Colecao returns the registered company's letters within the
 * date range held in SelecaoFiltroCartaFrete's static dates, newest first; while no filter is set
 * it first works that range out from the data. AplicaPesquisa is the text-search predicate, and
 * deleting and printing act on the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using CrystalDecisions.CrystalReports.Engine;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Movimento.CartaFrete.Relatorios;

namespace Titanium.Movimento.CartaFrete
{
    public class ListaCartaFrete : UserControl, ILista
    {
        private const string Titulo = "Carta Frete";

        public ListaCartaFrete()
        {
            // Each list owns its own context, which is passed to ListaBase and used by Colecao and
            // by printing.
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            IEnumerable<DataGridColumn> ColunasGrid = new List<DataGridColumn>()
                            {
                                new ColunaTexto("NºCarta Frete", new Binding("codi_carta_frete"), 0.07, AlinhamentoColuna.DIREITA),
                                new ColunaTexto("D a t a", new Binding("data_carta_frete") { StringFormat = "{0:d}" }, 0.1, AlinhamentoColuna.ESQUERDA),
                                new ColunaTexto("Nº NF", new Binding("nume_nota_fiscal"), 0.07, AlinhamentoColuna.ESQUERDA),
                                new ColunaTexto("Cliente", new Binding("geral_relacionamento.nome_razao_social"), 0.20, AlinhamentoColuna.ESQUERDA),
                                new ColunaTexto("Transportador", new Binding("geral_transportador.nome_transportador"), 0.18, AlinhamentoColuna.ESQUERDA),
                                new ColunaTexto("Qtde ", new Binding("qtde_carga") { StringFormat = "{0:n3}" }, 0.12, AlinhamentoColuna.DIREITA),
                                new ColunaTexto("Un", new Binding("unid_medida"), 0.12, AlinhamentoColuna.DIREITA),
                                new ColunaTexto("Frete TOTAL", new Binding("valo_total_frete") { StringFormat = "{0:n3}" }, 0.12, AlinhamentoColuna.DIREITA),
                            };

            // Passing Colecao evaluates the getter right here; Filtro is still null, so the
            // default date range is computed and stored before exibeFiltrosAtivos reads it.
            ListaBaseTela = new ListaBase(Titulo,
                Contexto,
                Colecao,
                ColunasGrid)
            {
                TipoTelaDetalhe = typeof(DetalheCartaFrete),
                JanelaPesquisaComposta = new SelecaoFiltroCartaFrete()
            };

            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (s, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                exibeFiltrosAtivos();
                ListaBaseTela.AtualizaLista(false);
            };

            ListaBaseTela.OcultaBotaoRelatorio = true;

            ListaBaseTela.AdicionaParametroPesquisa("Nº Carta Frete", "codi_carta_frete");
            ListaBaseTela.AdicionaParametroPesquisa("Data", "data_carta_frete");
            ListaBaseTela.AdicionaParametroPesquisa("Transportador", "geral_transportador.nome_transportador");
            ListaBaseTela.AdicionaParametroPesquisa("Cliente", "geral_relacionamento.nome_razao_social");

            // Labels are added in label/value pairs, so the values sit at indices 1, 3 and 5; this
            // class writes only index 1, the period.
            ListaBaseTela.AdicionaNovoTituloFiltro("Período:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.DarkMagenta);
            ListaBaseTela.AdicionaNovoTituloFiltro("Transportador:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Green);
            ListaBaseTela.AdicionaNovoTituloFiltro("Cliente:", frente: Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", frente: Brushes.Green);


            ListaBaseTela.AdicionaNovoBotaoOperacao("Imprimir Carta Frete", "Ctrl P", imprimirRomaneioButton_Click, ListaBase.AlinhamentoBotao.DIREITA);
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;

            AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        }

        private void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroCartaFrete.DataInicialAtual.ToShortDateString();
            // When both dates are equal one date is shown; otherwise the text reads "start a end".
            ListaBaseTela.ObterTituloFiltro(1).Content += SelecaoFiltroCartaFrete.DataInicialAtual == SelecaoFiltroCartaFrete.DataFinalAtual ? "" : " a " +
                 SelecaoFiltroCartaFrete.DataFinalAtual.ToShortDateString();
        
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            var itemSelecionado = (geral_carta_frete)ListaBaseTela.ItemSelecionado;

            // Deletion goes ahead only if the user confirms; otherwise the handler returns without
            // touching the context.
            if (!MensagemAlerta.ConfirmaExclusao("a Romaneio de Madeira Serrada Nº " + itemSelecionado.codi_carta_frete ))
                return;

            (ListaBaseTela.Contexto as TitaniumEntidades).geral_carta_frete.DeleteObject((geral_carta_frete)ListaBaseTela.ItemSelecionado);
            try
            {
                // The delete is saved at once through the list's context; a failure is reported
                // through ExcecaoValrazo instead of being thrown.
                ListaBaseTela.Contexto.SaveChanges();

                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Ok. Carta Frete excluída com sucesso",
                    CorFundo.ROXO, 0);
            }
            catch (Exception ex)
            {
                ExcecaoValrazo.mostrarMensagem("Falha ao Excluir Carta Frete.", null, ex);
            }
        }

        private void imprimirRomaneioButton_Click(object sender, EventArgs e)
        {
            // Printing uses the grid's selected row, and with no selection it warns the user and
            // stops.
            var itemSelecionado = (geral_carta_frete)ListaBaseTela.GridPesquisa.SelectedItem;

            if (itemSelecionado == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", selecione uma Carta Frete para Imprimir.", CorFundo.VERMELHO, 0);
                return;
            }

            var codigoCartaFrete = itemSelecionado.codi_carta_frete;
            // The letter is read again by its code from this list's context before being wrapped
            // in a CartaFreteItem for the report.
            var itemCartaFreteAtual = Contexto.geral_carta_frete.First(p => p.codi_carta_frete == codigoCartaFrete);

            RelatorioBase relatorioBase = new RelatorioBase(Titulo, " ", new EspelhoCartaFrete(), false)
            {
                FonteDeDadosLocal = true
            };
            List<CartaFreteItem> romaneiosMaoObra = new List<CartaFreteItem>();

            romaneiosMaoObra.Add(new CartaFreteItem(itemCartaFreteAtual));

            relatorioBase.Parametros.Clear();
            relatorioBase.ClasseRelatorio.SetDataSource(romaneiosMaoObra);
            new Report(relatorioBase, true);
        }

        public bool AplicaPesquisa(object o)
        {
            // An empty or blank search text accepts every row.
            if (string.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
                return true;

            // Accents are removed from both the typed text and the searched text; the Contains
            // match that follows is still case-sensitive.
            string textoPesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            geral_carta_frete romaneioMadeiraSubstAtual = o as geral_carta_frete;

            // A letter with no client or no carrier contributes an empty name to the search text.
            string filtro = romaneioMadeiraSubstAtual.geral_relacionamento?.nome_razao_social ?? "";
            filtro += romaneioMadeiraSubstAtual.data_carta_frete.ToString();
            filtro += romaneioMadeiraSubstAtual.geral_transportador?.nome_transportador;

            // The cases match the order of the four AdicionaParametroPesquisa calls: 0 adds the
            // letter number, 1 (date) adds nothing, 2 replaces everything with the carrier name
            // alone, and 3 adds the client name a second time.
            switch (ListaBaseTela.ParametroPesquisaComboBox.SelectedIndex)
            {
                case 0:
                    filtro += romaneioMadeiraSubstAtual.codi_carta_frete.ToString();
                    break;
                case 1:
                    break;
                case 2:
                    filtro = romaneioMadeiraSubstAtual.geral_transportador?.nome_transportador ?? "";
                    break;
                case 3:
                    filtro += romaneioMadeiraSubstAtual.geral_relacionamento?.nome_razao_social;
                    break;
            }

            return TrataString.RemoveAcentos(filtro).Contains(textoPesquisa);
        }

        public Enum PermissaoTela => Permissoes.Titanium_Movimento_CartaFreteTL;
        public ListaBase ListaBaseTela { get; private set; }
        public TitaniumEntidades Contexto;
        public IEnumerable<object> Colecao
        {
            get
            {
                // Default range: the first day of the current month up to today. For example, if
                // no letter is dated on or after the 1st and the latest letter is from the 20th of
                // last month, the range starts on that 20th. These probes look at every letter in
                // the set, whatever its company.
                if (Filtro == null)
                {
                    DateTime dataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    DateTime dataFinal = DateTime.Today;

                    if (!Contexto.geral_carta_frete.Any(p => p.data_carta_frete >= dataInicial))
                    {
                        var maiorData = Contexto.geral_carta_frete.Max(p => p.data_carta_frete);
                        if (maiorData.HasValue)
                            dataInicial = maiorData.Value;
                    }
                    var maiorDataFinal = Contexto.geral_carta_frete.Max(p => p.data_carta_frete);

                    dataFinal = maiorDataFinal.HasValue ? maiorDataFinal.GetValueOrDefault() : DateTime.Today;
                    SelecaoFiltroCartaFrete.DataInicialAtual = dataInicial;
                    // The end date is the latest letter date, but never earlier than today.
                    SelecaoFiltroCartaFrete.DataFinalAtual = dataFinal < DateTime.Today ? DateTime.Today : dataFinal;
                }

                // The company and both static dates are read when the query runs, so a later
                // reload picks up new dates from the filter dialog.
                var selecao = Contexto.geral_carta_frete.Where(p =>
                    p.codi_empresa == Login.EmpresaRegistrada.codi_empresa &&
                                     p.data_carta_frete >= SelecaoFiltroCartaFrete.DataInicialAtual &&
                                     p.data_carta_frete <= SelecaoFiltroCartaFrete.DataFinalAtual)
                                     .OrderByDescending(p => p.data_carta_frete)
                                     .ThenByDescending(p => p.codi_carta_frete);

                // Without a filter the query runs at once and becomes a list. With one, the Func
                // predicate is applied in memory over the database rows and is only evaluated when
                // the result is enumerated.
                return Filtro == null ? selecao.ToList() as IEnumerable<object> : selecao.Where(Filtro);
            }
        }

        /// <summary>
        /// Stays null until the filter dialog reports a successful pick.
        /// </summary>
        public Func<object, bool> Filtro { get; set; }

    }
}
