/*
 * Registers deletion checks that report where a record is still referenced by
 * checking-account/cash entries. The constructor creates one CashEntidades context from
 * Login.ConexaoStringCash and adds four delegates to GerenciadorExclusao.RegrasExclusao. Each
 * delegate acts only on its own entity type and queries the entries that carry the item's code. It
 * returns a message listing those entries, or an empty string when the type does not match or
 * nothing is found. The rules are added only when an instance is constructed.
 */
using System.Linq;
using Titanium;
using Titanium.Utilitarios;
using System.Windows;

namespace Cash.Movimento.ContaCorrente
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            {
                // This single context is captured by all four lambdas below, so every check reuses
                // this one instance rather than opening its own.
                var contexto = new CashEntidades(Login.ConexaoStringCash);

                // Companies are matched directly against cash_conta_corrente, so the movement date
                // is read from the entry itself.
                GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                {
                    string Mensagem = "";

                    if(itemAVerificar is sistema_empresa)
                    {
                        var itemExitstente = itemAVerificar as sistema_empresa;

                        Mensagem = "";

                        // ToList loads every matching entry before the loop, so the 400-character
                        // cap below shortens only the message, not the query.
                        var Lancamentos = contexto.cash_conta_corrente.Where(p => p.codi_empresa == itemExitstente.codi_empresa).ToList();

                        foreach(var lanco in Lancamentos)
                        {
                            // The heading is added only before the first entry, so it appears once
                            // and is absent when no entries match.
                            if (Mensagem == "")
                            {
                                Mensagem += "Empresa utilizada na Conta Corrente/Caixa.\nLançto:";
                            }

                            Mensagem += lanco.codi_conta_corrente.ToString() + " de " + lanco.data_movimento.Value.ToShortDateString() + ",";

                            // The length is checked after appending, so the message can exceed 400
                            // by up to one entry and ends with a trailing comma. For example, at
                            // 395 characters, appending "1234 de " plus a date goes past 400 and
                            // the loop stops.
                            if (Mensagem.Length > 400)
                                break;
                        }
                    }

                    return Mensagem;
                });

                // Operating accounts are matched against cash_conta_corrente_rateio rows. Each row
                // reports its codi_conta_corrente and takes the movement date from the related
                // cash_conta_corrente.
                GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                {
                    string Mensagem = "";

                    if (itemAVerificar is cash_conta_operacional)
                    {
                        var itemExistente = itemAVerificar as cash_conta_operacional;

                        Mensagem = "";

                        var Lancamentos = contexto.cash_conta_corrente_rateio.Where(p => p.codi_conta_operacional == itemExistente.codi_conta_operacional).ToList();

                        foreach (var lanco in Lancamentos)
                        {
                            if (Mensagem == "")
                            {
                                Mensagem += "Conta Operacional utilizada na Conta Corrente/Caixa.\n Lançto:";
                            }

                            // If several rows share one codi_conta_corrente, that code is listed
                            // once per row.
                            Mensagem += lanco.codi_conta_corrente.ToString() + " de " + lanco.cash_conta_corrente.data_movimento.Value.ToShortDateString() + ",";

                            if (Mensagem.Length > 400)
                                break;
                        }
                    }

                    return Mensagem;
                });

                // Follows the operating-account rule, keyed on codi_centro_custo.
                GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                {
                    string Mensagem = "";

                    if (itemAVerificar is cash_centro_custo)
                    {
                        var itemCadastro = itemAVerificar as cash_centro_custo;

                        Mensagem = "";

                        var Lancamentos = contexto.cash_conta_corrente_rateio.Where(p => p.codi_centro_custo == itemCadastro.codi_centro_custo).ToList();

                        foreach (var lanco in Lancamentos)
                        {
                            if (Mensagem == "")
                            {
                                Mensagem += "Centro de Custos utilizado na Conta Corrente/Caixa.\nLançto:";
                            }

                            Mensagem += lanco.codi_conta_corrente.ToString() + " de " + lanco.cash_conta_corrente.data_movimento.Value.ToShortDateString() + ",";

                            if (Mensagem.Length > 400)
                                break;
                        }
                    }

                    return Mensagem;
                });


                // Follows the operating-account rule, keyed on codi_veiculo_maquina.
                GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
                {
                    string Mensagem = "";

                    if (itemAVerificar is geral_veiculo_maquina)
                    {
                        var itemExistente = itemAVerificar as geral_veiculo_maquina;

                        Mensagem = "";

                        var Lancamentos = contexto.cash_conta_corrente_rateio.Where(p => p.codi_veiculo_maquina == itemExistente.codi_veiculo_maquina).ToList();

                        foreach (var lanco in Lancamentos)
                        {
                            if (Mensagem == "")
                            {
                                Mensagem += "Veículo/Máquina utilizado na Conta Corrente/Caixa.\nLançto:";
                            }

                            Mensagem += lanco.codi_conta_corrente.ToString() + " de " + lanco.cash_conta_corrente.data_movimento.Value.ToShortDateString() + ",";

                            if (Mensagem.Length > 400)
                                break;
                        }
                    }

                    // Items of any other type fall through to this empty result.
                    return Mensagem;
                });
            }
        }
    }
}
