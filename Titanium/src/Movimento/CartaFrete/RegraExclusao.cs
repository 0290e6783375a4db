/*
 * Adds two checks to GerenciadorExclusao.RegrasExclusao that report freight letters still pointing
 * at a relationship or a carrier about to be deleted. Each check returns "" for items of any other
 * type. Otherwise it queries letters by that code through a new TitaniumEntidades and builds one
 * line per letter. An empty string therefore means no letter refers to the item.
 */
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Movimento.CartaFrete
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            //Relacionamento
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_relacionamento))
                    return "";

                var itemDoCadastro = itemAVerificar as geral_relacionamento;

                string textoAExibir = "";
                // A new context is created for each check, and the query only runs when the
                // foreach enumerates it.
                var caixaBancariaCollection = from caixaBancaria in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_carta_frete
                                              where caixaBancaria.codi_relacionamento == itemDoCadastro.codi_relacionamento
                                              select caixaBancaria;
                foreach (var caixaBancaria in caixaBancariaCollection)
                {
                    // A letter with no date is listed without one.
                    textoAExibir += "Relacionamento vinculado à Carta Frete nº " + caixaBancaria.codi_carta_frete +" de "+
                                    (caixaBancaria.data_carta_frete.HasValue ? caixaBancaria.data_carta_frete.Value.ToShortDateString() : "") 
                                    + ".\n";
                }

                return textoAExibir;
            });

            //Transportador
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_transportador))
                    return "";

                var itemDoCadastro = itemAVerificar as geral_transportador;

                string textoAExibir = "";
                // Same lookup as the relationship check, filtered on the carrier code instead.
                var caixaBancariaCollection = from caixaBancaria in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_carta_frete
                                              where caixaBancaria.codi_transportador == itemDoCadastro.codi_transportador
                                              select caixaBancaria;
                foreach (var caixaBancaria in caixaBancariaCollection)
                {
                    textoAExibir += "Transportador vinculado à Carta Frete nº " + caixaBancaria.codi_carta_frete +" de "+
                                    (caixaBancaria.data_carta_frete.HasValue ? caixaBancaria.data_carta_frete.Value.ToShortDateString() : "") + ".\n";
                }

                return textoAExibir;
            });
        }
    }
}
