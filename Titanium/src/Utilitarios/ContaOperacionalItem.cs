/*
 * Builds an ordered list of ItemCaixaCombinacao entries from cash_conta_operacional, keyed by
 * codi_conta_operacional and labelled with nome_conta_operacional; the whole table is read
 * untracked, then filtered, sorted and projected in memory.
 */
using Titanium.Controles;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Titanium.Utilitarios
{
    public class ContaOperacionalItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// The default keeps only rows whose nume_nivel_quarto is above zero and adds no leading
        /// entry.
        /// </summary>
        public ContaOperacionalItem() : this(p => p.nume_nivel_quarto > 0, null)
        {
        }

        public ContaOperacionalItem(Func<cash_conta_operacional, bool> filtro) : this(filtro, null)
        {
        }

        public ContaOperacionalItem(Func<cash_conta_operacional, bool> filtro, string primeiroItem)
        {
            using (TitaniumEntidades principal = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var lista = principal.cash_conta_operacional.AsNoTracking().ToList();
                var query = lista.Where(filtro ?? (_ => true));
                // Blank-named rows are always dropped, even when the caller's filter would keep
                // them.
                query = query.Where(p => !string.IsNullOrWhiteSpace(p.nome_conta_operacional));

                // Accounts with the same name are ordered by nume_codigo_extendido.
                this.ListaItens = query.OrderBy(p => p.nome_conta_operacional).ThenBy(p => p.nume_codigo_extendido).Select(k => new ItemCaixaCombinacao
                {
                    chaveNumerica = k.codi_conta_operacional,
                    texto = k.nome_conta_operacional
                }).ToList();

                // The leading label is inserted even when no rows matched, but a whitespace-only
                // label is not.
                if (!string.IsNullOrWhiteSpace(primeiroItem))
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
