/*
 * Lists the payment types for settling a bill as character-keyed combo items. "C" (bank or cash
 * account) and "D" (daily cash register) are always present. "H" (issuing an own cheque) is
 * appended only when the matching company parameter reads "S".
 */
using System.Collections.Generic;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    public class TipoPagamentoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public TipoPagamentoItem()
        {
            // These items set chaveCaractere rather than chaveNumerica, unlike the other item
            // lists in this folder, and C, D, H is the display order.
            ListaItens = new List<ItemCaixaCombinacao>() {
                                                            new ItemCaixaCombinacao() { chaveCaractere = "C",
                                                                                        texto = "Banco ou Caixa"
                                                                                      },
                                                            new ItemCaixaCombinacao() { chaveCaractere = "D",
                                                                                        texto = "Caixa Diário"
                                                                                      }
                                                         };

            // Any parameter value other than exactly "S" leaves "H" out of the list.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_EMISSAO_DE_CHEQUE_PROPRIO_NA_BAIXA_DE_CONTA_A_PAGAR_SN) == "S")
                ListaItens.Add(new ItemCaixaCombinacao()
                {
                    chaveCaractere = "H",
                    texto = "Emissão de Cheque"
                });


        }
    }
}
