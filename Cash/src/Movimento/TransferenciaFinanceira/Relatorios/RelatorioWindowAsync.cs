using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.Transferencias.Relatorios
{
    /// <summary>
    /// Prints of the financial transfer. ImprimeCTF prints the CTF (Controle de Transferência Financeira)
    /// slip of one transfer, as ContaCorrente prints its CBC: on screen when no printer is named, else on it.
    /// </summary>
    public static class RelatorioWindowAsync
    {
        public static void ImprimeCTF(CashEntidades contexto, cash_conta_corrente_transferencia transferencia, string nomeImpressora = "")
        {
            var item = contexto.cash_conta_corrente_transferencia.First(p => p.codi_conta_corrente_transferencia == transferencia.codi_conta_corrente_transferencia);
            var dados = new List<DadosControleTransferencia>
            {
                new DadosControleTransferencia
                {
                    TituloCTF = "CTF-Controle de Transferência Financeira nº " + item.codi_conta_corrente_transferencia,
                    DataLancamento = item.data_movimento.GetValueOrDefault(),
                    ContaOrigem = (string)new Cash.Utilitarios.ConversorBancoCaixaNome().Convert(item.cash_banco_caixa_origem, null, null, null),
                    ContaDestino = (string)new Cash.Utilitarios.ConversorDestinoTransferencia().Convert(item, null, null, null),
                    Historico = item.hist_movimento,
                    Valor = item.valo_movimento.GetValueOrDefault(),
                    Responsavel = item.usua_responsavel
                }
            };

            var relatorioCTF = new RelatorioBase("CTF-Controle de Transferência Financeira", "", new CTF_ControleTransferenciaFinanceira())
            {
                FonteDeDadosLocal = true
            };
            relatorioCTF.ClasseRelatorio.SetDataSource(dados);
            new Report(relatorioCTF, string.IsNullOrEmpty(nomeImpressora), false, nomeImpressora);
        }
    }

    /// <summary>
    /// One line of the CTF slip.
    /// </summary>
    public class DadosControleTransferencia
    {
        public string TituloCTF { get; set; }
        public System.DateTime DataLancamento { get; set; }
        public string ContaOrigem { get; set; }
        public string ContaDestino { get; set; }
        public string Historico { get; set; }
        public decimal Valor { get; set; }
        public string Responsavel { get; set; }
    }

    /// <summary>
    /// Typed wrapper of the CTF layout (.rpt), which is not in the repository; named as DFCPorMaquina names its layout.
    /// </summary>
    public class CTF_ControleTransferenciaFinanceira : ReportClass
    {
        public override string ResourceName { get { return "CTF_ControleTransferenciaFinanceira.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.Transferencias.Relatorios.CTF_ControleTransferenciaFinanceira.rpt"; } set { } }
    }
}
