/*
 * Lets Crystal Reports' caching support produce CargosRelacao reports. CreateReport builds a fresh
 * CargosRelacao each time and gives it this component's Site. The other properties report fixed
 * caching settings. Every setter ignores the value assigned, so none of these settings can be
 * changed through this class.
 */
#pragma warning disable 1591

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios {
    
    
    /// <summary>
    /// Provides a cached version of CargosRelacao.rpt.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCargosRelacao : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedCargosRelacao() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Caching is always reported as allowed.
                return true;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false, whatever is assigned.
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                // Uses the library's default timeout constant rather than a value of its own.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            CargosRelacao rpt =  new CargosRelacao();
            // The new report gets the same Site as this component.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // No key is built here, so null comes back for every request.
            string key =  null;
            // The key can be programmatically customized here if desired.
            return key;
        }
    }
}
