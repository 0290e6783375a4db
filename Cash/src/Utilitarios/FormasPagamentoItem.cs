/*
 * Lists payment methods for a combo box, keyed numerically by codi_forma_pagamento and sorted by
 * description. The parameterless constructor loads all rows untracked into a list before building
 * items. The filtered constructor applies a predicate in memory, appends the code to each label,
 * and can put a leading item first.
 */
using Titanium;
using Titanium.Controles;
using System;
using System.Data.Entity;
using System.Linq;

namespace Cash.Utilitarios
{
    public class FormasPagamentoItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        public FormasPagamentoItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // AsNoTracking skips change tracking, since the rows are only read. ToList runs
                // the query once and materialises every row before the loop.
                System.Collections.Generic.List<cash_forma_pagamento> registro = (from p in database.cash_forma_pagamento.AsNoTracking()
                                                                                  orderby p.desc_forma_pagamento
                                                                                  select p).ToList();
                foreach (var i in registro)
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_forma_pagamento, texto = i.desc_forma_pagamento });
            }
        }
        public FormasPagamentoItem(Func<cash_forma_pagamento, bool> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // The Func predicate binds to the in-memory Where, so all rows are fetched, then
                // filtered and ordered on the client.
                var registro = from p in database.cash_forma_pagamento.Where(filtro)
                               orderby p.desc_forma_pagamento
                               select p;
                foreach (var i in registro)
                {

                    // Example: "Dinheiro" with code 1 gives "Dinheiro  (Cód.1)", with two spaces
                    // before the parenthesis.
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_forma_pagamento, texto = i.desc_forma_pagamento + "  (Cód." + i.codi_forma_pagamento.ToString() + ")" });

                }
                // The leading item is inserted at index 0, with arguments null and 0, only when
                // primeiroItem is non-empty.
                if (!String.IsNullOrEmpty(primeiroItem))
                    this.ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
