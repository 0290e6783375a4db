/*
 * Binds a Crystal Reports document to a layout embedded as a resource and exposes its sections and
 * parameter fields as typed properties. Each property is a fixed position in
 * ReportDefinition.Sections or DataDefinition.ParameterFields. Because of that, the order inside
 * the embedded layout must match the indexes used here. A companion component implements the
 * Crystal cached-report contract: it creates a new report instance on each request and enables
 * caching with the library's default timeout.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;


namespace Titanium.Movimento.CartaFrete.Relatorios
{
    public class EspelhoCartaFrete : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        #region Propriedades de inicialização do relatório

        public EspelhoCartaFrete()
        {
        }

        /// <summary>
        /// Name of the embedded layout. The setter discards assignments, so this property cannot
        /// point the report at another layout.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "EspelhoCartaFrete.rpt";
            }
            set
            {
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
            }
        }

        /// <summary>
        /// This must equal the manifest name of the embedded .rpt file. That name is built from the
        /// namespace and folder path, so moving or renaming the file means changing this string.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Titanium.Movimento.CartaFrete.Relatorios.EspelhoCartaFrete.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Section1 to Section5 return sections 0 to 4 by position. Reordering sections in the
        /// layout changes what each property returns.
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
        /// The parameter accessors return positions 0 to 5 of ParameterFields. The property names
        /// are not checked against the layout's field names, so adding or reordering parameters in
        /// the layout shifts what each accessor returns.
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
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiVenda
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_cidadeUfEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        #endregion
    }

    /// <summary>
    /// A component wrapper that hands out report instances through ICachedReport rather than
    /// exposing one shared document.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedEspelhoCartaFrete : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Construtor
        public CachedEspelhoCartaFrete()
        {
        }
        #endregion

        #region ICachedReport Interface Members
        /// <summary>
        /// Caching is always on; writes are ignored, as in the other setters of this class.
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
            }
        }

        /// <summary>
        /// Database logon info is not shared between cached copies.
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
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call builds a new report and copies this component's Site onto it. A report created
        /// from a designer-hosted component therefore sits in the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            EspelhoCartaFrete rpt = new EspelhoCartaFrete();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so no custom cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            return key;
        }
        #endregion
    }
}
