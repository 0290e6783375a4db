/*
 * Recalculates the stored credit figures of client relationship records: used limit, available
 * limit and prepaid balance. ReprocessaLimiteClientes loads one record by code, or every record
 * ordered by name when the code is 0. It zeroes each record's figures, rebuilds them from open
 * receivables, unlowered cheques and prepaid card movements, and saves the record. Progress goes
 * out through TarefaAtual, whose setter raises TarefaAtualModificada, and a failure is caught and
 * returned as a message with the exception kept in ErroOcorrido.
 */
using System;
using System.Linq;
using Titanium;
using Titanium.Utilitarios;

namespace Cash.Movimento.Reprocessamento
{
    public class GerenciadorLimiteClientes
    {
        public bool ReprocessaEmAndamento = false;
        public int PercentualProgresso;
        private string tarefaAtual;
        public Exception ErroOcorrido;

        /// <summary>
        /// Each value assigned in the shown code holds a '|' between the status text and the
        /// elapsed-time text. The event fires synchronously on the caller's thread, so an exception
        /// thrown by a handler lands in the reprocessing loop.
        /// </summary>
        public string TarefaAtual
        {
            get => tarefaAtual;
            set
            {
                tarefaAtual = value;
                TarefaAtualModificada?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// Returns "Sucesso" or an error message. SaveChanges runs once per record, so records
        /// processed before a failure stay saved.
        /// </summary>
        public string ReprocessaLimiteClientes(short codigoCliente, bool exibeAndamento = false)
        {
            var inicio = DateTime.Now;
            using (var Contexto = new CashEntidades(Login.ConexaoStringCash))
            {
                try
                {
                    if (exibeAndamento) TarefaAtual = "Organizando Clientes em ordem alfabética...|";
                    var listaRelacionamentos = (codigoCliente !=0 ?
                        Contexto.geral_relacionamento.Where(p => p.codi_relacionamento == codigoCliente).ToList() :
                        Contexto.geral_relacionamento.OrderBy(p => p.nome_razao_social).ToList());

                    // Decimal keeps the percentage division from truncating: 3 of 4 gives 3/4*100
                    // = 75, where integer division would give 0.
                    decimal contador = 1;
                    decimal totalItens = listaRelacionamentos.Count;

                    foreach (var relacionamento in listaRelacionamentos)
                    {
                        var codigoClienteAtual = relacionamento.codi_relacionamento;

                        var nomeClienteAtual = relacionamento.nome_razao_social;
                        var codigoAtividade = relacionamento.nume_codigo_reduzido;
                        var tempoDecorrido = "";
                        if (exibeAndamento)
                        {
                            tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(inicio, DateTime.Now);
                            PercentualProgresso = (int)Math.Round((contador / totalItens) * 100, 0);
                            // TarefaAtual is set twice per record, so listeners hear twice, the
                            // first time with nothing after the '|'.
                            TarefaAtual = $"Calculando Limite ...{nomeClienteAtual}|";
                            TarefaAtual += tempoDecorrido + "  Processando " + contador + " de " + totalItens + " itens";
                        }
                        // Zeroing first means records that fail the activity test below end with
                        // zero usage and prepaid balance.
                        relacionamento.limi_usado = 0;
                        relacionamento.limi_disponivel = 0;
                        relacionamento.limi_pre_pago = 0;
                        if (relacionamento.limi_total_cliente == null)
                        {
                            relacionamento.limi_total_cliente = 0;
                        }

                        if (codigoAtividade > 10)
                        {

                            //Soma Contas a Receber em Aberto
                            var contasReceberEmAberto = Contexto.cash_conta_receber.Where(
                                p =>
                                p.codi_relacionamento == codigoClienteAtual &&
                                p.valo_aberto > 0);
                            var limiteUsado = (contasReceberEmAberto.Sum(q => q.valo_aberto) ?? 0);


                            //Soma Cheques Emitidos
                            var chequesemitidos = Contexto.cash_cheque_recebido.Where(
                                p =>
                                p.codi_relacionamento == codigoClienteAtual &&
                                (p.data_baixa == null || p.data_baixa == DateTime.MinValue));
                            // A cheque counts as used while its data_baixa is null or
                            // DateTime.MinValue.
                            limiteUsado += chequesemitidos.Sum(q => q.valo_cheque) ?? 0;
                            relacionamento.limi_usado = limiteUsado;
                            // Available can go negative: a total of 1000 with 1200 used gives
                            // -200.
                            relacionamento.limi_disponivel = (relacionamento.limi_total_cliente ?? 0) - limiteUsado;


                            //Calcula Limite de Pré Pago
                            var debitoPrePago = Contexto.cash_cartao_prepago.Where(p => p.codi_relacionamento == codigoClienteAtual && p.tipo_movimento == "C").Sum(q => q.valo_movimento) ?? 0;
                            var creditoPrePago = Contexto.cash_cartao_prepago.Where(p => p.codi_relacionamento == codigoClienteAtual && p.tipo_movimento == "D").Sum(q => q.valo_movimento) ?? 0;
                            // Sums of "C" movements minus sums of "D" movements, e.g. 500 and 120
                            // give 380.
                            var limitePrePago = debitoPrePago - creditoPrePago;
                            relacionamento.limi_pre_pago = limitePrePago;
                        }
                        contador++;

                        Contexto.SaveChanges();
                    }
                }
                catch (Exception erro)
                {
                    // An OperationCanceledException thrown by an event listener also ends up here,
                    // so a cancel returns the error text.
                    ErroOcorrido = erro;
                    return "Erro: Falha ao reprocessar Limite de Cliente\n" + erro.InnerException;
                }

                return "Sucesso";
            }
        }
    }
}
