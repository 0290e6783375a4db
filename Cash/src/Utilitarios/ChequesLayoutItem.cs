/*
 * Builds the list of own-cheque print layouts, keyed by layout code and shown by layout name,
 * after a blank entry.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;

namespace Cash.Utilitarios
{
    public class ChequesLayoutItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ChequesLayoutItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            CashEntidades dbContexto = new CashEntidades(Login.ConexaoStringCash);
            {
                // The blank first entry is keyed -1. The layouts follow in database order, since
                // the query has no orderby.
                ListaItens.Add(new ItemCaixaCombinacao { texto = "", chaveNumerica = (-1) });

                var listaChequeProprioLayout = from p in dbContexto.cash_cheque_proprio_layout
                                               select p;

                foreach (var chequeProprioLayout in listaChequeProprioLayout)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = chequeProprioLayout.codi_cheque_proprio_layout,
                        texto = chequeProprioLayout.nome_layout
                    });
            }
        }
    }
}
