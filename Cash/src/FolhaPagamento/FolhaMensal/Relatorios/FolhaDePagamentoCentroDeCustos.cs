using CrystalDecisions.CrystalReports.Engine;

namespace Cash.FolhaPagamento.FolhaMensal.Relatorios
{
    /// <summary>
    /// Classe do relatório FolhaDePagamentoCentroDeCustos.rpt (Crystal Reports), como as vizinhas: o layout .rpt não está no repositório.
    /// </summary>
    public class FolhaDePagamentoCentroDeCustos : ReportClass
    {
        public override string ResourceName { get { return "FolhaDePagamentoCentroDeCustos.rpt"; } set { } }

        public override bool NewGenerator { get { return true; } set { } }

        public override string FullResourceName { get { return "Cash.FolhaPagamento.FolhaMensal.Relatorios.FolhaDePagamentoCentroDeCustos.rpt"; } set { } }
    }
}
