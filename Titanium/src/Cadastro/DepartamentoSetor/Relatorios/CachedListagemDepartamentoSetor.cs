/*
 * Supplies a cacheable source for the department/sector listing report. CreateReport builds a
 * fresh ListagemDepartamentoSetor on each call and hands it this component's Site. The three
 * settings properties return fixed values and ignore anything assigned to them.
 * GetCustomizedCacheKey returns null, so this class never supplies a request-specific cache key.
 */
namespace Titanium.Cadastro.DepartamentoSetor.Relatorios
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for CachedListagemDepartamentoSetor.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedListagemDepartamentoSetor : Component, ICachedReport
    {
        public CachedListagemDepartamentoSetor()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed at true, so caching stays enabled for this report whatever a caller
                // assigns.
                return true;
            }
            set
            {
                // should be no-op according to interface documentation
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false, so database logon info is not shared between cached copies.
                return false;
            }
            set
            {
                // should be no-op according to interface documentation
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout is the shared CachedReportConstants default, not a value set for
                // this report.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // should be no-op according to interface documentation
            }
        }

        public virtual ReportDocument CreateReport()
        {
            ListagemDepartamentoSetor rpt = new ListagemDepartamentoSetor();
            // Passing the Site keeps each new report attached to the same container host as this
            // component.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }


}
