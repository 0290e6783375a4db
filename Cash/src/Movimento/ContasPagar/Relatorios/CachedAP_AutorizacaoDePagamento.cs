/*
 * Wraps the AP_AutorizacaoDePagamento report as a Crystal Reports ICachedReport component. A
 * report source can ask it for a new report instance and read fixed caching settings from it. Each
 * setter is empty, so values assigned by the designer or by code have no effect.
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
  public class CachedAP_AutorizacaoDePagamento : Component, ICachedReport
  {
    public CachedAP_AutorizacaoDePagamento()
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
    /// Builds a new report object on every call and gives it this component's Site, so the report
    /// joins the same container as its wrapper.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
      AP_AutorizacaoDePagamento rpt = new AP_AutorizacaoDePagamento();
      rpt.Site = this.Site;
      return rpt;
    }

    /// <summary>
    /// Returns null whatever the request holds, so no request-specific cache key is given.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
