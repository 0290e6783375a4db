/*
 * Typed wrapper for the Crystal Reports listing of payroll events, loaded from an embedded .rpt
 * resource. EventosFolhaPagamentoRelacao exposes the report's sections and parameters by fixed
 * position in its definition. Their meaning therefore depends on the order inside the .rpt file.
 * CachedEventosFolhaPagamentoRelacao lets the Crystal caching infrastructure create fresh
 * instances of that report on demand.
 */
#pragma warning disable 1591

namespace Cash.Cadastro.TabelasBase.EventosFolhaPagamento
{
    using System;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.CrystalReports.Engine;
    /// <summary>
    /// ReportClass subclass whose metadata properties return constants; their setters discard any
    /// assigned value.
    /// </summary>
    public class EventosFolhaPagamentoRelacao : ReportClass
    {
        public EventosFolhaPagamentoRelacao()
        {
        }
        
        /// <summary>
        /// Short resource name of the embedded report; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "EventosFolhaPagamentoRelacao.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Manifest name built from the namespace and file name; it must match the embedded
        /// resource or the report cannot be loaded.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Cash.Cadastro.TabelasBase.EventosFolhaPagamento.EventosFolhaPagamentoRelacao.rpt";
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Sections are indexed from 0 in the order the .rpt defines them; Section1 through
        /// Section5 map to indexes 0 through 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Parameters are read by position (0 to 4), so reordering parameters in the .rpt changes
        /// which field each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
    }
    
    /// <summary>
    /// Cache adapter implementing ICachedReport for the report above.
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedEventosFolhaPagamentoRelacao : Component, ICachedReport
    {
        public CachedEventosFolhaPagamentoRelacao()
        {
        }
        
        /// <summary>
        /// Always reports itself cacheable; the setter is ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Always false, so database logon details are not shared between cached instances.
        /// </summary>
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
                // Do nothing
            }
        }
        
        /// <summary>
        /// Uses the library's default cache timeout and ignores assigned values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Builds a new report each time and copies this component's Site to it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            EventosFolhaPagamentoRelacao rpt = new EventosFolhaPagamentoRelacao();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Always returns null, so no custom cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
