namespace Cash.FolhaPagamento.Adiantamento.Relatorios {
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using CrystalDecisions.ReportSource;
    
    
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    ///<remarks>
    /// For more information on using Crystal Reports .NET classes see ms-help://BORLAND_CRPE_NET_115/cpsdkref115/LanguageSelection.htm.
    ///</remarks>
    public class AdiantamentosCentroDeCustos : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public AdiantamentosCentroDeCustos() {
        }

        /// <summary>
        /// Must equal the file name of the embedded report. The setter ignores assigned values.
        /// </summary>
        public override string ResourceName {
            get {
                return "AdiantamentosCentroDeCustos.rpt";
            }
            set {
            	// do nothing
            }
        }

        /// <summary>
        /// Fixed at true regardless of what is assigned.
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
        /// Manifest resource name: namespace plus file name. Moving the file or changing the
        /// namespace without updating this string leaves the report unloadable.
        /// </summary>
        public override string FullResourceName {
            get {
                return "Cash.FolhaPagamento.Adiantamento.Relatorios.AdiantamentosCentroDeCustos.rpt";
            }
            set {
            	// do nothing
            }
        }

        /// <summary>
        ///Gets a handle to the Section1 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the ReportDefinition object to
        /// access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are fetched by position in the layout, fourteen in all, indexes 0 to
                // 13. Editing the layout's section list shifts these indexes, so each getter here
                // has to be renumbered with it.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section2 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the ReportDefinition object to
        /// access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        ///Gets a handle to the PageHeaderSection3 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3 {
            get {
                // The digit in a section name does not give its position: PageHeaderSection3 is
                // index 2 and PageHeaderSection2 is index 3.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        ///Gets a handle to the PageHeaderSection2 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupHeaderSection2 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                // Four group headers follow in a row, indexes 4 to 7, named in the order 2, 4, 1,
                // 3.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupHeaderSection4 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupHeaderSection1 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupHeaderSection3 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section3 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the ReportDefinition object to
        /// access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Section3 is index 8, after all group headers and before the footers.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupFooterSection1 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                // Group footers take indexes 9 to 11, named in the order 1, 3, 2.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupFooterSection3 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        ///Gets a handle to the GroupFooterSection2 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section4 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the ReportDefinition object to
        /// access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        ///Gets a handle to the Section5 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the ReportDefinition object to
        /// access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Last index, 13. Reading it throws if the layout has fewer sections.
                return this.ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the nomeUsuario parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application,
        /// use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
                // Parameter fields are positional too. The six names and their order match
                // FichaAdiantamentosFuncionario, so the same values can be set on either report by
                // index.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the versaoSistema parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new
        /// application, use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the enderecoEmpresa parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new
        /// application, use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the caminhoLogo parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application,
        /// use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the filtroRelatorio parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new
        /// application, use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio {
            get {
                // Inserting a parameter before filtroRelatorio in the layout moves it and every
                // later index.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the tipoAdiantamento parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new
        /// application, use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tipoAdiantamento {
            get {
                return this.DataDefinition.ParameterFields[5];
            }
        }
    }
    
    
    /// <summary>
    ///Represents a cached version of the report.  This class should be used in place of the report class
    ///for initial loading of the report in the ReportSource property of the Report Document or Viewer.
    ///</summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedAdiantamentosCentroDeCustos : System.ComponentModel.Component, ICachedReport {
        
        /// <summary>
        /// Component that hands out a new AdiantamentosCentroDeCustos on each CreateReport call.
        /// </summary>
        public CachedAdiantamentosCentroDeCustos() {
        }
        
        /// <summary>
        ///Indicates whether the report should be cached on the server or not.
        ///This property is similar to the "Save Data With Report" property in Crystal Reports Designer.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Always true. Assigned values are discarded, so caching cannot be switched off
                // here.
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        ///Indicates whether the cache can be shared across users or not.
        ///A value of True indicates that the cache is private for each user.
        ///A value of False indicates that the cache is public.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false, and the setter ignores assignments.
                return false;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        ///Indicates the time at which the cache for the report should expire.
        ///This property is similar to the "Refresh Report On" properties in Crystal Reports Designer.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // Uses the library default expiry. Assignments are ignored.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // do nothing
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            // Each call builds a separate report that the caller owns. ReportDocument is
            // disposable.
            AdiantamentosCentroDeCustos rpt = new AdiantamentosCentroDeCustos();
            // Passing Site gives the report this component's container.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            // The key will automatically include information such as database, username, etc., so it is not usually necessary to further qualify the key.
            
            return key;
        }
    }
}
