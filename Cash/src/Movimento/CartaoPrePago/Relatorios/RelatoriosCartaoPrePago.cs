using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.CartaoPrePago.Relatorios
{
    // Typed wrappers of the prepaid-card report layouts (.rpt) that the report window lists; the
    // layouts themselves are not in the repository. Each names its embedded layout as DFCPorMaquina does.

    public class CartaoPrePagoMovimento : ReportClass
    {
        public override string ResourceName { get { return "CartaoPrePagoMovimento.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CartaoPrePago.Relatorios.CartaoPrePagoMovimento.rpt"; } set { } }
    }

    public class CartaoPrePagoResumo : ReportClass
    {
        public override string ResourceName { get { return "CartaoPrePagoResumo.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CartaoPrePago.Relatorios.CartaoPrePagoResumo.rpt"; } set { } }
    }
}
