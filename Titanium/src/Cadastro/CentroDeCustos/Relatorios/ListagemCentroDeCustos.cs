namespace Titanium.Cadastro.CentroDeCustos.Relatorios {
    
    
    /// <summary>
    /// Listagem sintética dos centros de custo (relatório do Crystal Reports).
    /// </summary>
    public class ListagemCentroDeCustos : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public ListagemCentroDeCustos() {
        }
        
        public override string ResourceName {
            get {
                return "ListagemCentroDeCustos.rpt";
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
                return "Titanium.Cadastro.CentroDeCustos.Relatorios.ListagemCentroDeCustos.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
