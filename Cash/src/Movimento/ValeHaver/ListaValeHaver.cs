using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ValeHaver
{
    /// <summary>
    /// List of the vale-haver vouchers (written: the folder had the detail grid and the list's filter,
    /// SelecaoFiltroValeHaver, but no list), in the form of the other Movimento lists: issued in the filter's period.
    /// </summary>
    public class ListaValeHaver : UserControl, ILista
    {
        private const string Titulo = "Controle de Vale Haver";
        public CashEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Cash_Movimento_ControleDeValeHaverTL;
        public ListaBase ListaBaseTela { get; private set; }
        public Func<object, bool> Filtro { get; set; }

        public IEnumerable<object> Colecao
        {
            get
            {
                var retorno = Contexto.cash_vale_haver.OrderBy(p => p.data_emissao).ToList();
                return Filtro == null ? retorno : retorno.Where(Filtro);
            }
        }

        public ListaValeHaver()
        {
            Contexto = new CashEntidades(Login.ConexaoStringCash);
            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto(" Nº ", new Binding("codi_vale_haver"), 0.08, AlinhamentoColuna.DIREITA),
                new ColunaTexto(" Emissão ", new Binding("data_emissao") { StringFormat = "{0:d}" }, 0.1, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Histórico", new Binding("obse_vale_haver"), 0.4, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Baixa", new Binding("data_baixa") { Converter = new ConversorDataNulo() }, 0.1, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Cancelado", new Binding("stat_cancelado") { Converter = new ConversorLogicoSimVazio() }, 0.08, AlinhamentoColuna.CENTRO),
                new ColunaTexto("Valor", new Binding("valo_vale_haver") { StringFormat = "{0:n}" }, 0.12, AlinhamentoColuna.DIREITA)
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheValeHaver),
                JanelaPesquisaComposta = new SelecaoFiltroValeHaver()
            };
            ListaBaseTela.AbrePrimeiroJanelaPesquisaComposta = true;
            ListaBaseTela.JanelaPesquisaComposta.SelecaoSucesso += (c, e) =>
            {
                Filtro = ListaBaseTela.JanelaPesquisaComposta.Filtro;
                ListaBaseTela.AtualizaLista(false);
                exibeFiltrosAtivos();
            };
            ListaBaseTela.AdicionaParametroPesquisa("Nº", "codi_vale_haver", "A");
            ListaBaseTela.AdicionaParametroPesquisa("Histórico", "obse_vale_haver");
            ListaBaseTela.AdicionaNovoTituloFiltro("Emissão:", null, Brushes.Black);
            ListaBaseTela.AdicionaNovoTituloFiltro("", null, Brushes.DarkMagenta);
            AddChild(ListaBaseTela);
            exibeFiltrosAtivos();
        }

        public bool AplicaPesquisa(object o)
        {
            if (String.IsNullOrEmpty(ListaBaseTela.TextoPesquisa)) return true;
            var pesquisa = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa).ToUpper();
            var vale = (cash_vale_haver)o;
            return (vale.codi_vale_haver + "_" + TrataString.RemoveAcentos((vale.obse_vale_haver ?? "").ToUpper()) + "_" + vale.valo_vale_haver).Contains(pesquisa);
        }

        private void exibeFiltrosAtivos()
        {
            ListaBaseTela.ObterTituloFiltro(1).Content = SelecaoFiltroValeHaver.DataInicialAtual.ToShortDateString()
                + (SelecaoFiltroValeHaver.DataInicialAtual == SelecaoFiltroValeHaver.DataFinalAtual ? "" : " a " + SelecaoFiltroValeHaver.DataFinalAtual.ToShortDateString());
        }
    }
}
