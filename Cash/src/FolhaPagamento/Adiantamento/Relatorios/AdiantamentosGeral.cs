using CrystalDecisions.CrystalReports.Engine;

namespace Cash.FolhaPagamento.Adiantamento.Relatorios
{
    /// <summary>
    /// Classe do relatório AdiantamentosGeral.rpt (Crystal Reports), como as vizinhas: o layout .rpt não está no repositório.
    /// </summary>
    public class AdiantamentosGeral : ReportClass
    {
        public override string ResourceName { get { return "AdiantamentosGeral.rpt"; } set { } }

        public override bool NewGenerator { get { return true; } set { } }

        public override string FullResourceName { get { return "Cash.FolhaPagamento.Adiantamento.Relatorios.AdiantamentosGeral.rpt"; } set { } }
    }
}
