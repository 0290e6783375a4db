namespace Titanium.Cadastro.Relacionamentos.Relatorios {
    
    
    /// <summary>
    /// Relacionamentos - Dados Cadastrais: o nome e os detalhes, por ordem alfabética (relatório do Crystal Reports).
    /// </summary>
    public class RelatorioAnalitico : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public RelatorioAnalitico() {
        }
        
        public override string ResourceName {
            get {
                return "RelatorioAnalitico.rpt";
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
                return "Titanium.Cadastro.Relacionamentos.Relatorios.RelatorioAnalitico.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
