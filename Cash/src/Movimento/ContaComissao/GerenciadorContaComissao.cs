/*
 * Creates commission ledger entries. The two GeraContaComissao overloads turn a payable payment or
 * a whole payable into a debit for the payable's employee, and return the entry without saving it.
 * GeraEstorno writes an entry in the opposite direction for the same amount, saves it through its
 * own short-lived context, and then stores the reversal's key on the original entry. That last
 * change exists only on the caller's object, so the caller must save the original's context
 * afterwards, as ListaContaComissao does.
 */
using System;
using System.Collections.Generic;
using Titanium;
using System.Linq;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaComissao
{
    public class GerenciadorContaComissao
    {
        public static Exception ErroOcorrido = new Exception();

        public cash_conta_comissao ContaComissao { get; set; }

        public static cash_conta_comissao GeraContaComissao(cash_conta_pagar_pagamento pagamento, CashEntidades contexto)
        {
            // The payable needs at least one apportionment row and a payment date, because First()
            // and .Value throw when either is missing. The harvest comes from the first
            // apportionment row only, and a missing payment value becomes 0.
            var conta = new cash_conta_comissao
            {
                codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                codi_safra = pagamento.cash_conta_pagar.cash_conta_pagar_rateio.First().codi_safra,
                data_movimento = pagamento.data_pagamento.Value,
                nume_documento = pagamento.cash_conta_pagar.nume_documento,
                tipo_movimento = "D",
                hist_movimento = "PAGAMENTO " + TrataString.Trunca(pagamento.cash_conta_pagar.obse_documento, 150),
                codi_vendedor_representante = pagamento.cash_conta_pagar.codi_funcionario,
                codi_conta_pagar_pagamento = (short)pagamento.codi_conta_pagar_pagamento,
                valo_movimento = pagamento.valo_pagamento.GetValueOrDefault()
            };

            return conta;
        }
        /// <summary>
        /// Works like the payment overload, but links the entry through codi_conta_pagar and takes
        /// the document value, where a null value gives 0.
        /// </summary>
        public static cash_conta_comissao GeraContaComissao(cash_conta_pagar contaPagar, CashEntidades contexto)
        {
            var conta = new cash_conta_comissao
            {
                codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                codi_safra = contaPagar.cash_conta_pagar_rateio.First().codi_safra,
                data_movimento = contaPagar.data_pagamento.Value,
                nume_documento = contaPagar.nume_documento,
                tipo_movimento = "D",
                hist_movimento = "Conta a Pagar " + TrataString.Trunca(contaPagar.obse_documento, 150),
                codi_vendedor_representante = contaPagar.codi_funcionario,
                codi_conta_pagar = (short)contaPagar.codi_conta_pagar,
                valo_movimento = contaPagar.valo_documento.GetValueOrDefault()
            };

            return conta;
        }
        /// <summary>
        /// The reversal copies the original's amount and flips its direction. For example, a debit
        /// "D" of 50.00 produces a credit "C" of 50.00, so the two entries cancel out in the
        /// balance. The payable and receipt links are set to 0 so that the reversal is not treated
        /// as a generated entry.
        /// </summary>
        public static cash_conta_comissao GeraEstorno(cash_conta_comissao lanctoEstornar)
        {
            var _histEstorno = "ESTORNO DO LANÇTO "+lanctoEstornar.codi_conta_comissao.ToString()+
                                " em " + DateTime.Now.ToString() + " por " +
                                Login.UsuarioRegistrado.nome_usuario + " : " + lanctoEstornar.hist_movimento;

            var _estorno = new cash_conta_comissao
            {
                codi_empresa = lanctoEstornar.codi_empresa,
                codi_safra = lanctoEstornar.codi_safra,
                data_movimento = lanctoEstornar.data_movimento,
                nume_documento = lanctoEstornar.nume_documento,
                tipo_movimento = lanctoEstornar.tipo_movimento == "D" ? "C" : "D",
                hist_movimento = TrataString.Trunca(_histEstorno, 150),
                codi_vendedor_representante = lanctoEstornar.codi_vendedor_representante,
                codi_conta_pagar = 0,
                codi_pedido_venda_recebimento = 0,
                valo_movimento = lanctoEstornar.valo_movimento,
                codi_conta_comissao_estornado = lanctoEstornar.codi_conta_comissao
            };

            try
            {
                // A fresh context checks the database instead of the caller's cached objects. If
                // any entry already names this one as reversed, the method returns null and adds
                // no second reversal.
                using (var _contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    //verifica se já foi estornado
                    if (_contexto.cash_conta_comissao.Any(p => p.codi_conta_comissao_estornado == lanctoEstornar.codi_conta_comissao))
                        return null;

                    _contexto.cash_conta_comissao.AddObject(_estorno);
                    // The reversal's key is read after this save and copied to the original entry
                    // in memory.
                    _contexto.SaveChanges();

                    //Atualiza código do estorno no lançamento estornado
                    lanctoEstornar.codi_conta_comissao_estorno = _estorno.codi_conta_comissao;
                }

                return _estorno;
            }
            catch (Exception erro)
            {
                // A failure shows a message and falls through to return null, the same result as
                // the already-reversed case.
                ExcecaoValrazo.mostrarMensagem("Falha ao Estornar o Lançamento de Comissão", null, erro, false);

            }
            return null;
        }
    }
}
