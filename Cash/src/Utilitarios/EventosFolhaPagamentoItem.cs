/*
 * Lists payroll events for a combo box, keyed numerically by codi_evento and ordered by
 * nome_evento. The label adds the event's kind and a marker for system events. The parameterless
 * constructor loads all events. The filtered one applies a predicate in memory, adds the event
 * number to the label, and can put a leading item first.
 */
using Titanium;
using Titanium.Controles;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class EventosFolhaPagamentoItem
    {

        public System.Collections.Generic.List<ItemCaixaCombinacao> ListaItens { get; set; }
        /// <summary>
        /// Construtor sem filtro para preenchimento do combobox
        /// </summary>
        public EventosFolhaPagamentoItem()
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                var registro = from p in database.cash_evento_folha_pagamento
                               orderby p.nome_evento
                               select p;
                foreach (var i in registro)
                {
                    // A tipo_provento_desconto of "P" shows "Provento"; any other value, including
                    // null, shows "Desconto". Example: "INSS" with "D" as a system event gives
                    // "INSS (Desconto Evento do Sistema)".
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_evento, texto = i.nome_evento + " (" + (i.tipo_provento_desconto == "P" ? "Provento" : "Desconto") + ( i.stat_interno_sistema ? " Evento do Sistema" : "") + ")" });
                }
            }

        }
        /// <summary>
        /// Construtor com o filtro para preenchimento do combobox
        /// </summary>
        public EventosFolhaPagamentoItem(Func<cash_evento_folha_pagamento, bool> filtro, string primeiroItem)
        {
            this.ListaItens = new System.Collections.Generic.List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // The Func predicate uses the in-memory Where, so the whole table is read before
                // it is filtered and sorted.
                var registro = from p in database.cash_evento_folha_pagamento.Where(filtro)
                               orderby p.nome_evento
                               select p;
                foreach (var i in registro)
                {
                    // Example: "Salário" with "P", nume_evento 1 and not a system event gives
                    // "Salário (Provento- Cód.1)".
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = i.codi_evento, texto = i.nome_evento + " (" + (i.tipo_provento_desconto == "P" ? "Provento" : "Desconto") + "- Cód." + i.nume_evento.ToString() + (i.stat_interno_sistema ? " Sistema" : "") + ")" });
                }

                // The leading item goes in at index 0, with arguments null and 0, only when
                // primeiroItem is non-empty, and even if no events matched.
                if (!String.IsNullOrEmpty(primeiroItem))
                    this.ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
