namespace Titanium.Cadastro.Relacionamentos.Relatorios {
    
    
    /// <summary>
    /// Relacionamentos - Lista Nome, Aniversário e Telefones, por ordem alfabética (relatório do Crystal Reports).
    /// </summary>
    public class RelatorioSintetico : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public RelatorioSintetico() {
        }
        
        public override string ResourceName {
            get {
                return "RelatorioSintetico.rpt";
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
                return "Titanium.Cadastro.Relacionamentos.Relatorios.RelatorioSintetico.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
