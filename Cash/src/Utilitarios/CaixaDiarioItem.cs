/*
 * Lists daily cash records as combo box entries ordered by document number, keyed numerically by
 * record code and shown by document number. One constructor takes every row; the other applies a
 * caller filter first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class CaixaDiarioItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CaixaDiarioItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                var listaCaixaDiario = from p in dbContexto.cash_caixa_diario
                                       orderby p.nume_documento
                                       select p;

                foreach (var caixaDiario in listaCaixaDiario)
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = (short)caixaDiario.codi_caixa_diario, texto = caixaDiario.nume_documento });
            }

        }

        /// <summary>
        /// The Func filter binds Where to the in-memory operator, so the whole table is read before
        /// filtering, and the ordering then runs on the client.
        /// </summary>
        public CaixaDiarioItem(Func<cash_caixa_diario, bool> filtro)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                var listaCaixaDiario = from p in dbContexto.cash_caixa_diario.Where(filtro)
                                       orderby p.nume_documento
                                       select p;

                foreach (var caixaDiario in listaCaixaDiario)
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = (short)caixaDiario.codi_caixa_diario, texto = caixaDiario.nume_documento });
            }
        }
    }
}
