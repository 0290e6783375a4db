namespace Titanium.Utilitarios.Tef {
    
    
    /// <summary>
    /// Comprovante de TEF impresso pelo Crystal Reports; o texto vem no parâmetro textoComprovante.
    /// </summary>
    public class ComprovanteTEF80mm : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public ComprovanteTEF80mm() {
        }
        
        public override string ResourceName {
            get {
                return "ComprovanteTEF80mm.rpt";
            }
            set {
                // do nothing
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        public override string FullResourceName {
            get {
                return "Titanium.Utilitarios.Tef.ComprovanteTEF80mm.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
