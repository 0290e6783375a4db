using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos
{
    /// <summary>
    /// Lista dos relacionamentos por razão social: 'C' clientes, 'F' fornecedores, 'T' todos. O tipo
    /// fica em FiltroRelacionamentoTipo, que as telas de detalhe e de relatório abertas dela leem.
    /// </summary>
    public class ListaRelacionamentos : UserControl, ILista
    {
        private const string Titulo = "Relacionamentos";
        public TitaniumEntidades Contexto;

        public static char FiltroRelacionamentoTipo = 'T';

        public Enum PermissaoTela => Permissoes.Titanium_Cadastro_RelacionamentosTL;

        public ListaBase ListaBaseTela { get; private set; }

        public IEnumerable<Object> Colecao
        {
            get
            {
                var tipo = FiltroRelacionamentoTipo.ToString();
                var queryable = FiltroRelacionamentoTipo == 'T'
                    ? Contexto.geral_relacionamento.OrderBy(p => p.nome_razao_social)
                    : Contexto.geral_relacionamento.Where(p => p.tipo_relacionamento.Contains(tipo)).OrderBy(p => p.nome_razao_social);
                return Filtro == null ? queryable.ToList() : queryable.Where(Filtro);
            }
        }

        public Func<Object, bool> Filtro { get; set; }

        public ListaRelacionamentos(char tipoRelacionamento)
        {
            FiltroRelacionamentoTipo = tipoRelacionamento;
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var colunas = new List<DataGridColumn>
            {
                new ColunaTexto("Cód", new Binding("codi_relacionamento"), 0.08, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Razão Social", new Binding("nome_razao_social"), 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome de Fantasia", new Binding("nome_fantasia"), 0.35, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CPF", new Binding("nume_cpf"), 0.17, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("CNPJ", new Binding("nume_cnpj"), 0.2, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Telefone", new Binding("fone_primario"), 0.15, AlinhamentoColuna.ESQUERDA),
            };
            ListaBaseTela = new ListaBase(tipoRelacionamento == 'C' ? "Clientes" : tipoRelacionamento == 'F' ? "Fornecedores" : Titulo, Contexto, Colecao, colunas)
            {
                TipoTelaDetalhe = typeof(DetalheRelacionamentos),
                TipoJanelaRelatorio = typeof(Relatorios.RelatorioWindow)
            };
            AddChild(ListaBaseTela);
        }

        /// <summary>Pesquisa pelo texto digitado na razão social, no nome de fantasia, no CPF ou no CNPJ, sem considerar acentos.</summary>
        public bool AplicaPesquisa(Object o)
        {
            var relacionamento = (geral_relacionamento)o;
            string texto = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa.Trim().ToUpper(), null);
            string campos = relacionamento.nome_razao_social + relacionamento.nome_fantasia + relacionamento.nume_cpf + relacionamento.nume_cnpj;
            return string.IsNullOrWhiteSpace(texto) || TrataString.RemoveAcentos(campos.ToUpper(), null).Contains(texto);
        }
    }
}
