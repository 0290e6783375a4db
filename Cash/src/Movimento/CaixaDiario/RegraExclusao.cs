/*
 * Registers deletion checks for five kinds of record: a company, a bank/cash account, an
 * operational account, a cost centre and a vehicle/machine. Each check looks for daily-cash
 * records that still point to the item being deleted. The constructor opens one CashEntidades
 * context and adds five lambdas to the shared GerenciadorExclusao.RegrasExclusao list. Each lambda
 * captures that context and queries it when the manager runs it. A rule returns an empty string
 * when the item is of another type or nothing references it; otherwise it returns a header
 * followed by one line per referencing record.
 */
using System.Linq;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            // The context is created once and captured by all five closures, so every check reuses
            // it for as long as the rules stay in the list. Every construction of this class
            // appends five more rules to the shared list.
            var contexto = new CashEntidades(Login.ConexaoStringCash);

            //Checa se Empresa está em algum caixa diário
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                // Type guard: a rule answers only for its own entity type and returns an empty
                // string for everything else, so every rule can be run against any item.
                if (!(itemAVerificar is sistema_empresa)) return "";

                var itemExistente = itemAVerificar as sistema_empresa;
                var mensagem = "";
                foreach (var item in contexto.cash_caixa_diario_controle.Where(p => p.codi_empresa == itemExistente.codi_empresa))
                {
                    // The header is added only before the first match and ends in a colon with no
                    // line break. For records 5 and 7 the result is the header with "Movimento 5
                    // de" and its date on the same line, a line break, then "Movimento 7 de" with
                    // its date and a final line break.
                    if (mensagem == "")
                    {
                        mensagem += "Empresa utilizada no Caixa Diário:";
                    }
                    mensagem += "Movimento " + item.codi_caixa_diario_controle + " de " + item.data_movimento + "\n";
                }
                return mensagem;
            });

            //Checa se Conta Banco/Caixa está em algum caixa diário
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_banco_caixa)) return "";

                var itemExitstente = itemAVerificar as cash_banco_caixa;
                var mensagem = "";
                // Unlike the rateio checks below, this query is not materialised with ToList; it
                // is executed when the foreach enumerates it.
                var itensExistentes = contexto.cash_caixa_diario_controle.Where(p => p.codi_banco_caixa == itemExitstente.codi_banco_caixa);
                foreach (var item in itensExistentes)
                {
                    if (mensagem == "")
                    {
                        mensagem += "Caixa utilizado no Caixa Diário:";
                    }
                    mensagem += "Movimento " + item.codi_caixa_diario_controle + " de " + item.data_movimento + "\n";
                }
                return mensagem;
            });

            //Checa se Conta Operacional está em algum rateio caixa diario
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_conta_operacional)) return "";

                var itemExistente = itemAVerificar as cash_conta_operacional;
                var mensagem = "";
                // The query is materialised first. Each line then takes its date from the rateio's
                // parent cash_caixa_diario through the navigation property, so it shows the launch
                // number with the parent entry's movement date.
                var itensExistentes = contexto.cash_caixa_diario_rateio.Where(p => p.codi_conta_operacional == itemExistente.codi_conta_operacional).ToList();
                foreach (var item in itensExistentes)
                {
                    if (mensagem == "")
                    {
                        mensagem += "Conta Operacional utilizada no Caixa Diário:";
                    }
                    mensagem += "Lançto " + item.codi_caixa_diario + " de " + item.cash_caixa_diario.data_movimento + "\n";
                }
                return mensagem;
            });

            //Checa se Centro de Custos está em algum rateio caixa diário
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is cash_centro_custo)) return "";

                var itemExitstente = itemAVerificar as cash_centro_custo;
                var mensagem = "";
                var itensExistentes = contexto.cash_caixa_diario_rateio.Where(p => p.codi_centro_custo == itemExitstente.codi_centro_custo).ToList();
                foreach (var item in itensExistentes)
                {
                    if (mensagem == "")
                    {
                        mensagem += "Centro de Custos utilizado no Caixa Diário:";
                    }
                    mensagem += "Lançto " + item.codi_caixa_diario + " de " + item.cash_caixa_diario.data_movimento + "\n";
                }
                return mensagem;
            });

            //Checa se Veiculo/Máquina está em algum rateio caixa diário
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_veiculo_maquina)) return "";

                var itemExistente = itemAVerificar as geral_veiculo_maquina;
                var mensagem = "";
                var itensExistentes = contexto.cash_caixa_diario_rateio.Where(p => p.codi_veiculo_maquina == itemExistente.codi_veiculo_maquina).ToList();
                foreach (var item in itensExistentes)
                {
                    if (mensagem == "")
                    {
                        mensagem += "Veículo/Máquina utilizado no Caixa Diário:";
                    }
                    mensagem += "Lançto " + item.codi_caixa_diario + " de " + item.cash_caixa_diario.data_movimento + "\n";
                }
                return mensagem;
            });
        }
    }
}
