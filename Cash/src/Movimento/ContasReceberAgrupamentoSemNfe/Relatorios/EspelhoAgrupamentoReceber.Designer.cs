// The report classes the grouping screen (GridDetalheContasReceberAgrupamentoSemNfe) name, in the form of ReciboBaixaContaReceber80mm.Designer.cs (their .rpt layouts are not in the repo).
namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe.Relatorios {

    public partial class EspelhoAgrupamentoReceber : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public EspelhoAgrupamentoReceber() {
        }

        public override string ResourceName {
            get { return "EspelhoAgrupamentoReceber.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasReceberAgrupamentoSemNfe.Relatorios.EspelhoAgrupamentoReceber.rpt"; }
            set { }
        }
    }
}
