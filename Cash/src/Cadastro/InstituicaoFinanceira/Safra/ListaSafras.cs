/*
 * Lists harvest seasons through a ListaBase, using its own context, two columns and a collection
 * sorted by season name. Seasons cannot be added, edited or deleted here: the edit popup hook and
 * the delete handler only show an orange alert addressed to the current user. AplicaPesquisa
 * matches rows by season name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium;

namespace Cash.Cadastro.InstituicaoFinanceira.Safra
{
    public class ListaSafras : System.Windows.Controls.UserControl, ILista
    {
        const string Titulo = "Safras";
        public static farms_safra SafraAtual;
        public CashEntidades Contexto;

        public System.Enum PermissaoTela => Permissoes.Cash_Cadastro_CentroDeCustosTL;



        public IEnumerable<object> Colecao
        {
            get
            {
                // ToList runs the query at once, so each read of Colecao works on an in-memory
                // snapshot and any filter is applied to that snapshot.
                var lista = Contexto.farms_safra.OrderBy(p => p.nome_safra).ToList();

                if (Filtro == null)
                    return lista.ToList<object>();

                return lista.Where<object>(Filtro);
            }
        }

        public System.Func<object, bool> Filtro { get; set; }
        public ListaBase ListaBaseTela { get; private set; }

        public ListaSafras()
        {
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);

            var listaColunas = new List<DataGridColumn>()
            {
                new ColunaTexto("Safra", new Binding("nome_safra"), 1.0),
                new ColunaTexto("Nome Reg. M.A.P.A. (p/ Etiquetas)", new Binding("nome_registro_mapa"), 1.0),
            };
            
            ListaBaseTela = ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, listaColunas);
            // Deletion requests reach a handler that only warns and removes nothing.
            ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
            AddChild(ListaBaseTela);
        }


        /// <summary>
        /// Both arguments are ignored; every add or edit attempt gets the same warning.
        /// </summary>
        public void InicializaPopupEdicao(bool estaAdicionando, object itemEdicao)
        {
            MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Inclusão, Alteração e Exclusão de Safra SOMENTE pelo Farm-S.", CorFundo.LARANJA);
        }

        void ListaBaseExcluiSelecionado(object sender, System.EventArgs e)
        {
            MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", Inclusão, Alteração e Exclusão de Safra SOMENTE pelo Farm-S.", CorFundo.LARANJA);
        }

        public bool AplicaPesquisa(object o)
        {
            string pesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
            // As in the other lists, the text and the season name are upper-cased; empty text
            // matches everything.
            return pesquisa.Length == 0 || ((farms_safra)o).nome_safra.ToUpper().Contains(pesquisa);
        }
    }
}
