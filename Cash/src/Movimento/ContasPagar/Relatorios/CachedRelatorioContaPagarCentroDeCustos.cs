/*
 * Adapts RelatorioContaPagarCentroDeCustos to the ICachedReport contract, so a cached report
 * source can create it on demand. IsCacheable, ShareDBLogonInfo and CacheTimeOut return constants,
 * and their setters are empty, so they cannot be changed per instance.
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
  public class CachedRelatorioContaPagarCentroDeCustos : Component, ICachedReport
  {
    public CachedRelatorioContaPagarCentroDeCustos()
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
    /// Each call yields a separate report instance that shares this component's Site, so two
    /// callers never receive the same object from here.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      RelatorioContaPagarCentroDeCustos rpt = new RelatorioContaPagarCentroDeCustos();
      rpt.Site = this.Site;
      return rpt;
    }

    /// <summary>
    /// Null is returned for every request; nothing in the RequestContext shapes a key.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
