/*
 * Builds current-account entries (cash_conta_corrente) from other financial records: payable
 * payments, received and own cheques, receivable receipts with their card fees, admin fees and
 * collection expenses, and vale haver movements. It also creates reversals, computes account
 * balances and lists the bank or cash accounts the user may choose. Most builders copy company,
 * date, document, favored party and amount into a new entry, then split the amount over
 * cash_conta_corrente_rateio rows by scaling the source record's rateio values. The builders that
 * return an entry do not save it; the caller must add it to a context. GeraEstorno saves in its
 * own context, and the vale haver method attaches its entry itself. Balances count "C" as money in
 * and "D" as money out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Titanium;
using System.Windows;
using Titanium.Controles;
using Cash.Utilitarios;

using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContaCorrente
{
	public class GerenciadorContaCorrente
	{
        #region Atributos

        public cash_conta_corrente ContaCorrente { get; set; }
        public static Exception ErroOcorrido = new Exception();

        #endregion

        #region Métodos

        /// <summary>
        /// Turns one payment of a payable into a debit entry and spreads it over the payable's
        /// rateio rows, scaled by how much of the payable this payment covers. data_pagamento must
        /// have a value, because reading .Value on an empty nullable throws
        /// InvalidOperationException.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrente(cash_conta_pagar_pagamento pagamento, CashEntidades contexto)
        {
            cash_conta_corrente contaCorrente = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = pagamento.data_pagamento.Value,
                nume_documento = pagamento.cash_conta_pagar.nume_documento,
                tipo_movimento = "D",
                tipo_conta_origem = "P", // P - Conta Pagar
                nome_origem_favorecido = TrataString.Trunca(pagamento.cash_conta_pagar.nome_favorecido, 45),
                tipo_origem_favorecido = pagamento.cash_conta_pagar.tipo_favorecido,
                hist_movimento = TrataString.Trunca(pagamento.cash_conta_pagar.obse_documento, 150),
                codi_relacionamento = pagamento.cash_conta_pagar.codi_relacionamento,
                codi_funcionario = pagamento.cash_conta_pagar.codi_funcionario,
                codi_conta_pagar_pagamento = pagamento.codi_conta_pagar_pagamento,
                codi_banco_caixa = pagamento.codi_banco_caixa,
                valo_movimento = pagamento.valo_pagamento
            };

            // Example: paying 300 of a payable whose valo_liquido is 1000 gives 0.3, so a rateio
            // of 500 becomes 150. If the payable's rows sum to valo_liquido, the new rows sum to
            // the payment. If either operand is null, the proportion and every valo_rateio below
            // are null.
            decimal? proporcao = pagamento.valo_pagamento / pagamento.cash_conta_pagar.valo_liquido;

            foreach (cash_conta_pagar_rateio rateioCpagar in pagamento.cash_conta_pagar.cash_conta_pagar_rateio)
            {
                cash_conta_corrente_rateio rateio = new cash_conta_corrente_rateio
                {
                    codi_conta_corrente = contaCorrente.codi_conta_corrente,
                    valo_rateio = rateioCpagar.valo_rateio * proporcao,
                    codi_centro_custo = rateioCpagar.codi_centro_custo ?? 0,
                    codi_conta_radar = rateioCpagar.codi_conta_radar,
                    /// Pega também os C. Cotábeis, ... da Conta Corrente e seus Rateios
                    codi_conta_contabil_credito = rateioCpagar.codi_conta_contabil_credito ?? 0,
                    codi_conta_contabil_debito = rateioCpagar.codi_conta_contabil_debito ?? 0,
                    codi_conta_operacional = rateioCpagar.codi_conta_operacional ?? 0,
                    codi_veiculo_maquina = rateioCpagar.codi_veiculo_maquina ?? 0,
                    codi_safra = rateioCpagar.codi_safra ?? 0
                };

                // The rateio is attached to the new entry through the entry's own collection.
                contaCorrente.cash_conta_corrente_rateio.Add(rateio);
            }
            return contaCorrente;
        }

        /// <summary>
        /// Records the settlement of a received cheque as a credit on the given bank or cash
        /// account, dated dataBaixa and using textoHistorico as its history. The cheque's
        /// geral_relacionamento must be loaded, because its nome_razao_social supplies the favored
        /// name.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrente(cash_cheque_recebido cheque, CashEntidades contexto,
                                                            DateTime dataBaixa, short codigoBancoCaixa,
                                                            short codigoHistorico, string textoHistorico)
        {
            cash_conta_corrente contaCorrente = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = dataBaixa,
                nume_documento = cheque.nume_cheque,
                tipo_movimento = "C",
                tipo_conta_origem = "C",
                nome_origem_favorecido = TrataString.Trunca(cheque.geral_relacionamento.nome_razao_social, 45),
                hist_movimento = TrataString.Trunca(textoHistorico, 150),
                codi_cheque = cheque.codi_cheque,
                codi_relacionamento = cheque.codi_relacionamento,
                tipo_origem_favorecido = "R",
                codi_banco_caixa = codigoBancoCaixa,
                valo_movimento = cheque.valo_cheque
            };

            // Here rateio values are copied without scaling, which matches the entry carrying the
            // whole valo_cheque rather than part of it.
            foreach (cash_cheque_recebido_rateio rateio in cheque.cash_cheque_recebido_rateio)
            {
                cash_conta_corrente_rateio rateioContaCorrente = new cash_conta_corrente_rateio
                {
                    codi_conta_corrente = contaCorrente.codi_conta_corrente,
                    valo_rateio = rateio.valo_rateio,
                    codi_centro_custo = rateio.codi_centro_custo ?? 0,
                    codi_conta_radar = rateio.codi_conta_radar,
                    codi_conta_contabil_credito = rateio.codi_conta_contabil_credito ?? 0,
                    codi_conta_contabil_debito = rateio.codi_conta_contabil_debito ?? 0,
                    codi_conta_operacional = rateio.codi_conta_operacional ?? 0,
                    codi_veiculo_maquina = rateio.codi_veiculo_maquina ?? 0,
                    codi_safra = rateio.codi_safra ?? 0
                };

                contaCorrente.cash_conta_corrente_rateio.Add(rateioContaCorrente);
            }
            return contaCorrente;
        }

        /// <summary>
        /// Records the clearing of one of the company's own cheques as a debit dated
        /// data_compensacao, with no rateio rows. nume_cheque_proprio must not be null, since its
        /// .Value builds the document number; for example, cheque 1234 gives "CH.1234".
        /// </summary>
        public static cash_conta_corrente GeraContaCorrente(cash_cheque_proprio cheque, CashEntidades contexto)
        {
            String obseBaixa = "CHEQUE COMPENSADO " + cheque.desc_cheque_proprio;

            cash_conta_corrente contaCorrente = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                codi_cheque_proprio = cheque.codi_cheque_proprio,
                data_movimento = cheque.data_compensacao,
                nume_documento = "CH." + cheque.nume_cheque_proprio.Value.ToString(),
                tipo_movimento = "D",
                tipo_conta_origem = "H",
                nome_origem_favorecido = TrataString.Trunca(cheque.nome_favorecido, 45),
                hist_movimento = TrataString.Trunca(obseBaixa, 150),
                codi_relacionamento = cheque.codi_relacionamento,
                codi_funcionario = cheque.codi_funcionario,
                tipo_origem_favorecido = cheque.tipo_favorecido,
                codi_banco_caixa = cheque.codi_banco_caixa,
                valo_movimento = cheque.valo_cheque_proprio,
                codi_conta_corrente_estorno = 0
            };
            return contaCorrente;
        }

        /// <summary>
        /// Turns the receipt of a receivable into a credit entry, looking up the client in contexto
        /// for the favored name. Any exception while building is shown to the user and turns the
        /// result into null, so callers must check for null before adding the entry.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrente(cash_conta_receber_recebimento recebimento, CashEntidades contexto)
        {
            // Starts as an empty entity. The catch path returns null instead of a partly built
            // entry.
            cash_conta_corrente contaCorrente = new cash_conta_corrente();

            try
            {
                geral_relacionamento relacionamentoCR =
                    contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == recebimento.cash_conta_receber.codi_relacionamento);

                contaCorrente = new cash_conta_corrente
                {
                    codi_empresa = EmpresaRegistrada.codi_empresa,
                    data_movimento = recebimento.data_recebimento.Value,
                    nume_documento = recebimento.cash_conta_receber.nume_documento,
                    tipo_movimento = "C",
                    tipo_origem_favorecido = "R",
                    nome_origem_favorecido = relacionamentoCR == null ? "Cliente não Localizado Cta Receber nº " + recebimento.cash_conta_receber.codi_conta_receber.ToString() :
                                                                        TrataString.Trunca(relacionamentoCR.nome_razao_social, 45),
                    hist_movimento = TrataString.Trunca(recebimento.cash_conta_receber.obse_documento ?? "", 150),
                    codi_relacionamento = recebimento.cash_conta_receber.codi_relacionamento,
                    tipo_conta_origem = "R",
                    codi_banco_caixa = recebimento.codi_banco_caixa,
                    valo_movimento = recebimento.valo_recebimento
                };

                // The split runs only when EstaNuloOuZero is false for valo_liquido. Otherwise the
                // entry is returned with no rateio rows, and the division below never runs with
                // that value as divisor.
                if (!GerenciadorObjetos.EstaNuloOuZero(recebimento.cash_conta_receber.valo_liquido))
                {
                    // Example: receiving 250 of a receivable whose valo_liquido is 1000 gives
                    // 0.25, so a rateio of 400 becomes 100.
                    decimal? proporcao = recebimento.valo_recebimento / recebimento.cash_conta_receber.valo_liquido;

                    foreach (cash_conta_receber_rateio rateioCr in recebimento.cash_conta_receber.cash_conta_receber_rateio)
                    {
                        cash_conta_corrente_rateio rateio = new cash_conta_corrente_rateio
                        {
                            codi_conta_corrente = contaCorrente.codi_conta_corrente,
                            valo_rateio = rateioCr.valo_rateio * proporcao,
                            codi_centro_custo = rateioCr.codi_centro_custo ?? 0,
                            codi_conta_radar = rateioCr.codi_conta_radar,
                            codi_conta_contabil_credito = rateioCr.codi_conta_contabil_credito ?? 0,
                            codi_conta_contabil_debito = rateioCr.codi_conta_contabil_debito ?? 0,
                            codi_conta_operacional = rateioCr.codi_conta_operacional ?? 0,
                            codi_veiculo_maquina = rateioCr.codi_veiculo_maquina ?? 0,
                            codi_safra = rateioCr.codi_safra ?? 0
                        };

                        contaCorrente.cash_conta_corrente_rateio.Add(rateio);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only shown, not rethrown. The caller gets null.
                ExcecaoValrazo.mostrarMensagem("Erro: não foi possível gerar Lançto na Conta Corrente", null, ex);
                contaCorrente = null;
            }

            return contaCorrente;
        }

        /// <summary>
        /// Builds the debit for a debit-card fee charged on a receipt. The favored name comes from
        /// the receivable's card brand, which must be loaded because its fields are read directly.
        /// taxaCartao is a percentage of the amount received.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrenteTaxaCartaoDebito
                                        (cash_conta_receber_recebimento recebimento,
                                         CashEntidades contexto,
                                         decimal taxaCartao)
        {
            int CEM = 100;
            cash_bandeira_cartao bandeira = recebimento.cash_conta_receber.cash_bandeira_cartao;
            // Example: a receipt of 200 at taxaCartao 2.5 gives 200 * 2.5 / 100 = 5.
            decimal? valorTaxaCartao = (recebimento.valo_recebimento * taxaCartao) / CEM;

            cash_conta_corrente ccTaxaCartao = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = recebimento.data_recebimento.Value,
                nume_documento = recebimento.cash_conta_receber.nume_documento,
                tipo_movimento = "D",
                tipo_conta_origem = "F",
                tipo_origem_favorecido = "N",
                nome_origem_favorecido = bandeira.nome_bandeira_cartao,
                hist_movimento = TrataString.Trunca("TX S/ RECBTO CARTÃO DE DÉBITO CONTA RECEBER Nº " +
                                                    recebimento.cash_conta_receber.codi_conta_receber.ToString(), 150),
                codi_banco_caixa = recebimento.codi_banco_caixa,
                valo_movimento = valorTaxaCartao
            };

            // Unlike the payment and receipt builders, the fee is weighted by each row's share of
            // the sum of the receivable's own rateio rows, not by valo_liquido. Sum skips null
            // values. When at least one row exists and the rows sum to zero, the decimal division
            // below throws DivideByZeroException.
            decimal? totalRateioCr =
                recebimento.cash_conta_receber.cash_conta_receber_rateio.Sum(p => p.valo_rateio);

            foreach (cash_conta_receber_rateio rateioCr in recebimento.cash_conta_receber.cash_conta_receber_rateio)
            {
                // Example: rows of 120 and 80 sum to 200, giving 0.6 and 0.4, so a fee of 5
                // becomes 3 and 2. The rows add back to the fee except for rounding.
                decimal? proporcao = rateioCr.valo_rateio / totalRateioCr;

                cash_conta_corrente_rateio ccRateio = new cash_conta_corrente_rateio
                {
                    codi_conta_corrente = ccTaxaCartao.codi_conta_corrente,
                    valo_rateio = valorTaxaCartao * proporcao,
                    codi_centro_custo = rateioCr.codi_centro_custo,
                    codi_conta_radar = rateioCr.codi_conta_radar,
                    codi_conta_operacional = bandeira.codi_conta_operacional_taxa_debito ?? 0,
                    codi_veiculo_maquina = rateioCr.codi_veiculo_maquina ?? 0,
                    codi_safra = rateioCr.codi_safra ?? 0
                };

                ccTaxaCartao.cash_conta_corrente_rateio.Add(ccRateio);
            }
            return ccTaxaCartao;
        }

        /// <summary>
        /// Works like the debit-card version. It uses the credit-card history text and the brand's
        /// credit-fee operational account, and it also copies codi_relacionamento from the
        /// receivable.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrenteTaxaCartaoCredito
                                (cash_conta_receber_recebimento recebimento,
                                 CashEntidades contexto,
                                 decimal taxaCartao)
        {
            int CEM = 100;
            cash_bandeira_cartao bandeira = recebimento.cash_conta_receber.cash_bandeira_cartao;
            decimal? valorTaxaCartao = (recebimento.valo_recebimento * taxaCartao) / CEM;

            cash_conta_corrente ccTaxaCartao = new cash_conta_corrente();

            ccTaxaCartao.codi_empresa = EmpresaRegistrada.codi_empresa;
            ccTaxaCartao.data_movimento = recebimento.data_recebimento.Value;
            ccTaxaCartao.nume_documento = recebimento.cash_conta_receber.nume_documento;
            ccTaxaCartao.tipo_movimento = "D";
            ccTaxaCartao.tipo_conta_origem = "F";
            ccTaxaCartao.nome_origem_favorecido = bandeira.nome_bandeira_cartao;
            ccTaxaCartao.tipo_origem_favorecido = "N";
            ccTaxaCartao.hist_movimento = TrataString.Trunca("TX S/ RECBTO CARTÃO DE CRÉDITO CONTA RECEBER Nº " +
                                                          recebimento.cash_conta_receber.codi_conta_receber.ToString(), 150);
            ccTaxaCartao.codi_relacionamento = recebimento.cash_conta_receber.codi_relacionamento;
            ccTaxaCartao.codi_banco_caixa = recebimento.codi_banco_caixa;
            ccTaxaCartao.valo_movimento = valorTaxaCartao;

            decimal? totalRateioCr =
                recebimento.cash_conta_receber.cash_conta_receber_rateio.Sum(p => p.valo_rateio);

            foreach (cash_conta_receber_rateio rateioCr in recebimento.cash_conta_receber.cash_conta_receber_rateio)
            {
                decimal? proporcao = rateioCr.valo_rateio / totalRateioCr;

                cash_conta_corrente_rateio ccRateio = new cash_conta_corrente_rateio
                {
                    codi_conta_corrente = ccTaxaCartao.codi_conta_corrente,
                    valo_rateio = valorTaxaCartao * proporcao,
                    codi_centro_custo = rateioCr.codi_centro_custo ?? 0,
                    codi_conta_radar = rateioCr.codi_conta_radar,
                    codi_conta_operacional = bandeira.codi_conta_operacional_taxa_credito ?? 0,
                    codi_veiculo_maquina = rateioCr.codi_veiculo_maquina ?? 0,
                    codi_safra = rateioCr.codi_safra ?? 0
                };

                ccTaxaCartao.cash_conta_corrente_rateio.Add(ccRateio);
            }
            return ccTaxaCartao;
        }

        /// <summary>
        /// Builds the debit for an administrative fee on a receipt, named after formaPagamento's
        /// description, using the same percentage and row weighting as the card fees.
        /// formaPagamento must not be null, since its description and
        /// codi_conta_operacional_taxa_adm are read directly.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrenteTaxaAdmCartao
                        (cash_conta_receber_recebimento recebimento,
                         CashEntidades contexto,
                         decimal taxaCartao,
                         cash_forma_pagamento formaPagamento)
        {
            int CEM = 100;
            decimal? valorTaxaCartao = (recebimento.valo_recebimento * taxaCartao) / CEM;

            cash_conta_corrente ccTaxaCartao = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = recebimento.data_recebimento.Value,
                nume_documento = recebimento.cash_conta_receber.nume_documento,
                tipo_movimento = "D",
                tipo_conta_origem = "F",
                nome_origem_favorecido = formaPagamento.desc_forma_pagamento,
                tipo_origem_favorecido = "N",
                hist_movimento = TrataString.Trunca("TX ADM S/ RECBTO DE CONTA RECEBER Nº " +
                                                   recebimento.cash_conta_receber.codi_conta_receber.ToString
                                                   (), 150),
                codi_relacionamento = recebimento.cash_conta_receber.codi_relacionamento,
                codi_banco_caixa = recebimento.codi_banco_caixa,
                valo_movimento = valorTaxaCartao
            };

            decimal? totalRateioCr =
                recebimento.cash_conta_receber.cash_conta_receber_rateio.Sum(p => p.valo_rateio);

            foreach (cash_conta_receber_rateio rateioCr in recebimento.cash_conta_receber.cash_conta_receber_rateio)
            {
                decimal? proporcao = rateioCr.valo_rateio / totalRateioCr;

                cash_conta_corrente_rateio ccRateio = new cash_conta_corrente_rateio()
                {
                    codi_conta_corrente = ccTaxaCartao.codi_conta_corrente,
                    valo_rateio = valorTaxaCartao * proporcao,
                    codi_centro_custo = rateioCr.codi_centro_custo ?? 0,
                    codi_conta_radar = rateioCr.codi_conta_radar,
                    codi_conta_operacional = formaPagamento.codi_conta_operacional_taxa_adm,
                    codi_veiculo_maquina = rateioCr.codi_veiculo_maquina ?? 0,
                    codi_safra = rateioCr.codi_safra ?? 0
                };

                ccTaxaCartao.cash_conta_corrente_rateio.Add(ccRateio);
            }
            return ccTaxaCartao;
        }

        /// <summary>
        /// Builds the debit for a collection expense on a receipt. The amount is the fixed
        /// valorDespesaCobranca rather than a percentage. The receipt's bank or cash account is
        /// read from contexto for the favored name and the expense operational account. If no
        /// account matches, bancoCaixa is null and reading its name throws NullReferenceException.
        /// </summary>
        public static cash_conta_corrente GeraContaCorrenteDespesaCobranca
                        (cash_conta_receber_recebimento recebimento,
                         CashEntidades contexto,
                         decimal valorDespesaCobranca)
        {
            cash_banco_caixa bancoCaixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == recebimento.codi_banco_caixa);

            cash_conta_corrente ccDespCobranca = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = recebimento.data_recebimento.Value,
                nume_documento = recebimento.cash_conta_receber.nume_documento,
                tipo_movimento = "D",
                tipo_conta_origem = "F",
                nome_origem_favorecido = bancoCaixa.nome_banco_caixa,
                tipo_origem_favorecido = "N",
                hist_movimento = TrataString.Trunca("DESPESA LIQ.COBRANÇA S/ RECBTO DE CONTA RECEBER Nº " +
                                                   recebimento.cash_conta_receber.codi_conta_receber.ToString
                                                   (), 150),
                codi_relacionamento = recebimento.cash_conta_receber.codi_relacionamento,
                codi_banco_caixa = recebimento.codi_banco_caixa,
                valo_movimento = valorDespesaCobranca
            };

            decimal? totalRateioCr =
                recebimento.cash_conta_receber.cash_conta_receber_rateio.Sum(p => p.valo_rateio);

            foreach (cash_conta_receber_rateio rateioCr in recebimento.cash_conta_receber.cash_conta_receber_rateio)
            {
                decimal? proporcao = rateioCr.valo_rateio / totalRateioCr;

                cash_conta_corrente_rateio ccRateio = new cash_conta_corrente_rateio
                {
                    codi_conta_corrente = ccDespCobranca.codi_conta_corrente,
                    valo_rateio = valorDespesaCobranca * proporcao,
                    codi_centro_custo = rateioCr.codi_centro_custo ?? 0,
                    codi_conta_radar = rateioCr.codi_conta_radar,
                    codi_conta_operacional = bancoCaixa.codi_conta_operacional_despesa_cobranca,
                    codi_veiculo_maquina = rateioCr.codi_veiculo_maquina ?? 0,
                    codi_safra = rateioCr.codi_safra ?? 0
                };

                ccDespCobranca.cash_conta_corrente_rateio.Add(ccRateio);
            }
            return ccDespCobranca;
        }

        /// <summary>
        /// Posts a vale haver movement to the cash account whose reduced code is stored in a
        /// company parameter. It returns 0 when the parameter is empty and nothing is posted, and
        /// -1 after a warning when no account has that code. It returns 1 once an entry has been
        /// attached. operacao picks the variant: "emissao", "baixa", "baixanaocad" or
        /// "cancelamento".
        /// </summary>
        public static short GeraContaCorrente(cash_vale_haver valeHaver,
                                              CashEntidades contexto,
                                              String operacao,
                                              String idValeHaver)
        {
            String codRedCaixaValeHaver = GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_PARA_CONTROLE_DE_VALE_HAVER);

            if (String.IsNullOrEmpty(codRedCaixaValeHaver))
                return 0;

            cash_banco_caixa caixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.nume_codigo_reduzido == codRedCaixaValeHaver);

            if (caixa == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Caixa " + codRedCaixaValeHaver + ", NÃO está cadastrado.");
                return -1;
            }

            // The origin text produced here appears in the history and, on emission, in the
            // favored name.
            var origem = new ConversorOrigemValeHaver().Convert(valeHaver.tipo_origem_vale_haver, null, null, null);

            cash_conta_corrente conCorrenteValeHaver = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                nume_documento = "VH-" + idValeHaver,
                tipo_conta_origem = "L",
                tipo_origem_favorecido = "R",
                hist_movimento = TrataString.Trunca((TrataString.Trunca(valeHaver.obse_vale_haver, 130) + " Origem:" + origem), 150),
                codi_relacionamento = valeHaver.codi_relacionamento,
                codi_banco_caixa = caixa.codi_banco_caixa,
                valo_movimento = valeHaver.valo_vale_haver
            };

            // Emission is a debit attached through the vale haver's own collection. The other
            // operations are credits added directly to contexto, so the check after these branches
            // skips "emissao" to keep the entry from being added twice.
            if (operacao == "emissao")
            {
                conCorrenteValeHaver.data_movimento = valeHaver.data_emissao.Value;
                conCorrenteValeHaver.tipo_movimento = "D";
                conCorrenteValeHaver.nome_origem_favorecido = TrataString.Trunca("EMISSÃO VALE HAVER " + origem, 45);

                valeHaver.cash_conta_corrente.Add(conCorrenteValeHaver);
            }
            else
                if (operacao == "baixa")
            {
                // Both settlement variants read data_baixa.Value, so it must be set before calling
                // with "baixa" or "baixanaocad".
                conCorrenteValeHaver.data_movimento = valeHaver.data_baixa.Value;
                conCorrenteValeHaver.tipo_movimento = "C";
                conCorrenteValeHaver.nome_origem_favorecido = "BAIXA VALE HAVER";
                // Only "baixa" replaces the history with hist_baixa. "baixanaocad" and
                // "cancelamento" keep the observation-plus-origin text.
                conCorrenteValeHaver.hist_movimento = TrataString.Trunca(valeHaver.hist_baixa, 150);
            }
            else
                    if (operacao == "baixanaocad")
            {
                conCorrenteValeHaver.data_movimento = valeHaver.data_baixa.Value;
                conCorrenteValeHaver.tipo_movimento = "C";
                conCorrenteValeHaver.nome_origem_favorecido = "BAIXA VALE HAVER NÃO CADASTRADO";
            }
            else
                        if (operacao == "cancelamento")
            {
                // Cancellation is dated today rather than with a date stored on the vale haver.
                conCorrenteValeHaver.data_movimento = DateTime.Today;
                conCorrenteValeHaver.tipo_movimento = "C";
                conCorrenteValeHaver.nome_origem_favorecido = "CANCELAMENTO VALE HAVER";
            }

            // An operacao matching none of the branches leaves date, movement type and favored
            // name unset, yet the entry is still added to contexto and 1 is returned.
            if (operacao != "emissao")
                contexto.cash_conta_corrente.AddObject(conCorrenteValeHaver);

            return 1;
        }

        /// <summary>
        /// Creates and saves a reversal of the given entry with the same date, document, party,
        /// account and amount, the opposite movement type and origin "E". Its history records the
        /// reversed entry's id, the current time, the user and the old history. It returns null
        /// when the entry was already reversed or saving fails.
        /// </summary>
        public static cash_conta_corrente GeraEstorno(cash_conta_corrente lanctoEstornar)
        {
            String hist = "ESTORNO DO LANÇTO " +
                          lanctoEstornar.codi_conta_corrente.ToString() + " em " + DateTime.Now.ToString()
                          + " por " + UsuarioRegistrado.nome_usuario + " : " +
                          lanctoEstornar.hist_movimento;
            var lanctoEstorno = new cash_conta_corrente
            {
                codi_empresa = EmpresaRegistrada.codi_empresa,
                data_movimento = lanctoEstornar.data_movimento,
                nume_documento = lanctoEstornar.nume_documento,
                tipo_movimento = lanctoEstornar.tipo_movimento == "D" ? "C" : "D",
                tipo_conta_origem = "E",
                nome_origem_favorecido = lanctoEstornar.nome_origem_favorecido,
                tipo_origem_favorecido = lanctoEstornar.tipo_origem_favorecido,
                hist_movimento = TrataString.Trunca(hist, 150),
                codi_relacionamento = lanctoEstornar.codi_relacionamento,
                codi_funcionario = lanctoEstornar.codi_funcionario,
                codi_conta_pagar_pagamento = 0,
                codi_banco_caixa = lanctoEstornar.codi_banco_caixa,
                valo_movimento = lanctoEstornar.valo_movimento,
                codi_conta_corrente_estornado = lanctoEstornar.codi_conta_corrente
            };

            // These two references on the original are cleared before the duplicate check. They
            // stay cleared in memory even when null is returned, and this method's context never
            // saves the original.
            lanctoEstornar.codi_conta_pagar_pagamento = 0;
            lanctoEstornar.codi_cheque = 0;

            try
            {
                // A separate context over Login.ConexaoStringCash saves the reversal at once,
                // independently of whatever context the caller is using.
                using (CashEntidades cxt = new CashEntidades(Login.ConexaoStringCash))
                {
                    // An existing entry whose codi_conta_corrente_estornado points at this one
                    // means it is already reversed. Nothing is saved in that case.
                    if (cxt.cash_conta_corrente.Any(p => p.codi_conta_corrente_estornado == lanctoEstornar.codi_conta_corrente))
                    {
                        return null;
                    }

                    cxt.cash_conta_corrente.AddObject(lanctoEstorno);
                    cxt.SaveChanges();
                    // The new entry's key is read only after SaveChanges. The link is written to
                    // the original in memory only, so the caller must save the original for the
                    // link to persist.
                    lanctoEstornar.codi_conta_corrente_estorno = lanctoEstorno.codi_conta_corrente;
                }

                return lanctoEstorno;
            }
            catch (Exception ex)
            {
                // The error is shown, not rethrown, and execution falls through to return null. A
                // null result can therefore mean either an earlier reversal or a failure.
                ExcecaoValrazo.mostrarMensagem("Falha ao Estornar CONTA CORRENTE", null, ex);
            }

            return null;
        }

        /// <summary>
        /// The opening balance of a day is the closing balance of the day before. For day 10, for
        /// example, it sums every entry up to day 9.
        /// </summary>
        public decimal ObterSaldoInicial(DateTime data, short codigoConta, CashEntidades Contexto)
        {
            return ObterSaldoFinal(data.AddDays(-1), codigoConta, Contexto);
        }

        public decimal ObterSaldoFinal(DateTime data, short codigoConta, CashEntidades Contexto)
        {
            // Takes every entry of one account up to and including data. The comparison uses data
            // as given, including any time of day it carries.
            var query = Contexto.cash_conta_corrente
                                .Where(p => p.data_movimento <= data && p.codi_banco_caixa == codigoConta);

            if (!query.Any())
                return 0;

            decimal entradas = 0;
            decimal saidas = 0;

            // Enumerating the query loads the matching rows, and the sums are done in memory.
            // Credits add and debits subtract, while other movement types and null amounts count
            // as nothing. Credits of 500 and debits of 200 give 300.
            foreach (var lancamento in query)
            {
                entradas += lancamento.tipo_movimento == "C" ? lancamento.valo_movimento ?? 0 : 0;
                saidas += lancamento.tipo_movimento == "D" ? lancamento.valo_movimento ?? 0 : 0;
            }

            return entradas - saidas;
        }

        /// <summary>
        /// Builds the list of bank or cash accounts offered to the user. An access point whose
        /// codi_banco_caixa_conta is above 0 restricts the list to that single account, ignoring
        /// both the filter and the user's permissions.
        /// </summary>
        public static List<ItemCaixaCombinacao> BancosCaixasPermitidos(String filtroBancoOuCaixa)
        {
            List<ItemCaixaCombinacao> listaItensResultante = new List<ItemCaixaCombinacao>();

            if (Login.PontoDeAcesso.codi_banco_caixa_conta > 0)
            {
                listaItensResultante =
                    new BancoCaixaItem(p => p.codi_banco_caixa == Login.PontoDeAcesso.codi_banco_caixa_conta, "").ListaItens;
            }
            else
            {
                List<short> listaBancoCaixaPermitidos = new List<short>();

                // A permission row with code 0 leaves the allowed list empty, and so does a user
                // with no permission rows. Both cases fall through to the unrestricted query
                // below.
                if (!Login.UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Any(p => p.codi_banco_caixa == 0))
                {
                    listaBancoCaixaPermitidos =
                        Login.UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Select(p => p.codi_banco_caixa ?? 0).Distinct().ToList();
                }

                // With no allowed codes, every account not marked stat_caixa_diario that passes
                // the filter is listed. "BC" accepts any tipo_banco_caixa, and any other filter
                // value must equal the account's type.
                if (listaBancoCaixaPermitidos.Count == 0)
                    listaItensResultante = new BancoCaixaItem(p => !p.stat_caixa_diario
                                                                   && (filtroBancoOuCaixa == "BC" || filtroBancoOuCaixa == p.tipo_banco_caixa), "").ListaItens;
                else
                    listaItensResultante =
                        new BancoCaixaItem(p => !p.stat_caixa_diario
                                                && (filtroBancoOuCaixa == "BC" || filtroBancoOuCaixa == p.tipo_banco_caixa)
                                                && listaBancoCaixaPermitidos.Contains(p.codi_banco_caixa), "").ListaItens;
            }

            return listaItensResultante;
        }

        #endregion
	}
}
