/*
 * Gives the Crystal Reports caching layer a component that builds a new RelatorioContaCliente on
 * each CreateReport call. The properties fix the caching setup: reports are cacheable, database
 * logon info is not shared, and the library's default timeout is used. CreateReport copies this
 * component's Site onto the new report, and GetCustomizedCacheKey returns null.
 */
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Cash.Movimento.ContaCliente.Relatorios
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRelatorioContaCliente : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedRelatorioContaCliente()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards every assignment, so the getter's fixed value always holds; the
            // other two properties work the same way.
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            RelatorioContaCliente rpt = new RelatorioContaCliente();
            // The new report gets the same Site as this component, so it sits in the same
            // container.
            rpt.Site = this.Site;
            return rpt
                ;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
