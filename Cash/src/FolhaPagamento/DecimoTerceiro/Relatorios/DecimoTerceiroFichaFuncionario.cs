/*
 * Crystal Reports document class for the employee 13th-salary sheet, plus a cacheable component
 * that creates it on request. The report class loads an embedded .rpt by its qualified name and
 * maps seven sections and five parameter fields to properties by position. The cached component
 * returns fixed cache settings and builds a new report for each CreateReport call.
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
    /// Section and parameter properties read fixed positions in the loaded definition, so their
    /// order must stay in step with the .rpt layout.
    /// </summary>
    public class DecimoTerceiroFichaFuncionario : ReportClass
    {
        public DecimoTerceiroFichaFuncionario()
        {
        }

        /// <summary>
        /// The setter is empty, so the layout name stays constant.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "DecimoTerceiroFichaFuncionario.rpt";
            }
            set
            {
            }
        }


        public override bool NewGenerator { get { return true; } set { } }

        /// <summary>
        /// Must equal the embedded resource's namespace-qualified name for the layout to be found.
        /// </summary>
        public override string FullResourceName { get { return "Cash.FolhaPagamento.DecimoTerceiro.Relatorios.DecimoTerceiroFichaFuncionario.rpt"; } set { } }

        /// <summary>
        /// Section1 and Section2 hold positions 0 and 1, ahead of the single group header at
        /// position 2.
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Section3 sits between the group header and the group footer, at position 3.
        /// </summary>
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
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Section4 and Section5 follow the group footer, at positions 5 and 6.
        /// </summary>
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

        /// <summary>
        /// The five parameters have the same names and positions 0 to 4 as in the cost-centre
        /// report, so both reports can be filled by the same code.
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
    /// Cache wrapper for DecimoTerceiroFichaFuncionario; every setting below is a constant whose
    /// setter discards values.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedDecimoTerceiroFichaFuncionario : Component, ICachedReport
    {
        public CachedDecimoTerceiroFichaFuncionario()
        {
        }

        /// <summary>
        /// Always declares the report cacheable.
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
        /// Logon information is not shared between cached copies.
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
        /// The timeout comes from the library's default constant.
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
        /// Each call yields a new report instance carrying this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            DecimoTerceiroFichaFuncionario rptObj = new DecimoTerceiroFichaFuncionario();
            rptObj.Site = Site;
            return rptObj;
        }

        /// <summary>
        /// Returns null for every request; the request argument is not read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
