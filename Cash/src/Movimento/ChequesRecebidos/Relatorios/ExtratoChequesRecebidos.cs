/*
 * Wraps an embedded Crystal Reports layout for the received-cheques statement in a strongly typed
 * ReportClass, exposing its sections and parameter fields through properties that look them up by
 * fixed position. A second class implements ICachedReport so a report host can cache the report:
 * it reports itself as cacheable with the library's default timeout, does not share database logon
 * info, builds a fresh report instance whenever one is requested, and supplies no custom cache
 * key. Both classes have fixed property values, and their setters discard whatever is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Cash.Movimento.ChequesRecebidos.Relatorios
{
    public class ExtratoChequesRecebidos : ReportClass
    {
        public ExtratoChequesRecebidos() : base()
        {
        }

        /// <summary>
        /// The engine loads the layout from the embedded resource with this name; the empty setter
        /// means an assigned name is silently ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "ExtratoChequesRecebidos.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace-qualified resource name that locates the embedded .rpt; if it does not match
        /// the resource's actual manifest name, the layout cannot be found.
        /// </summary>
        public override string FullResourceName
        {
            get { return "Cash.Movimento.ChequesRecebidos.Relatorios.ExtratoChequesRecebidos.rpt"; }
            set { }
        }

        #region " Sections "

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are reached by index, so each property depends on section order in the
                // .rpt: adding, removing or reordering a section in the layout shifts which
                // Section these seven properties (indexes 0 to 6) return, with no error.
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        #endregion

        #region " Parameter Fields "

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario
        {
            get
            {
                // Parameters are positional too: indexes 0 to 5 follow the order of these six
                // properties, so a parameter reordered in the .rpt would silently receive the
                // value meant for another.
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

        #endregion

    }

    /// <summary>
    /// Cache wrapper for the report: it always answers cacheable, never shares database logon info
    /// and uses the default timeout, and all three setters ignore assigned values.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedExtratoChequesRecebidos : System.ComponentModel.Component, ICachedReport
    {
        public CachedExtratoChequesRecebidos()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }

        public virtual ReportDocument CreateReport()
        {
            // Each call creates a new report instance; copying this component's Site gives the
            // report the same container as the component that created it.
            ExtratoChequesRecebidos rpt = new ExtratoChequesRecebidos();
            rpt.Site = Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Always returns null, so this method supplies no request-specific key for the cache
            // to tell requests apart.
            string key = null;

            return key;
        }

    }
}
