/*
 * Defines a typed Crystal Reports wrapper for an embedded .rpt and a cacheable component that
 * builds it. CBC_ControleContaComissao names the embedded resource and exposes the report's
 * sections and parameter fields by fixed position, so callers can set values such as the user
 * name, logo path and filter text through properties instead of raw indexes.
 * CachedCBC_ControleContaComissao implements ICachedReport with constant settings and returns a
 * new report from CreateReport, carrying over its own Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

using Section = CrystalDecisions.CrystalReports.Engine.Section;
using ReportDocument = CrystalDecisions.CrystalReports.Engine.ReportDocument;

namespace Cash.Movimento.ContaComissao.Relatorios
{
    public class CBC_ControleContaComissao : ReportClass
    {
        public CBC_ControleContaComissao()
        {
        }

        /// <summary>
        /// ReportClass uses this short name and FullResourceName below to find the embedded report
        /// definition; the setter discards any value, so the names cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CBC-ControleContaComissao.rpt";
            }
            set
            {
                // do nothing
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
                // do nothing
            }
        }

        /// <summary>
        /// Must match the manifest name of the embedded .rpt for the report definition to be found
        /// when it is loaded.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Cash.Movimento.ContaComissao.Relatorios.CBC-ControleContaComissao.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Sections are returned by position in the report definition, so these six getters depend
        /// on the .rpt keeping its sections in this order; moving a section in the designer changes
        /// what each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[5]; }
        }
    
        /// <summary>
        /// Parameter getters also go by position, indexes 0 to 5 in the order of the properties
        /// below. Reordering or adding parameters in the .rpt shifts these indexes, and each
        /// property would then return a different parameter than its name says.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_codiEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_filtroRelatorio
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

    }

    /// <summary>
    /// Exposes the report to the Crystal caching layer; every setter in this class discards its
    /// value, so the cache settings stay fixed.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCBC_ControleContaComissao : Component, ICachedReport
    {
        public CachedCBC_ControleContaComissao()
        {
        }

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

        /// <summary>
        /// The timeout is the library's default constant, not a value chosen per report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        /// Builds a new report object on each call instead of reusing one, and copies this
        /// component's Site so the report sits in the same container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CBC_ControleContaComissao rpt = new CBC_ControleContaComissao();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null for every request, so no custom cache key is supplied.
        /// </summary>
        public virtual String GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            return key;
        }
    }
}
