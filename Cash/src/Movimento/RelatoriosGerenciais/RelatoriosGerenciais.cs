using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.RelatoriosGerenciais
{
    // Typed wrappers of the management report layouts (.rpt) that the report window lists; the
    // layouts themselves are not in the repository. Each names its embedded layout as DFCPorMaquina does.

    public class DREPorCentroDeCustos : ReportClass
    {
        public override string ResourceName { get { return "DREPorCentroDeCustos.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.RelatoriosGerenciais.DREPorCentroDeCustos.rpt"; } set { } }
    }

    public class DFCGeral : ReportClass
    {
        public override string ResourceName { get { return "DFCGeral.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.RelatoriosGerenciais.DFCGeral.rpt"; } set { } }
    }

    public class MapaFinanceiro : ReportClass
    {
        public override string ResourceName { get { return "MapaFinanceiro.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.RelatoriosGerenciais.MapaFinanceiro.rpt"; } set { } }
    }

    public class BalancoFinanceiro : ReportClass
    {
        public override string ResourceName { get { return "BalancoFinanceiro.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.RelatoriosGerenciais.BalancoFinanceiro.rpt"; } set { } }
    }
}
