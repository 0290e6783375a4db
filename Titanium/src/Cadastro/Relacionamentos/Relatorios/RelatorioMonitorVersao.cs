namespace Titanium.Cadastro.Relacionamentos.Relatorios {
    
    
    /// <summary>
    /// Monitor de Versão: os clientes por versão do sistema e data de acesso (relatório do Crystal Reports).
    /// </summary>
    public class RelatorioMonitorVersao : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public RelatorioMonitorVersao() {
        }
        
        public override string ResourceName {
            get {
                return "RelatorioMonitorVersao.rpt";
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
                return "Titanium.Cadastro.Relacionamentos.Relatorios.RelatorioMonitorVersao.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
