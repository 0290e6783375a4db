/*
 * Builds the receipt modalities offered in a combo box, keyed by TipoMeioDePagamento values, in a
 * fixed order that becomes the display order. Cash always comes first. The TEF card and Pix QR
 * Code entries follow only when the current access point has a TEF provider. The cheque, vale
 * haver, pre-paid card and customer credit entries depend on company parameters reading "S". The
 * remaining entries are always present, so the list holds six to fourteen items.
 */
using System.Collections.Generic;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    public class ModalidadeRecebimentoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ModalidadeRecebimentoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>() {
                                                            new ItemCaixaCombinacao() { chaveNumerica=(short)TipoMeioDePagamento.Dinheiro, 
                                                                                        texto="Dinheiro"
                                                                                      }
                                                         };

            // A prov_tef greater than zero on Titanium.Login.PontoDeAcesso enables the three
            // TEF-backed entries; a zero or negative value leaves only the machine card and manual
            // Pix options.
            if (Titanium.Login.PontoDeAcesso.prov_tef > 0)
            {
                ListaItens.Add(
                    new ItemCaixaCombinacao()
                    {
                        chaveNumerica = (short)TipoMeioDePagamento.CartaoDebitoTef,
                        texto = "Cart. Débito TEF"
                    });

                ListaItens.Add(
                    new ItemCaixaCombinacao()
                    {
                        chaveNumerica = (short)TipoMeioDePagamento.CartaoCreditoTef,
                        texto = "Cart. Crédito TEF"
                    });

                ListaItens.Add(
                    new ItemCaixaCombinacao()
                    {
                        chaveNumerica = (short)TipoMeioDePagamento.PixQrCode,
                        texto = "Pix QrCode"
                    });
            }

            // The card-machine debit and credit entries are added whether or not TEF is enabled,
            // so with TEF on, both kinds appear together.
            ListaItens.Add(
                new ItemCaixaCombinacao()
                {
                    chaveNumerica = (short)TipoMeioDePagamento.CartaoDebitoMaq,
                    texto = "Cartão de Débito"
                });

            ListaItens.Add(
                new ItemCaixaCombinacao()
                {
                    chaveNumerica = (short)TipoMeioDePagamento.CartaoCreditoMaq,
                    texto = "Cartão de Crédito"
                });         

            ListaItens.Add(
                new ItemCaixaCombinacao()
                {
                    chaveNumerica = (short)TipoMeioDePagamento.PixManual,
                    texto = "Pix Manual"
                });

            // BoletoBancario is shown as "Boleto Liquidado".
            ListaItens.Add(
                new ItemCaixaCombinacao()
                {
                    chaveNumerica = (short)TipoMeioDePagamento.BoletoBancario,
                    texto = "Boleto Liquidado"
                });

            // Both cheque entries depend on the same parameter, so they appear or are hidden
            // together.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CHEQUE_SN) == "S")
            {
                ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = (short)TipoMeioDePagamento.ChequeAVista, 
                                                           texto = "Cheque a Vista" 
                                                         });
                ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = (short)TipoMeioDePagamento.ChequeAPrazo, 
                                                           texto = "Cheque a Prazo" 
                                                         });
            }
            
            ListaItens.Add(
                new ItemCaixaCombinacao()
                {
                    chaveNumerica = (short)TipoMeioDePagamento.CreditoBancoCaixa,
                    texto = "Crédito em Conta"
                });

            // Gated by E_UTILIZA_TROCO_COM_VALE_HAVER_SN, the same parameter MeioDePagamentoItem
            // checks for code 7.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_TROCO_COM_VALE_HAVER_SN) == "S")
                    ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = (short)TipoMeioDePagamento.ValeHaver, 
                                                               texto = "Vale Haver"
                                                             });

            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CARTAO_PRE_PAGO_SN) == "S")
                   ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = (short)TipoMeioDePagamento.CartaoPrePago, 
                                                              texto = "Pré-Pago" 
                                                            });

            // Customer credit appears only when the client/supplier current-account parameter
            // reads "S"; when added, it is the last item in the list.
            if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_CONTA_CORRENTE_DE_CLIENTE_FORNECEDOR_SN) == "S")
                   ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = (short)TipoMeioDePagamento.CreditoCliente, 
                                                              texto = "Crédito de Cliente"
                                                            });

        }


      
    }
}
