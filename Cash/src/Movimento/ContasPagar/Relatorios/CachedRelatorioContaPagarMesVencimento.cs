/*
 * Supplies RelatorioContaPagarMesVencimento to a Crystal Reports cache as an ICachedReport
 * component. Its caching properties are hard-coded: cacheable, no shared logon info, and
 * CachedReportConstants.DEFAULT_TIMEOUT. Assignments to them are silently dropped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
namespace Cash.Movimento.ContasPagar.Relatorios
{
  [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedRelatorioContaPagarMesVencimento : Component, ICachedReport
  {
    public CachedRelatorioContaPagarMesVencimento()
    {
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
      get
      {
        return CachedReportConstants.DEFAULT_TIMEOUT;
      }
      set
      {
      }
    }

    /// <summary>
    /// Returns a newly constructed report carrying this component's Site, so every caller receives
    /// its own instance.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      RelatorioContaPagarMesVencimento rpt = new RelatorioContaPagarMesVencimento();
      rpt.Site = this.Site;
      return rpt;
    }

    /// <summary>
    /// No custom key is built; the method returns null without reading the request.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
