/*
 * Defines the Crystal Reports class for the company list report, plus a cacheable component that
 * builds it. Empresas reaches its sections and nine parameter fields by position in the report
 * definition. It also names the embedded Empresas.rpt resource that the report loads from.
 * CachedEmpresas creates a new Empresas, carrying its own Site, each time CreateReport is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using MouseKeyboardLibrary;

namespace Titanium.Ambiente.Empresa.Relatorios
{
	/// <summary>
	/// Classe do relatório Emprsas
	/// </summary>
	public class Empresas : ReportClass
	{
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			// Sections are indexed by position, so Section1 to Section5 follow the order of
			// sections in the .rpt file.
			get { return ReportDefinition.Sections[0]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get { return ReportDefinition.Sections[1]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get { return ReportDefinition.Sections[2]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get { return ReportDefinition.Sections[3]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get { return ReportDefinition.Sections[4]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_nomeUsuario
		{
			// Parameters are also taken by position, from 0 to 8. Reordering parameters in the
			// .rpt changes which field each property returns.
			get { return DataDefinition.ParameterFields[0]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_caminhoLogo
		{
			get { return DataDefinition.ParameterFields[1]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_enderecoEmpresa
		{
			get { return DataDefinition.ParameterFields[2]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_versaoSistema
		{
			get { return DataDefinition.ParameterFields[3]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_codiFuncionario
		{
			get { return DataDefinition.ParameterFields[4]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_dataInicial
		{
			get { return DataDefinition.ParameterFields[5]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_dataFinal
		{
			get { return DataDefinition.ParameterFields[6]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_codiSecaoProduto
		{
			get { return DataDefinition.ParameterFields[7]; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_codiProduto
		{
			get { return DataDefinition.ParameterFields[8]; }
		}
				
		public override string ResourceName
		{
			// The setter is empty, so any assigned value is discarded and the getter keeps
			// returning the constant. The same holds for the other overrides here.
			get { return "Empresas.rpt"; }
			set { }
		}

		public override bool NewGenerator
		{
			get { return true; }
			set { }
		}

		public override string FullResourceName
		{
			// Namespace plus file name of the embedded resource. It must match the name the .rpt
			// is embedded under in the assembly.
			get { return "Titanium.Ambiente.Empresa.Relatorios.Empresas.rpt"; }
			set { }
		}

	}

	/// <summary>
	/// Classe do relatório Emprsas, utilizado no controle de visualização
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedEmpresas : Component, ICachedReport
	{

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// Cache settings are fixed: the report is cacheable, database logon is not shared and
			// the default timeout applies. Their setters ignore new values.
			get { return true; }
			set { }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set { }
		}

		public virtual ReportDocument CreateReport()
		{
			Empresas report = new Empresas();
			// The new report takes this component's Site.
			report.Site = this.Site;
			return report;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// A null key is returned for every request.
			string key = null;
			return key;

		}
	}




}
