/*
 * Lists collection portfolios as combo box entries keyed by numeric code, with text in the form
 * "abbreviation - description". It takes either all rows in database order or a filtered set with
 * an optional first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;


namespace Cash.Utilitarios
{
    public class CarteiraCobrancaItem 
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CarteiraCobrancaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                foreach (var carteiraCobranca in dbContexto.cash_carteira_cobranca)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = carteiraCobranca.codi_carteira_cobranca,
                        texto = carteiraCobranca.abre_carteira_cobranca + " - " + carteiraCobranca.desc_carteira_cobranca
                    });
            }
        }

        public CarteiraCobrancaItem(Func<cash_carteira_cobranca, bool> filtro, String primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // A null filtro is replaced by an always-true predicate, so passing null lists
                // every portfolio. Since the predicate is a Func, filtering happens in memory
                // after the table is read.
                foreach (var carteiraCobranca in dbContexto.cash_carteira_cobranca.Where(filtro ?? (p => true)))
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = carteiraCobranca.codi_carteira_cobranca,
                        texto = carteiraCobranca.abre_carteira_cobranca + " - " + carteiraCobranca.desc_carteira_cobranca
                    });

                // Unlike the daily control list, any non-empty primeiroItem is inserted at index 0
                // whatever the row count, even when nothing matched.
                if (!string.IsNullOrEmpty(primeiroItem)) ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }

        }
    }
}
