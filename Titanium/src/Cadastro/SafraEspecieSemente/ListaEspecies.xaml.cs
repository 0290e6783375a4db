/*
 * Searchable list of plant species, built on ListaBase with name and scientific-name columns and
 * DetalheEspecies as the detail screen. It opens its own context and passes ListaBase the species
 * sorted by name. Deletion asks for confirmation, then removes the selected entity and saves
 * straight away. AplicaPesquisa is the per-item search test, matching the search text against the
 * species name without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class ListaEspecies : System.Windows.Controls.UserControl, ILista
    {
        private const String Titulo = "Espécies de Plantas";

        public Titanium.Controles.ListaBase ListaBaseTela { get; private set; }

        /// <summary>
        /// Each list instance opens its own context; deletes and saves go through it.
        /// </summary>
        public TitaniumEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL; }
        }


        public IEnumerable<object> Colecao
        {
            get
            {
                var Query = from p in Contexto.farms_especie
                            orderby p.nome_especie
                            select p;

                // Without a filter, the query runs once and returns a list. With a filter,
                // Func<Object, bool> makes Where run in memory, so the database query runs again
                // every time the result is enumerated.
                return Filtro == null ? Query.ToList() : Query.Where(Filtro);
            }
        }


        public Func<Object, bool> Filtro { get; set; }


        public ListaEspecies()
        {
            Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);

            List<System.Windows.Controls.DataGridColumn> colunas = new List<System.Windows.Controls.DataGridColumn>()
            {
                new ColunaTexto("Espécie de Planta", new System.Windows.Data.Binding("nome_especie") { }, 0.5, AlinhamentoColuna.ESQUERDA),
                new ColunaTexto("Nome Científico", new System.Windows.Data.Binding("nome_cientifico") { }, 0.5, AlinhamentoColuna.ESQUERDA)
            };

            // Colecao is read here, while Filtro is still null, so ListaBase receives an already
            // loaded, name-sorted list.
            ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
            ListaBaseTela.TipoTelaDetalhe = typeof(DetalheEspecies);
            this.AddChild(ListaBaseTela);
            ListaBaseTela.ExcluiSelecionado += new EventHandler(ListaBaseExcluiSelecionado);
        }

        private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
        {
            if (MensagemAlerta.ConfirmaExclusao("a Espécie selecionada "))
            {
                (ListaBaseTela.Contexto as TitaniumEntidades).farms_especie.DeleteObject((farms_especie)ListaBaseTela.ItemSelecionado);
                ListaBaseTela.Contexto.SaveChanges();
                MessageBox.Show("Item excluído com sucesso");
            }
        }

        public bool AplicaPesquisa(object o)
        {
            var textoPesquisa = ListaBaseTela.TextoPesquisa;
            // The search text and the name are both upper-cased, so the match ignores case. A
            // null nome_especie throws.
            return string.IsNullOrWhiteSpace(textoPesquisa) || (o as farms_especie).nome_especie.ToUpper().Contains(textoPesquisa.Trim().ToUpper());
        }

        public void AbrePesquisaComposta()
        {
        }
    }
}
