/*
 * Builds combo-box item lists of received cheques from the cash database. Each item is keyed by
 * the cheque code and labelled with the cheque number, bank name and amount. One constructor loads
 * every cheque ordered by number. The other takes a predicate, adds the due date and issuer to the
 * label, and cuts the label to 80 characters. Each constructor opens its own context, fills
 * ListaItens while the context is open, and disposes it before returning.
 */
using Titanium;
using Titanium.Controles;
using System;
using System.Linq;


namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class ChequesItem
    {
        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public ChequesItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                var registro = from p in database.cash_cheque_recebido
                               orderby p.nume_cheque
                               select p;
                foreach (var i in registro)
                {

                    // The bank name is read through the cheque's sistema_banco navigation during
                    // enumeration, while the context is still open. The ":c" format writes the
                    // value as currency in the current culture.
                    string descriptionInfo = $"{i.nume_cheque} ({i.sistema_banco.nome_banco}), DE {i.valo_cheque:c}";
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = i.codi_cheque, texto = descriptionInfo });
                }
            }
        }
        public ChequesItem(Func<cash_cheque_recebido, bool> Filtro)
        {
            ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // Filtro is a Func rather than an Expression, so Where binds to the in-memory
                // Enumerable overload. The whole table is read and filtered on the client. No
                // ordering is applied, so items follow the order in which rows arrive.
                var registro = from p in database.cash_cheque_recebido.Where(Filtro)
                               select p;
                foreach (var i in registro)
                {
                    // data_vencimento is nullable and is read with .Value, so a row that passes
                    // the filter without a due date throws InvalidOperationException.
                    string descriptionInfo = $"{i.nume_cheque} ({i.sistema_banco.nome_banco}), DE { i.valo_cheque:c} EMIT PARA {i.data_vencimento.Value.ToString("dd/MM/yyyy")} POR {i.nome_emitente}" ;
                    // A label longer than 80 characters keeps only its first 80; for example, a
                    // 95-character label loses its last 15.
                    ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = i.codi_cheque, texto = descriptionInfo.Length>80? descriptionInfo.Substring(0,80):descriptionInfo });
                }
            }
        }
    }
}
