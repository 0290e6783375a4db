/*
 * Lists received-cheque statuses ordered by abbreviation, keyed by numeric status code, with text
 * joining abbreviation and description by a hyphen. The filtered constructor can also insert a
 * first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class StatusChequeItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public StatusChequeItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // No Func is involved here, so OrderBy stays part of the database query.
                var listaStatusCheque = from p in dbContexto.cash_cheque_recebido_status.OrderBy(p => p.abre_cheque_status)
                                        select p;

                foreach (var statusCheque in listaStatusCheque)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = statusCheque.codi_cheque_status,
                        texto = statusCheque.abre_cheque_status + "-" + statusCheque.desc_cheque_status
                    });
            }
        }

        public StatusChequeItem(Func<cash_cheque_recebido_status, bool> filtro, String primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // Where with a Func runs in memory, so the whole status table is read, then
                // filtered and sorted on the client.
                var listaStatusCheque = from p in dbContexto.cash_cheque_recebido_status.Where(filtro).OrderBy(p => p.abre_cheque_status)
                                        select p;

                foreach (var statusCheque in listaStatusCheque)
                {
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = statusCheque.codi_cheque_status,
                        texto = statusCheque.abre_cheque_status + "-" + statusCheque.desc_cheque_status + ")"
                    });
                }

                // Any non-empty primeiroItem goes to index 0, even when the filter matched
                // nothing.
                if (!String.IsNullOrEmpty(primeiroItem)) ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
