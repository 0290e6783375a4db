/*
 * Lists manual cash-journal apportionment accounts for a combo box, keyed numerically by
 * codi_conta, labelled with the account name and sorted by name after a caller-supplied predicate.
 * The one-argument constructor delegates to the two-argument one with an empty leading text, so it
 * never gets a leading entry.
 */
using Titanium;
using Titanium.Controles;
using System;
using System.Linq;
using System.Linq.Expressions;
namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class ContaRateioCaixaManualItem
    {

        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ContaRateioCaixaManualItem(Func<cash_caixa_diario_manual_conta_rateio, bool> filtro)
        {
            // Builds a second instance and takes its list. The empty string makes the
            // IsNullOrEmpty check skip the leading item.
            ListaItens = new ContaRateioCaixaManualItem(filtro, "").ListaItens;
        }
        public ContaRateioCaixaManualItem(Func<cash_caixa_diario_manual_conta_rateio, bool> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // The Func predicate makes Where run in memory over every row, and the ordering by
                // name also happens in memory.
                var registro = from p in database.cash_caixa_diario_manual_conta_rateio.Where(filtro)
                               orderby p.nome_conta
                               select p;
                foreach (var i in registro)
                {

                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_conta, texto = i.nome_conta });
                }
                // A non-empty primeiroItem goes in at index 0 with arguments null and 0, even when
                // the query returned no rows.
                if (!String.IsNullOrEmpty(primeiroItem))
                    this.ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
