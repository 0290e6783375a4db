/*
 * Loads card brands from the database into a combo box list, each keyed by its numeric code and
 * shown by name. The list is filled once in the constructor, and the context is disposed before
 * the constructor returns.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium;
using Titanium.Controles;


namespace Cash.Utilitarios
{
    public class BandeirasCartaoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public BandeirasCartaoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var dbContexto = new CashEntidades(Login.ConexaoStringCash))
            {
                // Higher indi_prioridade comes first and ties fall back to name order, so a brand
                // with priority 1 precedes every priority 0 brand.
                var listaBandeirasCartao = from q in dbContexto.cash_bandeira_cartao
                                           orderby q.indi_prioridade descending, q.nome_bandeira_cartao
                                           select q;

                foreach (var bandeiraCartao in listaBandeirasCartao)
                    ListaItens.Add(new ItemCaixaCombinacao
                    {
                        chaveNumerica = bandeiraCartao.codi_bandeira_cartao,
                        texto = bandeiraCartao.nome_bandeira_cartao
                    });
            }
        }
    }
}
