// The report class the grouping screen (GridDetalheContasPagarAgrupamento) names, in the form of its neighbours in
// ContasPagar/Relatorios and of EspelhoAgrupamentoReceber (its .rpt layout is not in the repo); in the namespace the
// screen's using names.
namespace Cash.Movimento.ContasPagar.Relatorios {

    public partial class EspelhoAgrupamentoPagar : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public EspelhoAgrupamentoPagar() {
        }

        public override string ResourceName {
            get { return "EspelhoAgrupamentoPagar.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasPagar.Relatorios.EspelhoAgrupamentoPagar.rpt"; }
            set { }
        }
    }
}
