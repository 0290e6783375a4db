using CrystalDecisions.CrystalReports.Engine;

namespace Cash.FolhaPagamento.DecimoTerceiro.Relatorios
{
    /// <summary>
    /// Classe do relatório DecimoTerceiroGeral.rpt (Crystal Reports), como as vizinhas: o layout .rpt não está no repositório.
    /// </summary>
    public class DecimoTerceiroGeral : ReportClass
    {
        public override string ResourceName { get { return "DecimoTerceiroGeral.rpt"; } set { } }

        public override bool NewGenerator { get { return true; } set { } }

        public override string FullResourceName { get { return "Cash.FolhaPagamento.DecimoTerceiro.Relatorios.DecimoTerceiroGeral.rpt"; } set { } }
    }
}
