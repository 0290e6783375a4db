/*
 * Exposes RelatorioContaPagarCarteira to Crystal Reports caching through ICachedReport. The cache
 * settings are constants: it is cacheable, it does not share database logon info, and it uses the
 * shared default timeout. Setters discard whatever is assigned.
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
  public class CachedRelatorioContaPagarCarteira : Component, ICachedReport
  {
    public CachedRelatorioContaPagarCarteira()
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
    /// Creates a fresh report on each call rather than reusing one, and passes this component's
    /// Site on to it.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      RelatorioContaPagarCarteira rpt = new RelatorioContaPagarCarteira();
      rpt.Site = this.Site;
      return rpt;
    }

    /// <summary>
    /// The request argument is ignored and null is always returned.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
