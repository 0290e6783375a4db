/*
 * Lists rows of supra_departamento_produto for a combo box, keyed numerically by
 * codi_departamento_produto, labelled with the name and ordered by name. The parameterless
 * constructor loads all rows. The other takes an Expression predicate and can put a leading item
 * first.
 */
using Titanium;
using Titanium.Controles;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class EmpreendimentoItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EmpreendimentoItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // The rows are sorted by name in the query itself, so no client-side sort is
                // needed.
                var registro = from p in database.supra_departamento_produto
                               orderby p.nome_departamento_produto
                               select p;
                foreach (var i in registro)
                {

                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_departamento_produto, texto = i.nome_departamento_produto });
                }
            }
        }
        /// <summary>
        /// This predicate is an Expression, so Where binds to the Queryable overload and the filter
        /// and ordering are sent as part of the database query. The predicate may use only members
        /// that LINQ to Entities can translate, or enumeration throws.
        /// </summary>
        public EmpreendimentoItem(Expression<Func<supra_departamento_produto, bool>> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                var registro = from p in database.supra_departamento_produto.Where(filtro)
                               orderby p.nome_departamento_produto
                               select p;
                foreach (var i in registro)
                {
                    string descriptionDepartamento;
                    
                        // The label is just the department name, the same as in the parameterless
                        // constructor.
                        descriptionDepartamento = i.nome_departamento_produto;

                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_departamento_produto, texto = descriptionDepartamento });

                }
            }
            // This runs after the context is disposed. It inserts at index 0, with arguments null
            // and 0, only when primeiroItem is non-empty.
            if (!String.IsNullOrEmpty(primeiroItem))
                this.ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
        }
    }
}
