using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.ContaCorrente.Relatorios
{
    // Typed wrappers of the bank/cash account report layouts (.rpt) that the report window lists; the
    // layouts themselves are not in the repository. Each names its embedded layout as DFCPorMaquina does.

    public class ExtratoContaBancoCaixa : ReportClass
    {
        public override string ResourceName { get { return "ExtratoContaBancoCaixa.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.ContaCorrente.Relatorios.ExtratoContaBancoCaixa.rpt"; } set { } }
    }

    public class LivroCaixaProdutorRural : ReportClass
    {
        public override string ResourceName { get { return "LivroCaixaProdutorRural.rpt"; } set { } }
        public override string FullResourceName { get { return "Cash.Movimento.ContaCorrente.Relatorios.LivroCaixaProdutorRural.rpt"; } set { } }
    }
}
