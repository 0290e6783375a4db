/*
 * Declares a Crystal Reports document bound to the embedded layout "CBC-ControleBancoCaixa.rpt",
 * plus a component that hands out fresh instances of it to the report cache. The report class adds
 * no logic of its own: every accessor reaches into the loaded definition by position, so the
 * section and parameter order in the .rpt file must match the indexes used here.
 * CachedCBC_ControleBancoCaixa implements ICachedReport with fixed answers and builds each report
 * through CreateReport, copying its own Site onto the new document.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace Cash.Movimento.ContaCorrente.Relatorios
{
    /// <summary>
    /// Summary description for CBC_ControleBancoCaixa.
    /// </summary>
    public class CBC_ControleBancoCaixa : ReportClass
    {
        public CBC_ControleBancoCaixa()
        {
        }

        /// <summary>
        /// Names the embedded layout the engine loads; the setter ignores assigned values, so the
        /// name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CBC-ControleBancoCaixa.rpt";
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
            }
        }

        /// <summary>
        /// Must equal the default namespace plus the .rpt file name, because the engine locates the
        /// embedded resource by this exact string; renaming the folder or namespace without
        /// updating it breaks loading.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Cash.Movimento.ContaCorrente.Relatorios.CBC-ControleBancoCaixa.rpt";
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Positional accessor: Sections[0] is whatever section comes first in the layout, so
        /// reordering sections in the designer silently shifts what each SectionN property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4 sits between Section4 and Section5, so property names do not follow the indexes
        /// one to one; check the layout before relying on a name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        /// <summary>
        /// Parameters are also fetched by position, 0 through 5; callers set values through these
        /// properties, so adding or reordering parameters in the .rpt file makes them target the
        /// wrong field.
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }


    }

    /// <summary>
    /// Factory used by the Crystal caching layer; it holds no state and builds a new report on each
    /// CreateReport call.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCBC_ControleBancoCaixa : Component, ICachedReport
    {
        public CachedCBC_ControleBancoCaixa()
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
                // do nothing
            }
        }

        /// <summary>
        /// Returns false, so cached instances are not told to share database logon info;
        /// assignments are ignored.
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
                // do nothing
            }
        }

        /// <summary>
        /// Always the library's default timeout; the setter discards values, so a different timeout
        /// needs a code change here.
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
                // do nothing
            }
        }

        /// <summary>
        /// Copies this component's Site so the new report shares the same designer or container
        /// context as the factory.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CBC_ControleBancoCaixa rpt = new CBC_ControleBancoCaixa();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returns null rather than a custom key, leaving cache key construction to the caching
        /// layer for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            String key = null;
            
            return key;
        }
     
    }
}
