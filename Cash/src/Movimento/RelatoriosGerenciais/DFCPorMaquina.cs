/*
 * Gives a Crystal Reports layout a typed wrapper and a cacheable factory. The report class fixes
 * the embedded .rpt name and maps six sections and six parameters to their positions in the
 * layout. The cached class returns fixed cache settings and creates report instances on demand for
 * a report source. Because lookups go by index, any change to section or parameter order in the
 * .rpt must be matched here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Cash.Movimento.RelatoriosGerenciais
{
	public class DFCPorMaquina : ReportClass
	{
		public DFCPorMaquina() {
		}

		/// <summary>
		/// Assignments are discarded, so the report always resolves to this embedded file name.
		/// </summary>
		public override string ResourceName {
			get { return "DFCPorMaquina.rpt"; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Fixed at true, and the setter ignores any value passed.
		/// </summary>
		public override bool NewGenerator { 
			get { return true; }
			set { /* do nothing */ }
		}

        /// <summary>
        /// Must equal the manifest resource name of the embedded .rpt, which is its namespace path
        /// plus file name. Renaming or moving the file requires updating this string.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "Cash.Movimento.RelatoriosGerenciais.DFCPorMaquina.rpt";
            }
            set
            {
                /* do nothing */
            }
        }

        /// <summary>
        /// These properties are hidden from the designer and property grid. Each one returns the
        /// section at a fixed index, so a layout with fewer than six sections throws on the higher
        /// indexes.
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
		/// Each parameter accessor reads a fixed slot from 0 to 5. The property name reflects the
		/// expected field, but only the position in the .rpt decides which field is returned.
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
	/// The toolbox image is taken from a bitmap resource named report.bmp, looked up relative to
	/// the ExportOptions type.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedDFCPorMaquina : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedDFCPorMaquina() {
		}

		/// <summary>
		/// Always cacheable, and any value assigned is dropped.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get { return true; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Database logon information is never shared, since the getter is fixed at false and
		/// writes are ignored.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get { return false; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Returns the library's default timeout, and assignments do nothing.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut {
            get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; }
			set { /* do nothing */ }
		}

		/// <summary>
		/// Creates a separate report object on every call and copies this component's Site onto it,
		/// which is null when the component has no container.
		/// </summary>
		public virtual ReportDocument CreateReport() {
            DFCPorMaquina rpt = new DFCPorMaquina();
            rpt.Site = this.Site;
           return rpt;
		}

		/// <summary>
		/// Ignores the request and returns null, so no custom cache key is provided.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
			string key = null;
			return (key);
		}
	}
}
