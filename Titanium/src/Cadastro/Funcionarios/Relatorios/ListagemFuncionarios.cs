/*
 * Defines a Crystal Reports report class for the employee listing, plus a component that hands out
 * instances of that report for caching. The report layout is not built in code: the base
 * ReportClass finds it through the fixed resource names returned below. Every section and
 * parameter is exposed by a hard-coded position in the report definition, so these accessors stay
 * correct only while the embedded .rpt keeps the same order. The cached wrapper's CreateReport
 * builds a new ListagemFuncionarios for each call and gives it the wrapper's Site.
 */
namespace Titanium.Cadastro.Funcionarios.Relatorios
{
    /// <summary>
    /// Summary description for ListagemFuncionarios.
    /// </summary>
    public class ListagemFuncionarios : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Holds no set-up of its own; the report content comes from the embedded resource named by
        /// the properties below.
        /// </summary>
        public ListagemFuncionarios()
        {
        }

        /// <summary>
        /// Always returns the same .rpt file name; the empty setter throws away any value assigned,
        /// so this can't be redirected at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "ListagemFuncionarios.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Fixed at true; the setter throws away assignments in the same way as ResourceName.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// This is the qualified name of the embedded resource, so it has to match the namespace
        /// and file name of the embedded .rpt; renaming or moving either one means changing this
        /// string.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Titanium.Cadastro.Funcionarios.Relatorios.ListagemFuncionarios.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Each Section accessor returns the section at a fixed index, 0 to 5, of
        /// ReportDefinition.Sections; the attributes hide them from the property grid and from
        /// designer serialization.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                // Index 2 is used here, so this property's name and its position have to be
                // changed together if sections are reordered in the .rpt.
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// The parameter accessors use indices 0 to 5 of DataDefinition.ParameterFields, so each
        /// name stays right only while the .rpt declares its parameters in this order.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tituloFiltroRelatorio
        {
            get
            {
                // Index 5 is the last parameter; RelatorioWindow sets a value for it by name
                // through RelatorioBase.DefineParametro("tituloFiltroRelatorio", ...).
                return this.DataDefinition.ParameterFields[5];
            }
        }
    }

    /// <summary>
    /// Implements ICachedReport so a report source can create and cache this report; the toolbox
    /// icon is read from the CrystalDecisions.Shared assembly.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedListagemFuncionarios : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedListagemFuncionarios()
        {
        }

        /// <summary>
        /// Always reports true; the setter ignores any value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Always reports false; the setter ignores any value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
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

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache timeout constant rather than a value chosen
                // here.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call returns a new report instance, and copying Site ties that instance to the same
        /// site as this component.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ListagemFuncionarios rpt = new ListagemFuncionarios();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null instead of building a key from the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
