/*
 * Typed wrapper around the Crystal Reports definition used by the asset listing window, plus a
 * cache-capable factory for it. VeiculosMaquinasImoveisSintetico loads the report from an embedded
 * resource and exposes its sections and parameter fields by fixed position.
 * CachedVeiculosMaquinasImoveisSintetico creates new instances of it through ICachedReport. Every
 * property setter here is empty, so assigning a value has no effect.
 */
using System.ComponentModel;
using System.Drawing;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

using System;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios {

public class VeiculosMaquinasImoveisSintetico : ReportClass
{
    public VeiculosMaquinasImoveisSintetico()
    {
    }

    /// <summary>
    /// Short file name of the report resource.
    /// </summary>
    public override string ResourceName
    {
		get
		{
			return "VeiculosMaquinasImoveisSintetico.rpt";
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
	/// Namespace-qualified name of the embedded .rpt; it has to match the resource name in the
	/// assembly for the report to load.
	/// </summary>
	public override string FullResourceName
	{
		get
		{
			return "Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios.VeiculosMaquinasImoveisSintetico.rpt";
		}
		set
		{
		}
	}

	/// <summary>
	/// The section accessors index ReportDefinition.Sections by position 0 to 5, so reordering
	/// sections in the report layout changes what each property returns. The names do not follow
	/// position; for example, PageHeaderSection2 is index 2.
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
	public Section PageHeaderSection2
	{
		get
		{
			return this.ReportDefinition.Sections[2];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section3
	{
		get
		{
			return this.ReportDefinition.Sections[3];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Section Section4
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
	/// The parameter accessors also go by position 0 to 5 in DataDefinition.ParameterFields.
	/// tituloFiltroRelatorio and mostrarValorAquisicao, which the window sets by name, sit at 4 and
	/// 5.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_nomeUsuario
	{
		get
		{
			return this.DataDefinition.ParameterFields[0];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_caminhoLogo
	{
		get
		{
			return this.DataDefinition.ParameterFields[1];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_enderecoEmpresa
	{
		get
		{
			return this.DataDefinition.ParameterFields[2];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_versaoSistema
	{
		get
		{
			return this.DataDefinition.ParameterFields[3];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_tituloFiltroRelatorio
	{
		get
		{
			return this.DataDefinition.ParameterFields[4];
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public IParameterField Parameter_mostrarValorAquisicao
	{
		get
		{
			return this.DataDefinition.ParameterFields[5];
		}
	}
}


/// <summary>
/// Cache factory: reports are cacheable with the library's default timeout and no shared database
/// logon.
/// </summary>
[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedVeiculosMaquinasImoveisSintetico : Component, ICachedReport
{
	public CachedVeiculosMaquinasImoveisSintetico()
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

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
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
	/// Creates a new report on each call and copies this component's Site onto it.
	/// </summary>
	public virtual ReportDocument CreateReport()
	{
		VeiculosMaquinasImoveisSintetico veiculosMaquinasImoveisSintetico = new VeiculosMaquinasImoveisSintetico();
		veiculosMaquinasImoveisSintetico.Site = this.Site;
		return veiculosMaquinasImoveisSintetico;
	}

	/// <summary>
	/// Returns null, adding no custom cache key.
	/// </summary>
	public virtual string GetCustomizedCacheKey(RequestContext request)
	{
		string result = null;
		return result;
	}
}



}
