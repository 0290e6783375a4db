/*
 * Supplies combo-box items for product departments. The ListaItemCaixaBase base class is given a
 * context factory, the supra_departamento_produto set and a projection to ItemCaixaCombinacao. The
 * constructor passes its filter and first-item text to the base unchanged.
 */
using System;
using System.Linq.Expressions;
using Titanium;
using Titanium.Utilitarios;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class DepartamentoProdutoItem : ListaItemCaixaBase<supra_departamento_produto, CashEntidades>
    {
        /// <summary>
        /// The parameterless form passes null for both the filter and the first-item text.
        /// </summary>
        public DepartamentoProdutoItem() : base(null, null) { }

        public DepartamentoProdutoItem(Expression<Func<supra_departamento_produto, bool>> filtro, String primeiroItem)
            : base(filtro, primeiroItem)
        {
        }

        protected override CashEntidades CriarContexto()
        {
            return new CashEntidades(Titanium.Login.ConexaoStringCash);
        }

        protected override System.Linq.IQueryable<supra_departamento_produto> ObterDbSet(CashEntidades contexto)
        {
            return contexto.supra_departamento_produto;
        }

        protected override Expression<Func<supra_departamento_produto, ItemCaixaCombinacao>> ExpressaoProjecao()
        {
            // The department code is narrowed to Int16 to fill chaveNumerica, and the department
            // name becomes the item text.
            return x => new ItemCaixaCombinacao() { chaveNumerica = Convert.ToInt16(x.codi_departamento_produto), texto = x.nome_departamento_produto };
        }

    }
}
