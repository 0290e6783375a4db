using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.ContaOperacional
{
    /// <summary>
    /// Lista das contas operacionais (plano de contas), pela ordem do código extendido; o filtro, quando
    /// informado, limita as contas mostradas (ex.: só as de despesa do centro de custo atual).
    /// </summary>
    public class ListaContaOperacional : UserControl, ILista
    {
        private const string Titulo = "Contas Operacionais";
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_ContaOperacionalTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {
                var queryable = Contexto.cash_conta_operacional.OrderBy(p => p.nume_codigo_extendido);
                return Filtro == null ? queryable.ToList() : queryable.Where(Filtro);
            }
        }

        public Func<Object, bool> Filtro { get; set; }

        public ListaContaOperacional(Func<Object, bool> filtro = null)
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
            Filtro = filtro;

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Código", new Binding("nume_codigo_extendido"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Reduzido", new Binding("nume_codigo_reduzido"), 0.1, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome da Conta", new Binding("nome_conta_operacional"), 0.6, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Natureza", new Binding("tipo_natureza_conta"), 0.1, AlinhamentoColuna.CENTRO),
            };
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheContaOperacional) };
            AddChild(ListaBaseTela);
        }

        /// <summary>Pesquisa pelo texto digitado no nome ou nos códigos, sem considerar acentos.</summary>
        public bool AplicaPesquisa(Object o)
        {
            string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa.Trim().ToUpper(), null);
            string campos = ((cash_conta_operacional)o).nome_conta_operacional + ((cash_conta_operacional)o).nume_codigo_extendido + ((cash_conta_operacional)o).nume_codigo_reduzido;
            return string.IsNullOrWhiteSpace(texto) || TrataString.RemoveAcentos(campos.ToUpper(), null).Contains(texto);
        }
    }
}
