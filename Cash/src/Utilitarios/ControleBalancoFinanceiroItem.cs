/*
 * Lists financial balance control records for a combo box. Each record is keyed by its integer
 * code and labelled with the code, its opening time or "PENDENTE ", and its closing time when
 * present. The parameterless constructor limits rows to the logged-in company and applies no
 * ordering. The filtered constructor takes a predicate, orders by code, appends the opening and
 * closing user names, and adds a leading item only under a count-or-text condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using System.Linq.Expressions;
using Titanium;
using System.Data.Entity;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Efetua o preenchimento do item 
    /// </summary>
    public class ControleBalancoFinanceiroItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ControleBalancoFinanceiroItem()
        {
            this.ListaItens = new List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // Login.EmpresaRegistrada is read inside the query, so it must be set before this
                // constructor runs.
                var registro = from p in database.cash_balanco_financeiro_controle
                               where
                                p.codi_empresa == Login.EmpresaRegistrada.codi_empresa 
                               select p;
                foreach (var i in registro)
                {
                    // Example: code 5, opened but not closed, gives "5 Abertura:<opening time>"
                    // with nothing after it. Never opened gives "5 Abertura:PENDENTE ". The
                    // nullable DateTime text uses the current culture.
                    string descricaoInfo = i.codi_balanco_financeiro_controle.ToString() + " Abertura:" + (i.data_hora_abertura.HasValue ? i.data_hora_abertura.ToString() : "PENDENTE ") + (i.data_hora_fechamento.HasValue ? "  Fechamento:" + i.data_hora_fechamento.ToString() : "");
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = i.codi_balanco_financeiro_controle, texto = descricaoInfo });
                }
            }
        }
        public ControleBalancoFinanceiroItem(Func<cash_balanco_financeiro_controle, bool> filtro, string primeiroItem)
        {
            this.ListaItens = new List<ItemCaixaCombinacao>();
            using (CashEntidades database = new CashEntidades(Login.ConexaoStringCash))
            {
                // The Func predicate binds to the in-memory Where, so every row is loaded before
                // filtering and sorting by code.
                var registro = from p in database.cash_balanco_financeiro_controle.Where(filtro)
                               orderby p.codi_balanco_financeiro_controle
                               select p;
                foreach (var i in registro)
                {
                    // Each user name is appended with a space on each side, and only when it is
                    // not null.
                    string descricaoInfo = i.codi_balanco_financeiro_controle.ToString() + " Abertura:" +(i.data_hora_abertura.HasValue ? i.data_hora_abertura.ToString() : "PENDENTE ") + (i.usua_abertura == null ? "" : " " + i.usua_abertura + " ") + (i.data_hora_fechamento.HasValue ? "  Fechamento:" + i.data_hora_fechamento.ToString() : "") + (i.usua_fechamento == null ? "" : " " + i.usua_fechamento + " ");
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveInteira = i.codi_balanco_financeiro_controle, texto = descricaoInfo });
                }
            }
            // The leading item is added only if more than one record was found, or if its text
            // contains "NENHUM" in any letter case. For example, "Selecione" with a single record
            // is skipped, so that record stays first. "Nenhum" is added even when the list is
            // empty.
            if (!String.IsNullOrEmpty(primeiroItem) && ((this.ListaItens.Count > 1) || primeiroItem.ToUpper().Contains("NENHUM")))
                this.ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
        }
    }
}
