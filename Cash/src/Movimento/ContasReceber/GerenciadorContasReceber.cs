using System.Collections.Generic;
using System.Data.Objects.SqlClient;
using System.Linq;
using System.Text;
using System.Windows;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System;
using System.Data;
using System.Windows.Input;
using System.Data.SqlClient;
using System.Data.Objects;
using Cash.Movimento.ContaCorrente;


namespace Cash.Movimento.ContasReceber
{
    public class GerenciadorContasReceber
    {
        /// <summary>
        /// Atualiza as multas e os juros das contas vencidas
        /// </summary>
        public static bool AtualizaMultasJurosVencidas(CashEntidades contexto)
        {
            try
            {
                DateTime dataAtualizacao = DateTime.Today;
                var salvouConta = false;
                var taxaMultaPorAtraso = default(decimal);
                // The text is parsed with '.' swapped for ',', so decimal parsing assumes the
                // current culture uses a comma decimal separator; if parsing fails the rate stays
                // 0 and that charge is treated as disabled.
                decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out taxaMultaPorAtraso);
                var taxaJurosDiarios = default(decimal);
                decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out taxaJurosDiarios);

                if ((taxaJurosDiarios + taxaMultaPorAtraso) > 0)
                {
                    var parametroQDias = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.R_PARAMETRO_MULTA_JUROS_VENCIDAS_MOSTRAR_SOMENTE_VENCIDO_A_x_DIAS);
                    // With N days configured, only receivables that fell due at least N days
                    // before today are updated. For example, N = 3 gives Today - 2, so the filter
                    // data_vencimento < Today - 2 keeps due dates of Today - 3 and earlier. An
                    // empty value or "0" keeps the cutoff at Today, meaning anything due before
                    // today.
                    if (parametroQDias != "" && parametroQDias != "0")
                        dataAtualizacao = DateTime.Today.AddDays(1 - Convert.ToInt32(parametroQDias));


                    // Grouped receivables (codi_agrupamento set and non-zero) are excluded, so
                    // fees are never added to a receivable that belongs to a group.
                    var lsContaVencida = contexto.cash_conta_receber.Where(p => p.valo_aberto > 0
                                                                                && p.data_vencimento < dataAtualizacao
                                                                                && (p.codi_agrupamento == null
                                                                                || p.codi_agrupamento == 0)).ToList();

                    foreach (cash_conta_receber contaSequeciaReceber in lsContaVencida)
                    {
                        // The fine is applied before interest. Both routines recompute
                        // valo_liquido, and the interest base reads valo_liquido and
                        // valo_liquidado after the fine has already been added.
                        if (AtualizaMultaIndividual(contaSequeciaReceber, taxaMultaPorAtraso, dataAtualizacao))
                            salvouConta = true;

                        if (AtualizaJurosIndividual(contaSequeciaReceber, taxaJurosDiarios, dataAtualizacao))
                            salvouConta = true;

                        //Para as contas vencidas a mais de 365 dias deixa perdida para sair da estatistica 
                        if (!contaSequeciaReceber.stat_perdida &&
                            contaSequeciaReceber.data_vencimento < DateTime.Today.AddDays(-365))
                        {
                            contaSequeciaReceber.stat_perdida = true;
                            salvouConta = true;
                        }

                        // Changes are saved after each receivable, so a failure further down the
                        // list does not undo fees already written for earlier ones. The flag is
                        // reset so the next receivable saves only when it changed something
                        // itself.
                        if (salvouConta)
                        {
                            contexto.SaveChanges();
                            salvouConta = false;
                        }
                    }
                }
                else
                {
                    // When neither a fine rate nor an interest rate is set, fees are left alone
                    // and only the 365-day lost marking runs. Here the cutoff is inclusive (<=),
                    // while the branch above uses a strict < against Today minus 365.
                    dataAtualizacao = DateTime.Today.AddDays(-365);

                    contexto.cash_conta_receber.Where(p => p.valo_aberto > 0
                                                            && p.data_vencimento <= dataAtualizacao
                                                            && !p.stat_perdida
                                                            && (p.codi_agrupamento == null
                                                            || p.codi_agrupamento == 0)).ToList().ForEach(q => q.stat_perdida = true);

                    contexto.SaveChanges();
                }

                // Both paths return true, including after an exception has been shown, so callers
                // cannot use the result to detect failure.
                return true;

            }
            catch (Exception e)
            {
                ExcecaoValrazo.mostrarMensagem("Erro ao atualizar Juros e Multas de Contas a Receber VENCIDAS.", null, e, false);
            }

            return true;
        }


        /// <summary>
        /// Métoddo que atualiza a multa da conta, de acordo com o parametro de taxa de multa e a preferencia se cobra dias antes do vencimento caso o vencimento caia em um feriado ou fim de semana
        /// </summary>
        public static bool AtualizaMultaIndividual(cash_conta_receber contaReceber, decimal taxaMultaPorAtraso, DateTime dataAtualizacaoMulta)
        {
            try
            {

                // Only receivables with no receipt date are touched. Once a data_recebimento is
                // set, the fine is frozen.
                if (!GerenciadorObjetos.EstaNullOuMinValue(contaReceber.data_recebimento))
                    return false;

                var salvouConta = false;

                //Data de Vencimento da Parcela deverá ser a do último dia útil caso a data de vencimento caia em um feriado
                //Alguns clientes não querem cobrar até o VENCIMENTO então fica setado a variável diasVencimento como data de VENCIMENTO
                //Outros clientes não querem cobrar ate o primeiro dia útil do VENCIMENTO.
                var diasVencimento = GerenciadorData.EhDiaUtil(contaReceber.data_vencimento.Value) ? contaReceber.data_vencimento.Value : GerenciadorData.DiaUtilProximo(contaReceber.data_vencimento.Value);

                #region Multa
                // Verifica se precisa ou não adicionar multa e se existe ou não multa na data de atualiacao  (Verifico se a Mulata está zerada)
                if (taxaMultaPorAtraso > 0 && contaReceber.data_vencimento < dataAtualizacaoMulta && !contaReceber.cash_conta_receber_dedu_acres.Any(p => p.tipo_dedu_acres == "M"))
                {
                    // MULTA das contas vencidas que Precisa de atualiacao        
                    // Se a data de vencimento não  for útil e o dia de atualização for anterior ao primeiro dia útil então deixa  retorna falso few nada
                    if (!(GerenciadorData.EhDiaUtil(contaReceber.data_vencimento.Value)) && dataAtualizacaoMulta < diasVencimento)
                        return false;

                    //insere as sporra dentro do  banco de dados....
                    var novaMulta = new cash_conta_receber_dedu_acres
                    {
                        codi_conta_receber = contaReceber.codi_conta_receber,
                        tipo_dedu_acres = "M",
                        data_dedu_acres = dataAtualizacaoMulta,
                        desc_dedu_acres = "MULTA POR ATRASO",
                        valo_dedu_acres = Math.Round((decimal)(contaReceber.valo_documento * (taxaMultaPorAtraso / 100)), 2),
                        usua_responsavel = "Lcto.Automático " + DateTime.Now
                    };
                    contaReceber.cash_conta_receber_dedu_acres.Add(novaMulta);

                    salvouConta = true;

                }
                // Verificando se Existe ou não multa na data de atualização pra DELETAR
                else if (((taxaMultaPorAtraso == 0 && contaReceber.data_vencimento < dataAtualizacaoMulta) || dataAtualizacaoMulta <= diasVencimento) && // se a data de atualizacao da MULTA é menor ou igual ao primeiro dia util
                         contaReceber.cash_conta_receber_dedu_acres.Any(
                                 p => p.tipo_dedu_acres == "M"))
                {
                    // Multa das contas vencidas que NÃo precisa de atualiacao        
                    var multasDelete = contaReceber.cash_conta_receber_dedu_acres.Last(p => p.tipo_dedu_acres == "M");

                    // O metodo remove serve para deleta caso seja feito um REFRESH
                    contaReceber.cash_conta_receber_dedu_acres.Remove(multasDelete);

                    salvouConta = true;
                }


                #endregion Multa

                #region Faz Cálculos
                if (salvouConta)
                {

                    // Type codes: "A" is a surcharge, "D" a discount, "M" a fine and "J" interest.
                    // Net value = document + fines + interest + surcharges - discounts.
                    decimal somaAcrescimo = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "A").Sum(p => p.valo_dedu_acres);
                    decimal somaDesconto = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres);
                    decimal somaMultas = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M").Sum(p => p.valo_dedu_acres);
                    decimal somaJuros = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres);

                    //Calcula valor documento + acrescimos + multas + juros 
                    contaReceber.valo_liquido = contaReceber.valo_documento + somaMultas + somaJuros + somaAcrescimo - somaDesconto;

                    // Open value is always recomputed from the receipts actually recorded, not
                    // adjusted incrementally.
                    contaReceber.valo_liquidado = contaReceber.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
                    contaReceber.valo_aberto = contaReceber.valo_liquido - contaReceber.valo_liquidado;


                    var lsRateio = contaReceber.cash_conta_receber_rateio;
                    var somaRateios = lsRateio.Sum(p => p.valo_rateio);
                    // The cost-split rows (rateio) are rescaled so they sum to the new net value.
                    // Each row receives a share of the difference in proportion to its current
                    // weight. If somaRateios is 0 while rows exist, the division throws, and the
                    // exception is shown to the user.
                    if (contaReceber.valo_liquido != somaRateios &&
                        lsRateio.Count > 0)
                    {
                        var diferencaRateio = contaReceber.valo_liquido - somaRateios;
                        decimal? newValorRateio;
                        foreach (var q in lsRateio)
                        {
                            var rateio = q.valo_rateio;
                            // Example: rows 60 and 40 with a new net value of 110 give a
                            // difference of 10. The rows become 66 and 44.
                            newValorRateio = ((diferencaRateio * q.valo_rateio) / somaRateios);
                            q.valo_rateio = rateio + newValorRateio;
                        }
                        newValorRateio = lsRateio.Sum(p => p.valo_rateio);

                        var diferencaRateioArredondadoComValorLiquidoELFinal = contaReceber.valo_liquido - newValorRateio;
                        // Any residue left by decimal division is pushed onto the last row, so the
                        // rows sum exactly to valo_liquido.
                        if (diferencaRateioArredondadoComValorLiquidoELFinal != 0)
                        {
                            //Manda para ultima conta a diferença do ajuste do rateio, quando esta soma difere do valor liquido da conta
                            var contaRateio = lsRateio.ElementAt(lsRateio.Count() - 1);
                            contaRateio.valo_rateio = contaRateio.valo_rateio + diferencaRateioArredondadoComValorLiquidoELFinal;
                        }
                    }
                }
                #endregion Faz Cálculos

                return salvouConta;
            }
            catch (Exception exec)
            {
                MensagemAlerta.Exibe(exec.Message, CorFundo.VERMELHO);
                return false;
            }
        }

        #region JUROS

        /// <summary>
        /// Atualiza os juros das contas 
        /// </summary>
        public static bool AtualizaJurosIndividual(cash_conta_receber contaReceber, decimal taxaJurosDiarios, DateTime dataAtualizacaoJuros)
        {
            try
            {
                if (!GerenciadorObjetos.EstaNullOuMinValue(contaReceber.data_recebimento))
                    return false;

                bool salvouConta = false;

                #region Juros
                if (taxaJurosDiarios > 0
                    && contaReceber.data_vencimento < dataAtualizacaoJuros)
                {
                    // A zero-value interest entry dated on this update date stops recalculation
                    // for the day.
                    if (contaReceber.cash_conta_receber_dedu_acres.Any(q => q.tipo_dedu_acres == "J"
                                                                        && q.valo_dedu_acres == 0
                                                                        && q.data_dedu_acres == dataAtualizacaoJuros))
                        return false;

                    //Data de Vencimento da Parcela deverá ser a do último dia útil caso a data de vencimento caia em um feriado
                    //Alguns clientes não querem cobrar até o VENCIMENTO então fica setado a variável diasVencimento como data de VENCIMENTO
                    //Outros clientes não querem cobrar ate o primeiro dia útil do VENCIMENTO.
                    DateTime diasVencimento =
                            GerenciadorData.EhDiaUtil(contaReceber.data_vencimento.Value)
                                ? contaReceber.data_vencimento.Value
                                : GerenciadorData.DiaUtilProximo(contaReceber.data_vencimento.Value);



                    //Se o juro acusar negativo nem faz nada
                    if (dataAtualizacaoJuros < diasVencimento)
                        return false;

                    //Data da Atualização - Nova Data de Vencimento = NUM DE DATAS DE DIFERENÇA NO JURO
                    int qtdeDias = (int)(dataAtualizacaoJuros.Subtract(diasVencimento).TotalDays);
                    if (dataAtualizacaoJuros > diasVencimento)
                    {
                        qtdeDias = (int)(dataAtualizacaoJuros.Subtract(contaReceber.data_vencimento.Value).TotalDays);
                    }

                    // pesquisa se além de somar os descontos Pode descobrir ultimo recebimento e somar os decrescimos :D 
                    var dataUltimoRecebimento = DateTime.MinValue;

                    // When there are receipts, the day count is replaced by the days from the
                    // latest receipt to the update date.
                    if (contaReceber.cash_conta_receber_recebimento.Any())
                    {
                        dataUltimoRecebimento = contaReceber.cash_conta_receber_recebimento
                                                            .OrderByDescending(p => p.data_recebimento)
                                                            .First().data_recebimento.Value;

                        qtdeDias = (int)(dataAtualizacaoJuros.Subtract(dataUltimoRecebimento).TotalDays);
                    }

                    // The base excludes fines and interest dated after the last receipt, and adds
                    // back discounts dated on or after the update date. This means interest is
                    // charged on the open principal, not compounded on earlier charges.
                    decimal valoDescontoDataValida = contaReceber.cash_conta_receber_dedu_acres.Where(p => (p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "M") && p.data_dedu_acres > dataUltimoRecebimento).Sum(q => q.valo_dedu_acres);
                    // Only the newest interest entry dated after the last receipt is updated.
                    // Older interest entries stay as they are.
                    var jurosFirst = contaReceber.cash_conta_receber_dedu_acres.OrderByDescending(o => o.data_dedu_acres).FirstOrDefault(p => p.tipo_dedu_acres == "J" && p.data_dedu_acres > dataUltimoRecebimento);
                    decimal dataDescontoDataValida = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D" && p.data_dedu_acres >= dataAtualizacaoJuros).Sum(q => q.valo_dedu_acres);                    // Soma o Valor Documento com as Multas existentes
                    var jurosNew = ((contaReceber.valo_liquido ?? 0)
                                   - (contaReceber.valo_liquidado ?? 0)
                                   - valoDescontoDataValida
                                   + dataDescontoDataValida) * taxaJurosDiarios / 100;


                    //Remover os três ultimos decimais (sendo dois deles 0)
                    jurosNew -= jurosNew % 0.01M;

                    decimal jurosVolta = Math.Round(jurosNew * qtdeDias, 2);

                    if (jurosFirst == null)
                    {
                        cash_conta_receber_dedu_acres jurosAdd = new cash_conta_receber_dedu_acres()
                        {
                            tipo_dedu_acres = "J",
                            data_dedu_acres = dataAtualizacaoJuros,
                            codi_conta_receber = contaReceber.codi_conta_receber,
                            desc_dedu_acres = "JUROS DE MORA (" + qtdeDias + " dia" + (qtdeDias > 1 ? "s" : "") + ")",
                            valo_dedu_acres = jurosVolta,
                            usua_responsavel = "Lcto.Automático " + DateTime.Now
                        };
                        contaReceber.cash_conta_receber_dedu_acres.Add(jurosAdd);

                        salvouConta = true;
                    }
                    else if (jurosVolta != jurosFirst.valo_dedu_acres)
                    {
                        // A recalculated amount of zero deletes the entry instead of storing a
                        // zero.
                        if (jurosVolta == 0)
                            contaReceber.cash_conta_receber_dedu_acres.Remove(jurosFirst);
                        else
                        {
                            jurosFirst.valo_dedu_acres = jurosVolta;
                            jurosFirst.data_dedu_acres = dataAtualizacaoJuros;
                            jurosFirst.desc_dedu_acres = "JUROS DE MORA (" + qtdeDias + " dia" + (qtdeDias > 1 ? "s" : "") + ")";
                            jurosFirst.usua_responsavel = "Lcto.Automático " + DateTime.Now;
                            contaReceber.cash_conta_receber_dedu_acres.Add(jurosFirst);
                        }
                        salvouConta = true;
                    }
                }
                // Verificando se Existe ou não juros na data de atualização pra DELETAR
                else if (((taxaJurosDiarios == 0 && contaReceber.data_vencimento < dataAtualizacaoJuros)
                            || contaReceber.data_vencimento >= dataAtualizacaoJuros) && contaReceber.cash_conta_receber_dedu_acres.Any(p => p.tipo_dedu_acres == "J"))
                {
                    // Se o juro vier zerado ou Se vencimento o juro for maior que a atualiação é removida.

                    var jurosDelete = contaReceber.cash_conta_receber_dedu_acres.Last(p => p.tipo_dedu_acres == "J");
                    // O metodo remove serve para deleta caso seja feito um REFRESH
                    contaReceber.cash_conta_receber_dedu_acres.Remove(jurosDelete);

                    salvouConta = true;
                }
                #endregion Juros

                #region Faz Cálculos

                if (salvouConta)
                {
                    decimal somaAcrescimo = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "A").Sum(p => p.valo_dedu_acres);
                    decimal somaDesconto = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres);
                    decimal somaMultas = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "M").Sum(p => p.valo_dedu_acres);
                    decimal somaJuros = contaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J").Sum(p => p.valo_dedu_acres);

                    //Calcula valor documento + acrescimos + multas + juros 
                    contaReceber.valo_liquido = contaReceber.valo_documento + somaMultas + somaJuros + somaAcrescimo - somaDesconto;

                    contaReceber.valo_liquidado = contaReceber.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
                    contaReceber.valo_aberto = contaReceber.valo_liquido - contaReceber.valo_liquidado;

                    
                    var lsRateio = contaReceber.cash_conta_receber_rateio;
                    var somaRateios = lsRateio.Sum(p => p.valo_rateio);
                    if (contaReceber.valo_liquido != somaRateios &&
                        lsRateio.Count > 0)
                    {
                        var diferencaRateio = contaReceber.valo_liquido - somaRateios;
                        decimal? newValorRateio;
                        foreach (var q in lsRateio)
                        {
                            var rateio = q.valo_rateio;
                            newValorRateio = ((diferencaRateio * q.valo_rateio) / somaRateios);
                            q.valo_rateio = rateio + newValorRateio;
                        }
                        newValorRateio = lsRateio.Sum(p => p.valo_rateio);

                        var diferencaRateioArredondadoComValorLiquidoELFinal = contaReceber.valo_liquido - newValorRateio;
                        if (diferencaRateioArredondadoComValorLiquidoELFinal != 0)
                        {
                            //Manda para ultima conta a diferença do ajuste do rateio, quando esta soma difere do valor liquido da conta
                            var contaRateio = lsRateio.ElementAt(lsRateio.Count() - 1);
                            contaRateio.valo_rateio = contaRateio.valo_rateio + diferencaRateioArredondadoComValorLiquidoELFinal;
                        }
                    }
                }

                #endregion Faz Cálculos

                return salvouConta;

            }
            catch (Exception exec)
            {

                MensagemAlerta.Exibe(exec.Message, CorFundo.VERMELHO);
                return false;
            }

        }
        #endregion JUROS

        /// <summary>
        /// Efetua a baixa automática das contas Crédito, e débito, pelo vencimento
        /// </summary>
        public static string BaixaAutomaticaContasReceber(CashEntidades contexto, DateTime dataVencimento)
        {
            var mensagemRetorno = "Sucesso";

            try
            {

                // só faz a baixa se não for final de semana ou feriado
                if (dataVencimento.DayOfWeek == DayOfWeek.Sunday ||
                    Titanium.Utilitarios.GerenciadorData.EhFeriado(dataVencimento) != "")
                    return mensagemRetorno;

                // Não faz mais a baixa automática do cartão, pois com o Pagar.me agora eles irão enviar os retornos das vendas via API,
                // mudamos o cash_processamento de atualização cartões de crédito e débito, para fazer a baixa na chegada da API
                if (Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Titanium.Login.ClienteValrazo,
                    Cash.Parametros.C_BLOQUEAR_BAIXA_AUTOMATICA_DE_CONTAS_RECEBER_CARTAO_DB_CR_SN)
                    != "S" )
                {
                    // Verifica se existe alguma conta crédito ou débito liberada para realizar a baixa automática
                    if (contexto.cash_conta_receber.Any(p => p.cash_bandeira_cartao != null
                                                        && p.data_vencimento <= dataVencimento
                                                        && p.situ_conta == "A RECEBER"
                                                        && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa))
                    {

                        var listaContasABaixar = contexto.cash_conta_receber.Where(p => p.cash_bandeira_cartao != null
                                                                        && p.data_vencimento <= dataVencimento
                                                                        && p.tipo_operacao_cartao != null
                                                                        && p.situ_conta == "A RECEBER"
                                                                        && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa).ToList();
                        var cont = 0;
                        // fica dentro do for pois se tiver alguma conta que não deva efetuar a baixa não passa por este for
                        foreach (cash_conta_receber contaReceber in listaContasABaixar)
                        {
                            // não efetua a quitação se a conta está sem valor(deveria ser mostrar para o usuario essa informação)
                            if (contaReceber.valo_documento.EstaNuloOuZero())
                                continue;

                            // pega a data de vencimento,caso seja um feriado
                            // passa para o próximo dia util para realizar a baixa
                            DateTime dataVencimentoSequencia = contaReceber.data_vencimento.Value;
                            // A due date that falls on a holiday or Sunday is settled on the next
                            // day that is neither. If that day is after dataVencimento, the
                            // receivable waits for a later run.
                            while (Titanium.Utilitarios.GerenciadorData.EhFeriado(dataVencimentoSequencia) != "" ||
                                   Titanium.Utilitarios.GerenciadorData.EhDomingo(dataVencimentoSequencia) == true)
                            {
                                dataVencimentoSequencia = dataVencimentoSequencia.AddDays(1);
                            }

                            // faz a verificação para não ficar dando baixa nas contas que não estão na data de vencimento
                            if (dataVencimentoSequencia > dataVencimento)
                                continue;

                            cash_conta_receber_recebimento newRecebimento = new cash_conta_receber_recebimento();
                            // The receipt amount is the document value, not the net value. Any
                            // fines or interest are not part of the posted amount, although
                            // valo_liquidado is set to valo_liquido.
                            newRecebimento.valo_recebimento = (decimal)contaReceber.valo_documento;

                            // se a baixa automática da forma de pagamento não estiver configurado a baixa entra no banco de origem da cobrança
                            var codigoBancoCaixa = contaReceber.tipo_operacao_cartao == "D" ?
                                                        contaReceber.cash_bandeira_cartao.codi_banco_caixa_destino_debito :
                                                        contaReceber.cash_bandeira_cartao.codi_banco_caixa_destino_credito;
                            if (codigoBancoCaixa.EstaNuloOuZero())
                            {
                                // The message starts as "Sucesso" and is cleared on the first
                                // problem, so any non-"Sucesso" return lists only the problems,
                                // with duplicates suppressed.
                                if (mensagemRetorno == "Sucesso") mensagemRetorno = ""; // Se não começou a retornar mensagem de erro, zera a variavel para só exibir mensagem de erro
                            }
                            var bancoCaixa = contexto.cash_banco_caixa.FirstOrDefault(p => contaReceber.tipo_operacao_cartao == "D" ? p.codi_banco_caixa == codigoBancoCaixa : p.codi_banco_caixa == codigoBancoCaixa);

                            decimal taxa = 0;
                            var parcela = contaReceber.supra_venda_parcela.FirstOrDefault();
                            if (parcela != null)
                            {
                                // se a baixa automática da forma de pagamento não estiver configurado a baixa entra 
                                var meioPagamento = contexto.cash_meio_pagamento.FirstOrDefault(p => p.nume_modalidade == parcela.nume_modalidade);
                                if (meioPagamento != null)
                                {
                                    var meioPagamento_item = meioPagamento.cash_meio_pagamento_item.FirstOrDefault();
                                    if (meioPagamento_item != null)
                                    {
                                        // A bank account configured on the payment method
                                        // overrides the card brand's destination account. When the
                                        // method has none, one message per modality is added.
                                        if (meioPagamento_item.cash_banco_caixa != null)
                                            bancoCaixa = meioPagamento_item.cash_banco_caixa;
                                        else
                                        {
                                            var convDescMeioPagamento = new Utilitarios.ConversorMeioDePagamentoDescricao();
                                            var descModalidade = convDescMeioPagamento.Convert(parcela.nume_modalidade, null, null, null).ToString();
                                            if (!mensagemRetorno.Contains(descModalidade))
                                            {
                                                if (mensagemRetorno == "Sucesso") mensagemRetorno = ""; // Se não começou a retornar mensagem de erro, zera a variavel para só exibir mensagem de erro

                                                var msg = "O Meio de Pagamento " + " " + descModalidade + " " + "está sem Conta Banco Destinatário da Baixa.\n";
                                                if (!mensagemRetorno.Contains(msg))
                                                    mensagemRetorno += msg;
                                            }
                                        }

                                    }
                                }


                                var formaPagamento = contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_forma_pagamento == parcela.codi_forma_pagamento);
                                if (formaPagamento != null)
                                {
                                    taxa = formaPagamento.perc_taxa_adm;

                                    // The payment form's automatic-settlement account is used only
                                    // when no account was found yet, or when the chosen account is
                                    // a daily cash account.
                                    if (bancoCaixa == null || bancoCaixa.stat_caixa_diario)
                                        if (contexto.cash_banco_caixa.Any(p => p.codi_banco_caixa == formaPagamento.codi_banco_caixa_baixa_automatica))
                                            bancoCaixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == formaPagamento.codi_banco_caixa_baixa_automatica);
                                }
                                else
                                {
                                    // caso não esteja na forma de pagamento, verifica se a taxa existe na venda
                                    var venda = contexto.supra_venda.FirstOrDefault(p => p.codi_venda == parcela.codi_venda);
                                    if (venda != null && venda.cash_forma_pagamento != null)
                                        taxa = venda.cash_forma_pagamento.perc_taxa_adm;
                                }
                            }

                            if (bancoCaixa == null)
                            {
                                if (mensagemRetorno == "Sucesso") mensagemRetorno = ""; // Se não começou a retornar mensagem de erro, zera a variavel para só exibir mensagem de erro
                                var msg = "A Bandeira de Cartão " +
                                    contaReceber.cash_bandeira_cartao.codi_bandeira_cartao + "-" +
                                    contaReceber.cash_bandeira_cartao.nome_bandeira_cartao + " " +
                                    "está com a Conta Destinatário da Baixa INCONSISTENTE.\n";
                                if (!mensagemRetorno.Contains(msg))
                                    mensagemRetorno += msg;
                            }
                            else if (bancoCaixa.stat_caixa_diario)
                            {
                                if (mensagemRetorno == "Sucesso") mensagemRetorno = ""; // Se não começou a retornar mensagem de erro, zera a variavel para só exibir mensagem de erro
                                var msg = "A Bandeira de Cartão " +
                                          contaReceber.cash_bandeira_cartao.codi_bandeira_cartao +
                                          "-" +
                                          contaReceber.cash_bandeira_cartao.nome_bandeira_cartao +
                                          " não pode baixar para " +
                                          bancoCaixa.codi_banco_caixa + "-" + bancoCaixa.nume_codigo_reduzido + " por ser um CAIXA DIÁRIO.\n";

                                if (!mensagemRetorno.Contains(msg))
                                    mensagemRetorno += msg;
                            }
                            else
                            {
                                newRecebimento.codi_banco_caixa = bancoCaixa.codi_banco_caixa;
                                newRecebimento.data_recebimento = dataVencimentoSequencia;
                                newRecebimento.codi_empresa = contaReceber.codi_empresa;
                                // a baixa sempre será manual, independentemente da modalidade de transação efetuada no cartão
                                newRecebimento.nume_modalidade = (short)Utilitarios.TipoMeioDePagamento.CreditoBancoCaixa;
                                newRecebimento.usua_responsavel = "Baixa Automática " + DateTime.Now;

                                contaReceber.cash_conta_receber_recebimento.Add(newRecebimento);

                                contaReceber.data_recebimento = dataVencimentoSequencia;
                                contaReceber.situ_conta = "LIQUIDADA";
                                contaReceber.valo_aberto = 0;
                                contaReceber.valo_liquidado = contaReceber.valo_liquido;

                                cash_conta_corrente contaCorrente = GerenciadorContaCorrente.GeraContaCorrente(newRecebimento, contexto);
                                newRecebimento.cash_conta_corrente.Add(contaCorrente);

                                #region TAXA

                                // é agregada a taxa à baixa da conta; sem taxa na forma de pagamento, usa a taxa da bandeira do cartão
                                if (contaReceber.tipo_operacao_cartao == "D")
                                {
                                    // A fee on the payment form takes precedence. The card brand's
                                    // debit or credit rate is only a fallback when that fee is
                                    // zero.
                                    if (taxa == 0)
                                        taxa = contaReceber.cash_bandeira_cartao.taxa_debito ?? 0;

                                    if (taxa > 0)
                                    {
                                        var taxaContaCorrente = GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoDebito(newRecebimento, contexto, taxa);
                                        newRecebimento.cash_conta_corrente.Add(taxaContaCorrente);
                                    }
                                }
                                else if (contaReceber.tipo_operacao_cartao == "C")
                                {
                                    if (taxa == 0)
                                        taxa = contaReceber.cash_bandeira_cartao.taxa_credito ?? 0;

                                    if (taxa > 0)
                                    {
                                        var taxaContaCorrente = GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoCredito(newRecebimento, contexto, taxa);
                                        newRecebimento.cash_conta_corrente.Add(taxaContaCorrente);
                                    }
                                }
                                #endregion TAXA
                                cont++;
                                // Changes are saved every 500 settled receivables to limit the
                                // size of each SaveChanges batch. The remainder is saved after the
                                // loop.
                                if (cont == 500)
                                {
                                    contexto.SaveChanges();
                                    cont = 0;
                                }
                            }

                        }

                        contexto.SaveChanges();
                    }
                }

                // Verifica se existe alguma forma de pagamento com baixa automática que não seja de cheque ou cartão
                if (contexto.cash_forma_pagamento.Any(p => p.stat_baixa_automatica
                                                            && p.codi_modalidade_venda != ((short)Utilitarios.TipoMeioDePagamento.ChequeAVista)
                                                            && p.codi_modalidade_venda != ((short)Utilitarios.TipoMeioDePagamento.CartaoDebitoMaq)
                                                            && p.codi_modalidade_venda != ((short)Utilitarios.TipoMeioDePagamento.CartaoCreditoMaq)
                                                            && p.codi_modalidade_venda != ((short)Utilitarios.TipoMeioDePagamento.CartaoCreditoTef)))
                {


                    // só faz a verificação se é dia util
                    if ((dataVencimento.DayOfWeek == DayOfWeek.Sunday || Titanium.Utilitarios.GerenciadorData.EhFeriado(dataVencimento) != ""))
                        return mensagemRetorno;

                    List<cash_conta_receber> listaContasABaixar = contexto.cash_conta_receber.Where(p => p.situ_conta == "A RECEBER"
                                                                        && p.data_vencimento <= dataVencimento
                                                                        && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                                                                        && p.valo_documento != null
                                                                        && p.valo_documento != 0
                                                                        && p.geral_relacionamento != null).ToList();

                    if (listaContasABaixar.Any())
                    {
                        // pega a lista de codigo de conta retorno sem presente na tabela de parcelamento de venda, pois estas não tem que ficar na lista de contas para realizar a baixa automática
                        var listaParcelaContaReceber = contexto.supra_venda_parcela.Where(p => p.codi_conta_receber > 0)
                                                                                    .Select(q => q.codi_conta_receber).ToList();

                        // efetua a remoção dos itens na consulta das contas que não estão contidas na lista de parcelamento de venda
                        listaContasABaixar.ToList().ForEach(p => { if (listaParcelaContaReceber.All(q => q != p.codi_conta_receber)) listaContasABaixar.Remove(p); });
                    }
                    foreach (cash_conta_receber contaReceber in listaContasABaixar)
                    {
                        var parcela = contaReceber.supra_venda_parcela.First();

                        // Não realiza a baixa automática para as contas de crédito,débito e mulytiplo cartão, pois as mesmas foram tratadas no if anterior
                        // o uso dos ints é pegar a modalidade sem o cast para cash_forma_pagamento, basta fazer o acesso direto na parcela para saber se não é CARTAO de DEBITO ou CREDITO
                        if (parcela.nume_modalidade == (short)Utilitarios.TipoMeioDePagamento.ChequeAVista
                            || parcela.nume_modalidade == (short)Utilitarios.TipoMeioDePagamento.CartaoDebitoMaq
                            || parcela.nume_modalidade == (short)Utilitarios.TipoMeioDePagamento.CartaoCreditoMaq
                            || parcela.nume_modalidade == (short)Utilitarios.TipoMeioDePagamento.CartaoCreditoTef
                            ) continue;

                        cash_forma_pagamento formaPagamento;
                        if (parcela.supra_venda != null)
                        {
                            if (parcela.codi_forma_pagamento.EstaNuloOuZero())
                                parcela.codi_forma_pagamento = parcela.supra_venda.codi_forma_pagamento;

                            formaPagamento = contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_forma_pagamento == parcela.codi_forma_pagamento);
                            if (formaPagamento == null ||
                                !formaPagamento.stat_baixa_automatica)
                            {
                                continue;
                            }
                            if (formaPagamento.codi_banco_caixa_baixa_automatica == 0)
                            {
                                if (mensagemRetorno == "Sucesso") mensagemRetorno = ""; // Se não começou a retornar mensagem de erro, zera a variavel para só exibir mensagem de erro
                                var msg = "A Forma de Pagto " + formaPagamento.desc_forma_pagamento + " " + "está sem Conta Banco Destinatário da Baixa Automática.\n";
                                if (!mensagemRetorno.Contains(msg))
                                    mensagemRetorno += msg;
                            }
                            else
                            {
                                // pega a data de vencimento,caso seja um feriado
                                // passa para o próximo dia util para realizar a baixa
                                DateTime dataVencimentoSequencia = contaReceber.data_vencimento.Value;
                                while (Titanium.Utilitarios.GerenciadorData.EhFeriado(dataVencimentoSequencia) != "" ||
                                       dataVencimentoSequencia.DayOfWeek == DayOfWeek.Sunday)
                                {
                                    dataVencimentoSequencia = dataVencimentoSequencia.AddDays(1);
                                }

                                // faz a verificação para não ficar dando baixa nas contas que não estão na data de vencimento
                                if (dataVencimentoSequencia > dataVencimento)
                                    continue;

                                cash_conta_receber_recebimento newRecebimento = new cash_conta_receber_recebimento();
                                newRecebimento.valo_recebimento = (decimal)contaReceber.valo_documento;
                                newRecebimento.codi_banco_caixa = formaPagamento.codi_banco_caixa_baixa_automatica;
                                newRecebimento.data_recebimento = dataVencimentoSequencia;
                                newRecebimento.codi_empresa = contaReceber.codi_empresa;
                                newRecebimento.nume_modalidade = (short)Utilitarios.TipoMeioDePagamento.CreditoBancoCaixa;
                                newRecebimento.usua_responsavel = "Baixa Automática " + DateTime.Now;

                                // adiciono o recebimento na conta para que ela seja adicionada ao mesmo contexto, assim todas possuirão a referência ao objeto conta corrente

                                contaReceber.cash_conta_receber_recebimento.Add(newRecebimento);

                                contaReceber.data_recebimento = dataVencimentoSequencia;
                                contaReceber.situ_conta = "LIQUIDADA";
                                contaReceber.valo_aberto = 0;
                                contaReceber.valo_liquidado = contaReceber.valo_liquido;

                                cash_conta_corrente contaCorrente = GerenciadorContaCorrente.GeraContaCorrente(newRecebimento, contexto);
                                newRecebimento.cash_conta_corrente.Add(contaCorrente);

                                // é agregado uma taxa (se houver) na entrada do débito, 
                                // caso a conta a receber tenha sido lançada pelo SuperVenda, como era no início do projeto
                                if (formaPagamento.perc_taxa_adm <= 0)
                                    continue;

                                if (contaReceber.tipo_operacao_cartao == "D" && contaReceber.cash_bandeira_cartao != null)
                                {
                                    cash_conta_corrente taxaContaCorrente = GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoDebito(newRecebimento, contexto, formaPagamento.perc_taxa_adm);
                                    newRecebimento.cash_conta_corrente.Add(taxaContaCorrente);
                                }
                                else if (contaReceber.tipo_operacao_cartao == "C" && contaReceber.cash_bandeira_cartao != null)
                                {
                                    cash_conta_corrente taxaContaCorrente = GerenciadorContaCorrente.GeraContaCorrenteTaxaCartaoCredito(newRecebimento, contexto, formaPagamento.perc_taxa_adm);
                                    newRecebimento.cash_conta_corrente.Add(taxaContaCorrente);
                                }
                                else
                                {
                                    cash_conta_corrente taxaContaCorrente = GerenciadorContaCorrente.GeraContaCorrenteTaxaAdmCartao(newRecebimento, contexto, formaPagamento.perc_taxa_adm, formaPagamento);
                                    newRecebimento.cash_conta_corrente.Add(taxaContaCorrente);
                                }


                            }
                        }
                    }

                    contexto.SaveChanges();
                }

                #region ORDENA PRIORIDADE

                try
                {
                    // Brands are ranked by their count of open receivables in ascending order, so
                    // the brand with the fewest gets priority 0. Failures in this ranking are
                    // ignored and do not affect the settlements already saved.
                    var lsPrioridades = contexto.cash_conta_receber.Where(p => p.cash_bandeira_cartao != null && p.situ_conta == "A RECEBER")
                              .GroupBy(p => p.codi_bandeira_cartao)
                              .OrderBy(p => p.Count())
                              .Select(p => p.Key).ToList();
                    short prioridadeCodi = 0;
                    foreach (var itemBandeira in lsPrioridades)
                    {
                        var bandeira = contexto.cash_bandeira_cartao.FirstOrDefault(p => p.codi_bandeira_cartao == itemBandeira.Value);
                        if (bandeira != null)
                        {
                            bandeira.indi_prioridade = prioridadeCodi;
                            prioridadeCodi++;
                        }
                    }
                }
                catch
                {
                    //ignora
                }

                #endregion ORDENA PRIORIDADE

                contexto.SaveChanges();

            }
            catch (Exception e)
            {
                // Any failure replaces the accumulated messages with the stack trace. Batches that
                // were already saved stay committed.
                mensagemRetorno = "Erro: Falha na Baixa Automática de Contas a Receber" + "\n" + e.StackTrace;
            }

            return mensagemRetorno;
        }

    }
}
