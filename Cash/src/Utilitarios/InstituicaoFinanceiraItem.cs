/*
 * Lists financial institutions as combo box entries keyed by numeric code and shown by name. It
 * returns either every institution in alphabetical order or only those linked to one payment
 * method through its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using System.Data.Entity;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class InstituicaoFinanceiraItem 
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public InstituicaoFinanceiraItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // AsNoTracking and ToList read all rows once, without change tracking, before the
                // loop builds the entries.
                List<cash_instituicao_financeira> listaInstituicaoFinanceira = (from p in dbContexto.cash_instituicao_financeira.AsNoTracking()
                                                                                orderby p.nome_instituicao_financeira
                                                                                select p).ToList();

                foreach (var instituicaoFinanceira in listaInstituicaoFinanceira)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = instituicaoFinanceira.codi_instituicao_financeira,
                        texto = instituicaoFinanceira.nome_instituicao_financeira,
                    });
            }
        }

        public InstituicaoFinanceiraItem(Func<cash_meio_pagamento, bool> filtro)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // The Func predicate runs in memory over the payment methods read from the table
                // and takes the first match. With no match, the list stays empty.
                cash_meio_pagamento meioPagamento = dbContexto.cash_meio_pagamento.FirstOrDefault(filtro);

                if (meioPagamento == null) return;

                // The items and each item's institution are read through navigation properties
                // inside the using block, before the context is disposed. Entries follow item
                // order, so an institution linked twice appears twice.
                List<cash_meio_pagamento_item> listaInstituicaoFinanceira = meioPagamento.cash_meio_pagamento_item.ToList();

                foreach (var instituicaoFinanceira in listaInstituicaoFinanceira)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = instituicaoFinanceira.codi_instituicao_financeira.Value,
                        texto = instituicaoFinanceira.cash_instituicao_financeira.nome_instituicao_financeira,
                    });
            }
        }
    }
}
