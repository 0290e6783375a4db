using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.CaixaDiario.Relatorios
{
    // Typed wrappers of the cash-book report layouts (.rpt) that the report window lists; the
    // layouts themselves are not in the repository. Each names its embedded layout as DFCPorMaquina does.

    public class CaixaDiarioAnalitico : ReportClass
    {
        public override string ResourceName { get { return "CaixaDiarioAnalitico.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.CaixaDiarioAnalitico.rpt"; } set { } }
    }

    public class CaixaDiarioResumo : ReportClass
    {
        public override string ResourceName { get { return "CaixaDiarioResumo.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.CaixaDiarioResumo.rpt"; } set { } }
    }

    public class CaixaDiarioOrigemLancto : ReportClass
    {
        public override string ResourceName { get { return "CaixaDiarioOrigemLancto.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.CaixaDiarioOrigemLancto.rpt"; } set { } }
    }

    public class CaixaDiarioResumo80mm : ReportClass
    {
        public override string ResourceName { get { return "CaixaDiarioResumo80mm.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.CaixaDiarioResumo80mm.rpt"; } set { } }
    }

    public class ResumoVendasPorFormaPagamento80mm : ReportClass
    {
        public override string ResourceName { get { return "ResumoVendasPorFormaPagamento80mm.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.ResumoVendasPorFormaPagamento80mm.rpt"; } set { } }
    }

    public class ResumoVendasPorModalidadeParcela80mm : ReportClass
    {
        public override string ResourceName { get { return "ResumoVendasPorModalidadeParcela80mm.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.ResumoVendasPorModalidadeParcela80mm.rpt"; } set { } }
    }

    public class ResumoEstoquePorDepartamento80mm : ReportClass
    {
        public override string ResourceName { get { return "ResumoEstoquePorDepartamento80mm.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.CaixaDiario.Relatorios.ResumoEstoquePorDepartamento80mm.rpt"; } set { } }
    }
}
