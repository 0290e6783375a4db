// The report classes the receivables screens (ContasReceber, SelecaoRecebimentoItem, RelatorioWindowAsync) name, in the form of ReciboBaixaContaReceber80mm.Designer.cs (their .rpt layouts are not in the repo).
namespace Cash.Movimento.ContasReceber.Relatorios {

    public partial class ReciboBaixaContaReceber : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public ReciboBaixaContaReceber() {
        }

        public override string ResourceName {
            get { return "ReciboBaixaContaReceber.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasReceber.Relatorios.ReciboBaixaContaReceber.rpt"; }
            set { }
        }
    }

    public partial class DuplicataMercantil : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public DuplicataMercantil() {
        }

        public override string ResourceName {
            get { return "DuplicataMercantil.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasReceber.Relatorios.DuplicataMercantil.rpt"; }
            set { }
        }
    }

    public partial class CCR_ControleContaReceber : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public CCR_ControleContaReceber() {
        }

        public override string ResourceName {
            get { return "CCR_ControleContaReceber.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasReceber.Relatorios.CCR_ControleContaReceber.rpt"; }
            set { }
        }
    }

    public partial class RelatorioContaReceber : CrystalDecisions.CrystalReports.Engine.ReportClass {

        public RelatorioContaReceber() {
        }

        public override string ResourceName {
            get { return "RelatorioContaReceber.rpt"; }
            set { }
        }

        public override bool NewGenerator {
            get { return true; }
            set { }
        }

        public override string FullResourceName {
            get { return "Cash.Movimento.ContasReceber.Relatorios.RelatorioContaReceber.rpt"; }
            set { }
        }
    }
}
