namespace Cash.FolhaPagamento.Adiantamento.Relatorios {
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    
    /// <summary>
    ///Represents the strongly typed report class.
    ///</summary>
    ///<remarks>
    /// For more information on using Crystal Reports .NET classes see ms-help://BORLAND_CRPE_NET_115/cpsdkref115/LanguageSelection.htm.
    ///</remarks>
    public class FichaAdiantamentosFuncionario : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public FichaAdiantamentosFuncionario() {
        }

        /// <summary>
        /// Must equal the file name of the embedded report, which the engine loads by this name.
        /// The setter discards any assigned value.
        /// </summary>
        public override string ResourceName {
            get {
                return "FichaAdiantamentosFuncionario.rpt";
            }
            set {
            	// do nothing
            }
        }

        /// <summary>
        /// Fixed at true. Assignments are discarded.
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
        /// Manifest resource name made of namespace plus file name. If the namespace or file name
        /// changes without this string, the report cannot be loaded at run time.
        /// </summary>
        public override string FullResourceName {
            get {
                return "Cash.FolhaPagamento.Adiantamento.Relatorios.FichaAdiantamentosFuncionario.rpt";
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
                // Sections are reached by position in the report layout, seven in all, indexes 0
                // to 6. Adding, removing or reordering sections in the layout shifts these
                // indexes, and every getter below must follow.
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
        ///Gets a handle to the GroupHeaderSection1 section of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application, use the
        /// ReportDefinition object to access sections.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                // The group header takes index 2, between Section2 and Section3 in layout order.
                return this.ReportDefinition.Sections[2];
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
                return this.ReportDefinition.Sections[3];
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
                // GroupFooterSection1 at index 4 closes the group opened at index 2.
                return this.ReportDefinition.Sections[4];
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
                return this.ReportDefinition.Sections[5];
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
                // Last section, index 6. Reading it throws if the layout holds fewer sections.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the nomeUsuario parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new application,
        /// use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario {
            get {
                // Parameter fields are positional as well: indexes 0 to 5 must match the order of
                // parameter fields in the report. AdiantamentosCentroDeCustos declares the same
                // six names at the same positions.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        /// <summary>
        ///Gets a Parameter object corresponding to the versaoSistema parameter field of the report.  Note:  This property is provided primarily for legacy support.  If writing a new
        /// application, use DataDefinition.ParameterFields or Field Explorer to access report parameters.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema {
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
        public IParameterField Parameter_enderecoEmpresa {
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
        public IParameterField Parameter_caminhoLogo {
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
        public IParameterField Parameter_filtroRelatorio {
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
        public IParameterField Parameter_tipoAdiantamento {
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
    public class CachedFichaAdiantamentosFuncionario : System.ComponentModel.Component, ICachedReport {
        
        /// <summary>
        /// Component that hands out a new FichaAdiantamentosFuncionario on each CreateReport call.
        /// </summary>
        public CachedFichaAdiantamentosFuncionario() {
        }
        
        /// <summary>
        ///Indicates whether the report should be cached on the server or not.
        ///This property is similar to the "Save Data With Report" property in Crystal Reports Designer.
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Always true. The setter drops assigned values, so caching cannot be turned off
                // through this property.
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
            // Each call returns a new instance that the caller owns. ReportDocument is disposable.
            FichaAdiantamentosFuncionario rpt = new FichaAdiantamentosFuncionario();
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
