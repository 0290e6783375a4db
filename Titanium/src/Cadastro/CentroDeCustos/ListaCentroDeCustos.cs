using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.CentroDeCustos
{
    /// <summary>
    /// Lista dos centros de custo, pela ordem do código reduzido, com a listagem em relatório.
    /// </summary>
    public class ListaCentroDeCustos : UserControl, ILista
    {
        private const string Titulo = "Centros de Custo";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_CentroDeCustosTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {
                var queryable = Contexto.cash_centro_custo.OrderBy(p => p.nume_codigo_reduzido);
                return Filtro == null ? queryable.ToList() : queryable.Where(Filtro);
            }
        }

        public Func<Object, bool> Filtro { get; set; }

        public ListaCentroDeCustos()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("nume_codigo_reduzido"), 0.15, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Centro de Custo", new Binding("nome_centro_custo"), 0.85, AlinhamentoColuna.ESQUERDA),
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow) };
            AddChild(ListaBaseTela);
        }

        /// <summary>Pesquisa pelo texto digitado no nome ou nos códigos, sem considerar acentos.</summary>
        public bool AplicaPesquisa(Object o)
        {
            string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa.Trim().ToUpper(), null);
            string campos = ((cash_centro_custo)o).nome_centro_custo + ((cash_centro_custo)o).nume_codigo_reduzido;
            return string.IsNullOrWhiteSpace(texto) || TrataString.RemoveAcentos(campos.ToUpper(), null).Contains(texto);
        }
    }
}
