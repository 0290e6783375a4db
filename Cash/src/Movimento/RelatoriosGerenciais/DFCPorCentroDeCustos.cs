/*
 * Wraps one Crystal Reports layout in a strongly typed class. The ReportClass subclass names the
 * embedded .rpt resource and exposes its sections and parameter fields by fixed position. The
 * cached companion implements ICachedReport, so a report source can build fresh instances through
 * CreateReport and cache them with the settings its properties return. Every accessor is
 * positional, so the indexes here must follow the section and parameter order stored in the .rpt
 * file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Cash.Movimento.RelatoriosGerenciais
{
	public class DFCPorCentroDeCustos : ReportClass
	{
		public DFCPorCentroDeCustos() {
		}

		/// <summary>
		/// The setter discards writes, so this instance always loads the same embedded layout
		/// whatever a caller assigns.
		/// </summary>
		public override string ResourceName {
			get { return "DFCPorCentroDeCustos.rpt"; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Always reports true, and assignments are ignored, so no caller can turn this setting
		/// off.
		/// </summary>
		public override bool NewGenerator { 
			get { return true; }
			set { /* do nothing */ }
		}

        /// <summary>
        /// The namespace-qualified manifest name must match the name under which the .rpt is
        /// embedded in the assembly. If the file is moved or renamed, this string has to change
        /// with it.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Cash.Movimento.RelatoriosGerenciais.DFCPorCentroDeCustos.rpt";
            }
            set
            {
                /* do nothing */
            }
        }

        /// <summary>
        /// Browsable(false) keeps these accessors off the property grid, and Hidden keeps them out
        /// of designer-generated code. Sections are read by position 0 to 5, so a layout with fewer
        /// than six sections makes the later accessors index out of range.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2 {
			get { return ReportDefinition.Sections[0]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get { return ReportDefinition.Sections[1]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection2 {
			get { return ReportDefinition.Sections[2]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3 {
			get { return ReportDefinition.Sections[3]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4 {
			get { return ReportDefinition.Sections[4]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5 {
			get { return ReportDefinition.Sections[5]; }
		}

		/// <summary>
		/// Parameters are bound by position 0 to 5 in DataDefinition.ParameterFields and not by
		/// name. If parameters are reordered in the .rpt, each accessor returns whichever field now
		/// sits at its index.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_nomeUsuario {
			get { return DataDefinition.ParameterFields[0]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_caminhoLogo {
			get { return DataDefinition.ParameterFields[1]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_enderecoEmpresa {
			get { return DataDefinition.ParameterFields[2]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_versaoSistema {
			get { return DataDefinition.ParameterFields[3]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_textoFiltro {
			get { return DataDefinition.ParameterFields[4]; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_nomeSafra {
			get { return DataDefinition.ParameterFields[5]; }
		}
	}

	/// <summary>
	/// The attribute locates the toolbox icon as a bitmap resource named report.bmp next to the
	/// ExportOptions type.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedDFCPorCentroDeCustos : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDFCPorCentroDeCustos() {
		}

		/// <summary>
		/// Caching is always enabled, and writes to this property are ignored.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get { return true; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Always false, so database logon information is not shared, and assignments have no
		/// effect.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get { return false; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Uses the library's default cache timeout, and any value assigned is discarded.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Each call builds a new report instance. It passes on this component's Site so container
		/// services reach the report, and Site stays null when the component is not sited.
		/// </summary>
		public virtual ReportDocument CreateReport() {
            DFCPorCentroDeCustos rpt = new DFCPorCentroDeCustos();
            rpt.Site = this.Site;
            return rpt;
		}

		/// <summary>
		/// The request is ignored and null is returned, so this class supplies no custom cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
			string key = null;
			return (key);
		}
	}
}
