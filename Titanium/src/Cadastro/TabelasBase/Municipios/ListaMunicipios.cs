using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.TabelasBase.Municipios
{
    public class ListaMunicipios : UserControl, ILista
    {
        private const string Titulo = "Estados e Municipios";

        /// <summary>
        /// Static, so the state filter set by the last constructor call applies to every
        /// ListaMunicipios instance.
        /// </summary>
        public static string FiltroUF = "";

        public TitaniumEntidades Contexto;
        
        public Enum PermissaoTela { get { return Permissoes.Titanium_Cadastro_MunicipiosTL; } } // Todas as telas devem implementar a sua propriedade de permissões
        
        public ListaBase ListaBaseTela { get; private set; } // Responsável por gerenciar os botões de Pesquisa, Inclusão, Exclusão, e Relatório

        public IEnumerable<object> Colecao
        {
            get
            {
                // An empty FiltroUF means every state; the query runs immediately and rows are
                // sorted by municipality name.
                var municipios = Contexto.sistema_municipio.Where(p=> FiltroUF == "" || p.esta_municipio == FiltroUF).OrderBy(p => p.nome_municipio).ToList();

                // The search filter runs in memory over the list already loaded.
                return Filtro == null ? municipios : municipios.Where(Filtro);
            }
        }
        public Func<object, bool> Filtro { get; set; } // Função responsável pela pesquisa, que será executada quando o usuário clikar no botão Pesquisar

        public ListaMunicipios(string filtroUF)
        {
            FiltroUF = filtroUF;

            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            var definicaoColunas = new List<DataGridColumn>
                                       {
                                           new ColunaTexto("Código IBGE",new Binding("codi_ibge"),       0.1 ,AlinhamentoColuna.ESQUERDA),
                                           new ColunaTexto("Nome",new Binding("nome_municipio"),         0.4, AlinhamentoColuna.ESQUERDA),
                                           new ColunaTexto("UF",new Binding("esta_municipio"),           0.2, AlinhamentoColuna.ESQUERDA)
                                       };

            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, definicaoColunas);

            // Report and delete buttons are hidden, so this list is read-only for those actions.
            ListaBaseTela.relatorioButton.Visibility = System.Windows.Visibility.Collapsed;

            ListaBaseTela.excluirButton.Visibility = System.Windows.Visibility.Collapsed;

            AddChild(ListaBaseTela);
        }

        public bool AplicaPesquisa(object o)
        {
            // Accents are removed from both sides, and both sides are upper-cased,
            // so the search ignores case.
            string textoTemp = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa);

            bool temTexto = !string.IsNullOrWhiteSpace(textoTemp);

            return (!temTexto) || TrataString.RemoveAcentos(((sistema_municipio)o).nome_municipio).ToUpper().Contains(textoTemp.ToUpper());
        }

        public void AbrePesquisaComposta() { }
        //Esta função será invocada todas as vezes que o usuário clickar no botão pesquisa, ela pode ser utilizada para abrir uma tela de consulta com mais filtros e outras opções. Caso não seja utilizada, deixe como está


    }
}
