/*
 * Crystal Reports cached-report component for the TransportadorasSintetico report. CreateReport
 * builds a fresh report instance and gives it this component's Site. The cache properties return
 * fixed values and their setters discard anything assigned. As a result, the report always reports
 * itself cacheable, never shares database logon info, and uses the library's default cache
 * timeout.
 */
using System.ComponentModel;
namespace Titanium.Cadastro.Transportadoras.Relatorios
{
    using System.Drawing;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for CachedTransportadorasSintetico.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedTransportadorasSintetico : Component, ICachedReport {
        
        public CachedTransportadorasSintetico() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Each call returns a new report object; the only state copied from this component is its
        /// Site.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            TransportadorasSintetico rpt = new TransportadorasSintetico();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// A null return means no custom cache key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
