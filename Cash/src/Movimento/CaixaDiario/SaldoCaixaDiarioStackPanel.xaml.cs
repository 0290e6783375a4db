/*
 * Builds the lists of money coming into and going out of the currently selected daily cash
 * session, and shows each list in a modal dialog. Each click handler first copies the session code
 * from SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual and opens its own CashEntidades
 * context. It then turns sales installments, receipts, payments and account debits into item
 * objects and fills the four static totals by modality code. When the single-day parameter is "S"
 * and exactly one bank/cash account has stat_caixa_diario set, it also adds movements dated on the
 * session's day that are not tied to this session. The items are passed, ordered by modality, to
 * the dialog.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cash.Utilitarios;
using System.Windows.Controls;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    public partial class SaldoCaixaDiarioStackPanel : System.Windows.Controls.StackPanel
    {
        /// <summary>
        /// Copied from the filter's current session code at the start of each click handler, so
        /// every query in that handler uses the session selected when the button was pressed.
        /// </summary>
        int CodigoCaixaDiarioControle;
        /// <summary>
        /// Public static totals shared by every instance of this panel. Each handler zeroes all
        /// four before filling them, so they hold the result of the most recent click, whichever
        /// button it was.
        /// </summary>
        public static decimal TotalDinheiro;
        public static decimal TotalCheque;
        public static decimal TotalBancoCaixa;
        public static decimal TotalPrazoCartao;
        public SaldoCaixaDiarioStackPanel()
        {
            this.InitializeComponent();

          
        }

        /// <summary>
        /// Gathers the session's sales installments and account receipts, sums them by modality
        /// code, and opens SelecaoVendaRecebimentoCaixaDiario modally with the items and the open
        /// context.
        /// </summary>
        private void vendaRecebtoButton_Click(object sender, RoutedEventArgs e)
        {
            CodigoCaixaDiarioControle = SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual;
            using (CashEntidades db = new CashEntidades(Login.ConexaoStringCash))
            {
                // 8 * 60 = 480 seconds per database command.
                db.CommandTimeout = 8 * 60;
                var itens = new List<SelecaoVendaRecebimentoCaixaDiario.ItemVendaRecebimento>();

                // Reset before anything else, so values from a previous click of either button
                // never carry into this result.
                TotalPrazoCartao = TotalBancoCaixa = TotalCheque= TotalDinheiro = decimal.Zero;
                // Sales of this session whose situation is not "C". Each installment of each such
                // sale becomes one item.
                var vendas = db.supra_venda.AsNoTracking().Where(p => (p.codi_caixa_diario_controle == CodigoCaixaDiarioControle) && p.situ_venda != "C").ToList();
                foreach (var venda in vendas)
                {
                    foreach (var vendaParcela in venda.supra_venda_parcela)
                    {
                        // The converter is called directly rather than through a binding, with its
                        // other three arguments passed as null, and yields the text shown for the
                        // installment's modality.
                        string descricao = new ConversorMeioDePagamentoDescricao().Convert( vendaParcela.nume_modalidade,null,null,null).ToString();
                            // A null modality becomes 0 through GetValueOrDefault, so that item is
                            // listed but counts in none of the totals computed below.
                            itens.Add(new SelecaoVendaRecebimentoCaixaDiario.ItemVendaRecebimento
                            {
                                historico = "Venda " + " nº " + venda.nume_venda_empresa.ToString() + "/" + vendaParcela.nume_parcela.ToString() + " " + venda.nome_consumidor,
                                valorMovimento = vendaParcela.valo_parcela.Value,
                                numeroModalidade = vendaParcela.nume_modalidade.GetValueOrDefault(),
                                modalidadeRecebimeto= descricao,
                                codigoVenda= vendaParcela.codi_venda.GetValueOrDefault()

                            });
                        
                    }
                }

                // Cash entries of this session. Only those linked to a receivable receipt whose
                // receivable exists become items, so entries of any other kind are skipped here.
                var recebimentos = db.cash_caixa_diario.AsNoTracking().Where(p => p.codi_caixa_diario_controle == CodigoCaixaDiarioControle).ToList();
                foreach (var recebimento in recebimentos)
                {
                    if (recebimento.cash_conta_receber_recebimento != null && recebimento.cash_conta_receber_recebimento.cash_conta_receber != null)
                    {
                        var conta = recebimento.cash_conta_receber_recebimento.cash_conta_receber;
                        itens.Add(new SelecaoVendaRecebimentoCaixaDiario.ItemVendaRecebimento
                        {
                            historico = "Recebto.de Conta " + " nº " + conta.codi_conta_receber.ToString() + "/" + conta.nume_parcela_atual.ToString() + " " + conta.geral_relacionamento.nome_razao_social,
                            valorMovimento = recebimento.cash_conta_receber_recebimento.valo_recebimento.Value,
                            numeroModalidade = recebimento.cash_conta_receber_recebimento.nume_modalidade.GetValueOrDefault(),
                            modalidadeRecebimeto = new ConversorMeioDePagamentoDescricao().Convert(recebimento.cash_conta_receber_recebimento.nume_modalidade, null, null, null).ToString(),
                            codigoVenda = conta.codi_ixletia.GetValueOrDefault()

                        });
                    }
                }

                // Extra step for single-day mode: the parameter must be "S" and exactly one
                // bank/cash account must have stat_caixa_diario set. With zero, or with two or
                // more such accounts, no date-based receipts are added.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S" && db.cash_banco_caixa.Count(p=>(bool)p.stat_caixa_diario )== 1)
                {
                    var caixaDiarioControle = db.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == CodigoCaixaDiarioControle);
                    if (caixaDiarioControle != null)
                    {
                        var dataMovimentoCaixa = caixaDiarioControle.data_movimento;

                        // Receipts dated on the session's movement date with no cash entry in this
                        // session, so they were not already added by the loop above. A receipt
                        // with no cash entries at all passes All and is included.
                        var recebimentosSemCaixa = db.cash_conta_receber_recebimento.AsNoTracking().Where(p => (p.data_recebimento == dataMovimentoCaixa) && p.cash_caixa_diario.All ( q => q.codi_caixa_diario_controle!= CodigoCaixaDiarioControle)).ToList();
                        foreach (var recebimentosSemCaixaItem in recebimentosSemCaixa)
                        {
                            var complementoHistorico = "";
                            // History suffix: the first linked current-account movement's reduced
                            // code and account name. Otherwise it is the first received cheque's
                            // number and issuer. Otherwise it is empty and the history ends with a
                            // space.
                            if (recebimentosSemCaixaItem.cash_conta_corrente.Any() )
                            {
                                complementoHistorico = "p/ " + recebimentosSemCaixaItem.cash_conta_corrente.First().cash_banco_caixa.nume_codigo_reduzido + " " + recebimentosSemCaixaItem.cash_conta_corrente.First().cash_banco_caixa.nome_banco_caixa;
                            }
                            else if (recebimentosSemCaixaItem.cash_cheque_recebido.Any())
                            {
                                complementoHistorico = " c/ Cheque nº " + recebimentosSemCaixaItem.cash_cheque_recebido.First().nume_cheque + " " + recebimentosSemCaixaItem.cash_cheque_recebido.First().nome_emitente;
                            }     
                            itens.Add(new SelecaoVendaRecebimentoCaixaDiario.ItemVendaRecebimento
                            {
                                historico = "Recebto.de Conta " + " nº " + recebimentosSemCaixaItem.codi_conta_receber.ToString() + "/" + recebimentosSemCaixaItem.cash_conta_receber.nume_parcela_atual.ToString() 
                                                                + " " + recebimentosSemCaixaItem.cash_conta_receber.geral_relacionamento.nome_razao_social
                                                                + " " + complementoHistorico, 
                                valorMovimento = recebimentosSemCaixaItem.valo_recebimento.Value,
                                numeroModalidade = recebimentosSemCaixaItem.nume_modalidade.GetValueOrDefault(),
                                modalidadeRecebimeto = new ConversorMeioDePagamentoDescricao().Convert(recebimentosSemCaixaItem.nume_modalidade, null, null, null).ToString(),
                                codigoVenda = recebimentosSemCaixaItem.cash_conta_receber.codi_ixletia.GetValueOrDefault()

                            });
                        }
                    }

                    
                }

                // Totals by modality code: 1 goes to TotalDinheiro; 4 or 5 to TotalCheque; 13 to
                // TotalBancoCaixa; 2, 3, 6, 19 or 20 to TotalPrazoCartao. Other codes count in no
                // total. Example: items with code and value 1:100, 5:30 and 1:20 give
                // TotalDinheiro 120 and TotalCheque 30.
                TotalDinheiro =  itens.Where(p => p.numeroModalidade == 1 ).Sum(q => q.valorMovimento);
                TotalCheque = itens.Where(p => (p.numeroModalidade == 5 || p.numeroModalidade== 4)).Sum(q => q.valorMovimento);
                TotalBancoCaixa =  itens.Where(p => p.numeroModalidade == 13).Sum(q => q.valorMovimento);
                TotalPrazoCartao = itens.Where(p => p.numeroModalidade == 2 || p.numeroModalidade == 19 || p.numeroModalidade == 3 || p.numeroModalidade == 20 
                                                   || p.numeroModalidade == 6 ).Sum(q => q.valorMovimento);


                // Reads the filter's current code again, not the copied field. The context is
                // handed to the dialog, and ShowDialog blocks until the dialog closes, so the
                // dialog can use the context before the using block disposes it.
                var numCaixaDiario = db.cash_caixa_diario_controle.First(p=>p.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual).nume_caixa_diario_controle;
                // OrderBy is stable, so items with the same modality keep their insertion order:
                // sales first, then receipts of this session, then the date-based receipts.
                var selecaoVendaRecebimentoCaixaDiario = new SelecaoVendaRecebimentoCaixaDiario(itens.OrderBy(p => p.numeroModalidade),db, numCaixaDiario);
                selecaoVendaRecebimentoCaixaDiario.ShowDialog();



            }    


        }

        /// <summary>
        /// Gathers the session's outgoing movements and opens SelecaoSaidaPagtoCaixaDiario modally.
        /// Unlike the incoming handler, the totals are accumulated inside each loop, and the dialog
        /// receives no context.
        /// </summary>
        private void saidaPagtoButton_Click(object sender, RoutedEventArgs e)
        {
            CodigoCaixaDiarioControle = SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual;
            using (CashEntidades db = new CashEntidades(Login.ConexaoStringCash))
            {
                db.CommandTimeout = 8 * 60;
                TotalPrazoCartao = TotalBancoCaixa = TotalCheque = TotalDinheiro = decimal.Zero;
                var itens = new List<SelecaoSaidaPagtoCaixaDiario.ItemSaidaPagto>();
                // Payments without provision in this session whose two reversal codes are both 0.
                // Each one is listed under the cash modality and added to TotalDinheiro.
                var gastos = db.cash_caixa_diario.AsNoTracking().Where(p=> (p.codi_caixa_diario_controle == CodigoCaixaDiarioControle) 
                                && (p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao) && (p.codi_caixa_diario_estornado == 0) 
                                && (p.codi_caixa_diario_estorno == 0)).ToList();

                // Computed once for the cash modality and reused by the first two loops. It is
                // overwritten later by the debit labels.
                string descricao = new ConversorMeioDePagamentoDescricao().Convert((short)TipoMeioDePagamento.Dinheiro, null, null, null).ToString();
                foreach (var caixaDiario in gastos)
                {
                    itens.Add(new SelecaoSaidaPagtoCaixaDiario.ItemSaidaPagto
                    {
                        historico = "Lançto nº " + caixaDiario.codi_caixa_diario.ToString() + " (Pg.s/Provisão) " + caixaDiario.hist_movimento,
                        valorMovimento = caixaDiario.valo_movimento.Value,
                        numeroModalidade = (short)TipoMeioDePagamento.Dinheiro,
                        modalidadeRecebimeto = descricao

                    });
                    TotalDinheiro += caixaDiario.valo_movimento.GetValueOrDefault();

                }



                // All cash entries of the session again. Only those tied to a payable payment with
                // an existing payable become items. Each is fixed to the cash modality and added
                // to TotalDinheiro.
                var pagamentos = db.cash_caixa_diario.AsNoTracking().Where(p=>  p.codi_caixa_diario_controle == CodigoCaixaDiarioControle).ToList();
                foreach (var pagamento in pagamentos)
                {
                    if (pagamento.cash_conta_pagar_pagamento != null && pagamento.cash_conta_pagar_pagamento.cash_conta_pagar != null)
                    {
                        var conta = pagamento.cash_conta_pagar_pagamento.cash_conta_pagar;
                        var historico = "Pagto.de Conta " + " nº " + conta.codi_conta_pagar.ToString() + "/" + conta.nume_parcela_atual.ToString() + " " + conta.nome_favorecido;
                        itens.Add(new SelecaoSaidaPagtoCaixaDiario.ItemSaidaPagto
                        {
                            historico = historico,
                            valorMovimento = pagamento.cash_conta_pagar_pagamento.valo_pagamento.Value,
                            numeroModalidade = (short)TipoMeioDePagamento.Dinheiro,
                            modalidadeRecebimeto = descricao

                        });
                        TotalDinheiro += pagamento.cash_conta_pagar_pagamento.valo_pagamento.GetValueOrDefault();
                    }
                }

                // Same single-day gate as the incoming handler. Inside it, debits dated on the
                // session's day are read from current-account movements rather than from cash
                // entries.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S"
                    && db.cash_banco_caixa.Count(p => (bool)p.stat_caixa_diario) == 1)
                {
                    var caixaDiarioControle = db.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == CodigoCaixaDiarioControle);
                    if (caixaDiarioControle != null)
                    {
                        var dataMovimentoCaixa = caixaDiarioControle.data_movimento;

                        // "MPF".Contains(origin) is true when the origin code is a substring of
                        // "MPF", such as a single M, P or F.
                        var depositos = db.cash_conta_corrente.AsNoTracking().Where(p => (p.data_movimento == dataMovimentoCaixa) && (p.tipo_movimento == "D") && ("MPF".Contains(p.tipo_conta_origem))).ToList();
                        descricao = "Déb.Conta" ;
                        foreach (var deposito in depositos)
                        {
                            // Bank/cash type "B" reads as Banco and any other type as Caixa.
                            var historico = "Déb.Cta." + ( deposito.cash_banco_caixa.tipo_banco_caixa == "B" ? "Banco":"Caixa") + " nº " + deposito.codi_conta_corrente.ToString() 
                                                       + " " + deposito.cash_banco_caixa.nume_codigo_reduzido + "-" + deposito.cash_banco_caixa.nome_banco_caixa
                                                       + " p/ " + deposito.nome_origem_favorecido + " " + deposito.hist_movimento;
                            itens.Add(new SelecaoSaidaPagtoCaixaDiario.ItemSaidaPagto
                            {
                                historico = historico,
                                valorMovimento = deposito.valo_movimento.Value,
                                numeroModalidade = 13,
                                modalidadeRecebimeto = descricao

                            });
                            // These debits are listed under modality 13 with the label
                            // "Déb.Conta", and their amounts go into TotalBancoCaixa.
                            TotalBancoCaixa += deposito.valo_movimento.Value;
                        }

                        // Debits whose origin is a substring of "H" are also listed under modality
                        // 13, labelled "Cheque Pago". Their amounts go into TotalCheque rather
                        // than TotalBancoCaixa.
                        var depositosChq = db.cash_conta_corrente.AsNoTracking().Where(p => (p.data_movimento == dataMovimentoCaixa) && (p.tipo_movimento == "D") && ("H".Contains(p.tipo_conta_origem)) ).ToList();

                        foreach (var depositoChq in depositosChq)
                        {
                            var historico = depositoChq.nume_documento + " " + depositoChq.cash_banco_caixa.nume_codigo_reduzido + "-" + depositoChq.cash_banco_caixa.nome_banco_caixa
                                                       + " p/ " + depositoChq.nome_origem_favorecido;
                            descricao = "Cheque Pago";
                            itens.Add(new SelecaoSaidaPagtoCaixaDiario.ItemSaidaPagto
                            {
                                historico = historico,
                                valorMovimento = depositoChq.valo_movimento.Value,
                                numeroModalidade = 13,
                                modalidadeRecebimeto = descricao

                            });
                            TotalCheque += depositoChq.valo_movimento.Value;
                        }
                    }
                }


                var numCaixaDiario = db.cash_caixa_diario_controle.First(p => p.codi_caixa_diario_controle == SelecaoFiltroCaixaDiario.CodigoCaixaDiarioControleAtual).nume_caixa_diario_controle;
                // Stable ordering keeps equal-modality items in insertion order. The code-13
                // debits therefore come after the cash-modality payments, with "Déb.Conta" rows
                // before "Cheque Pago" rows.
                var selecaoSaidaPagtoCaixaDiario = new SelecaoSaidaPagtoCaixaDiario(itens.OrderBy(p => p.numeroModalidade),numCaixaDiario);
                selecaoSaidaPagtoCaixaDiario.ShowDialog();
            }
        }
    }
}
