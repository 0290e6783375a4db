/*
 * Crystal Reports document class for the 13th-salary cost-centre report, plus a cacheable
 * component that builds it. DecimoTerceiroCentroDeCustos binds itself to an embedded .rpt
 * resource. It exposes its fourteen sections and five parameter fields as named properties, each
 * reading a fixed position in the loaded definition. CachedDecimoTerceiroCentroDeCustos implements
 * ICachedReport so a report host can get new instances through CreateReport; its own settings are
 * constants that ignore assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Cash.FolhaPagamento.DecimoTerceiro.Relatorios
{
    /// <summary>
    /// Every section and parameter property indexes ReportDefinition or DataDefinition by position.
    /// Reordering sections or parameters in the .rpt file therefore changes what each property
    /// returns, with no compile error.
    /// </summary>
    public class DecimoTerceiroCentroDeCustos : ReportClass
    {
        public DecimoTerceiroCentroDeCustos()
        {
        }

        /// <summary>
        /// Short resource name of the layout; the empty setter discards assignments, so the name
        /// cannot change at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "DecimoTerceiroCentroDeCustos.rpt";
            }
            set
            {
            }
        }


        /// <summary>
        /// Always reports true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator { get { return true; } set { } }

        /// <summary>
        /// Namespace-qualified manifest name used to locate the embedded .rpt. It must match the
        /// namespace and file name under which the layout is embedded, or the layout cannot be
        /// loaded.
        /// </summary>
        public override string FullResourceName { get { return "Cash.FolhaPagamento.DecimoTerceiro.Relatorios.DecimoTerceiroCentroDeCustos.rpt"; } set { } }

        /// <summary>
        /// Section1 and Section2 are positions 0 and 1. The hidden attributes keep these accessors
        /// out of the property grid and designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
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

        /// <summary>
        /// The two page headers sit at positions 2 and 3, with PageHeaderSection3 coming before
        /// PageHeaderSection2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// Group headers occupy positions 4 to 7 in the order 2, 4, 1, 3, so the numeric suffix
        /// does not match the position order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Group footers occupy positions 9 to 11 in the order 1, 3, 2, after Section3 at position
        /// 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }

        /// <summary>
        /// Section4 and Section5 are the last two positions, 12 and 13.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }

        /// <summary>
        /// Parameter fields are read by positions 0 to 4, in this order: user name, system version,
        /// company address, logo path, report filter.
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
        public IParameterField Parameter_versaoSistema
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_filtroRelatorio
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
    }

    /// <summary>
    /// Component wrapper through which a report host can cache and recreate
    /// DecimoTerceiroCentroDeCustos instances. Its properties return constants, and their setters
    /// ignore values.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedDecimoTerceiroCentroDeCustos : Component, ICachedReport
    {
        public CachedDecimoTerceiroCentroDeCustos()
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

        /// <summary>
        /// Reports false, so database logon details are not shared between cached instances of this
        /// report.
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

        /// <summary>
        /// Uses the library's default cache timeout constant rather than a value of its own.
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
        /// Builds a fresh report object on each call and hands over this component's Site, so the
        /// report sees the same container as the component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            DecimoTerceiroCentroDeCustos rptObj = new DecimoTerceiroCentroDeCustos();
            rptObj.Site = Site;
            return rptObj;
        }

        /// <summary>
        /// Always returns null; no part of the request is used to build a cache key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
