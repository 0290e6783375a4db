using CrystalDecisions.CrystalReports.Engine;

namespace Cash.FolhaPagamento.FolhaMensal.Relatorios
{
    /// <summary>
    /// Classe do relatório FolhaDePagamentosGeral.rpt (Crystal Reports), como as vizinhas: o layout .rpt não está no repositório.
    /// </summary>
    public class FolhaDePagamentosGeral : ReportClass
    {
        public override string ResourceName { get { return "FolhaDePagamentosGeral.rpt"; } set { } }

        public override bool NewGenerator { get { return true; } set { } }

        public override string FullResourceName { get { return "Cash.FolhaPagamento.FolhaMensal.Relatorios.FolhaDePagamentosGeral.rpt"; } set { } }
    }
}
