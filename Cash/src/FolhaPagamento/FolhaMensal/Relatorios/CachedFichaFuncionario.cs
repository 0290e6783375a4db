/*
 * Supplies the Crystal Reports cache layer with FichaFuncionario report instances through
 * ICachedReport. The three caching settings are fixed by their getters, and their setters throw
 * away whatever is assigned.
 */
namespace Cash.FolhaPagamento.FolhaMensal.Relatorios {
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    
    
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedFichaFuncionario : Component, ICachedReport {
        
        public CachedFichaFuncionario() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            // The assigned value is discarded, so IsCacheable always reads true.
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
        /// Builds a new report on each call and gives it this component's Site, which is null when
        /// the component is not sited.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            FichaFuncionario rpt = new FichaFuncionario();
            rpt.Site = this.Site;
            return rpt;
        }
        
        
        /// <summary>
        /// Always returns null, so no request data goes into the cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            String key = null;
            return key;
        }
    }
}
