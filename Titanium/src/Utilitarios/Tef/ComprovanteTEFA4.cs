namespace Titanium.Utilitarios.Tef {
    
    
    /// <summary>
    /// Comprovante de TEF impresso pelo Crystal Reports; o texto vem no parâmetro textoComprovante.
    /// </summary>
    public class ComprovanteTEFA4 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public ComprovanteTEFA4() {
        }
        
        public override string ResourceName {
            get {
                return "ComprovanteTEFA4.rpt";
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
                return "Titanium.Utilitarios.Tef.ComprovanteTEFA4.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
