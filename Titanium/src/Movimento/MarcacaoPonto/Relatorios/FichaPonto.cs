/*
 * Binds the Crystal Reports layout embedded as FichaPonto.rpt to a typed report class and wraps it
 * for caching. FichaPonto tells the engine base class where the layout lives through fixed
 * resource names. It then offers named shortcuts into the loaded definition: sections by position
 * in ReportDefinition.Sections and parameters by position in DataDefinition.ParameterFields.
 * CachedFichaPonto implements ICachedReport by building a fresh FichaPonto on each CreateReport
 * call and reporting fixed cache settings. Every setter in both classes discards the value it
 * receives.
 */
namespace Titanium.Movimento.MarcacaoPonto.Relatorios {
    using System.Drawing;
    using CrystalDecisions.Shared;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The parameterless constructor adds nothing; the layout is reached through the inherited
    /// ReportDefinition and DataDefinition once the base class has loaded the resource named below.
    /// </summary>
    public class FichaPonto : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public FichaPonto() {
        }
        
        /// <summary>
        /// Short resource name of the layout; the setter body is empty, so assignments leave this
        /// value unchanged.
        /// </summary>
        public override string ResourceName {
            get {
                return "FichaPonto.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Always reports true to the base class, and writes are ignored like the other overrides.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Manifest name the .rpt is embedded under, built as namespace plus file name. If the
        /// file, its folder or the namespace moves, this literal must be changed to match, or the
        /// lookup by this name will not match the embedded resource.
        /// </summary>
        public override string FullResourceName {
            get {
                return "Titanium.Movimento.MarcacaoPonto.Relatorios.FichaPonto.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Section accessors resolve by index on every read, not by name, so they stay correct only
        /// while the layout keeps its nine sections in this order: Section1, Section2, group
        /// headers 1 and 2, Section3, group footers 2 then 1, Section4, Section5. The two
        /// attributes hide these properties from the property grid and from designer code
        /// serialization.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            // Index 2: the header of group 1 comes before the header of group 2, and the footers
            // close in reverse, so group 2 is nested inside group 1.
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                // Index 5: the inner group closes first, before GroupFooterSection1 at index 6.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Parameter accessors also go by position, indices 0 to 7 in the order declared here, so
        /// reordering parameters in the layout silently changes which field each property returns.
        /// RelatorioWindow sets the filter text by the name filtroRelatorio, so that path does not
        /// depend on this order.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_versaoSistema {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_codiFuncionario {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_dataInicial {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_dataFinal {
            get {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        /// <summary>
        /// Index 7, the last parameter; it receives the period and employee text assembled in
        /// RelatorioWindow, such as "Periodo: &lt;start&gt; a &lt;end&gt;".
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio {
            get {
                return this.DataDefinition.ParameterFields[7];
            }
        }
    }
}
namespace Titanium.Movimento.MarcacaoPonto.Relatorios {
    using System.Drawing;
    using CrystalDecisions.Shared;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Toolbox icon is the report.bmp resource next to ExportOptions in the Crystal Reports shared
    /// assembly. As a Component the wrapper can sit in a designer container, and its ICachedReport
    /// members describe how FichaPonto instances may be cached.
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedFichaPonto : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedFichaPonto() {
        }
        
        /// <summary>
        /// Always true, so reports from CreateReport are offered as cacheable; the empty setter
        /// ignores writes.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// False, so database logon details are not shared between cached copies; writes are
        /// ignored.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Uses the library's default timeout constant rather than a value of its own; writes are
        /// ignored.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Builds a new FichaPonto on each call and copies this component's Site onto it, so the
        /// report joins the same container as the wrapper. With no Site, null is copied.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            Titanium.Movimento.MarcacaoPonto.Relatorios.FichaPonto result = new Titanium.Movimento.MarcacaoPonto.Relatorios.FichaPonto();
            result.Site = this.Site;
            return result;
        }
        
        /// <summary>
        /// Ignores the request and always returns null, so no per-request key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
