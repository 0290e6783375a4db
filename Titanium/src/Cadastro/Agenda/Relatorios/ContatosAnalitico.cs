namespace Titanium.Cadastro.Agenda.Relatorios {
    
    
    /// <summary>
    /// Contatos - Analítico: o nome e os detalhes dos contatos, por ordem alfabética (relatório do Crystal Reports).
    /// </summary>
    public class ContatosAnalitico : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public ContatosAnalitico() {
        }
        
        public override string ResourceName {
            get {
                return "ContatosAnalitico.rpt";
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
                return "Titanium.Cadastro.Agenda.Relatorios.ContatosAnalitico.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
