/*
 * Typed wrapper over the embedded RelatorioContaPagarLancamento.rpt Crystal Reports layout. Unlike
 * the grouped reports, it maps six sections and no group header or footer. It exposes the same six
 * parameters at indexes 0 to 5, and every accessor depends on positions fixed by the .rpt file.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace Cash.Movimento.ContasPagar.Relatorios
{
  public class RelatorioContaPagarLancamento : ReportClass
  {
    public RelatorioContaPagarLancamento()
    {
    }
    /// <summary>
    /// Short embedded file name; its setter discards every assignment.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "RelatorioContaPagarLancamento.rpt";
      }
      set
      {
        // do nothing
      }
    }
    /// <summary>
    /// Reports true regardless of any assignment.
    /// </summary>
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
    /// Full manifest name, namespace plus file. It has to match how the layout is embedded, or the
    /// report cannot load its definition.
    /// </summary>
    public override string FullResourceName
    {
      get
      {
        return "Cash.Movimento.ContasPagar.Relatorios.RelatorioContaPagarLancamento.rpt";
      }
      set
      {
      // do nothing
      }
    }
    /// <summary>
    /// Six sections are mapped here, 0 to 5. Reordering sections in the layout shifts these
    /// lookups.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
      get
      {
        return ReportDefinition.Sections[0];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
      get
      {
        return ReportDefinition.Sections[1];
      }
    }
    /// <summary>
    /// PageHeaderSection2 takes index 2, so Section3, Section4 and Section5 follow at 3, 4 and 5.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section PageHeaderSection2
    {
      get
      {
        return ReportDefinition.Sections[2];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
      get
      {
        return ReportDefinition.Sections[3];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
      get
      {
        return ReportDefinition.Sections[4];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
      get
      {
        return ReportDefinition.Sections[5];
      }
    }
    /// <summary>
    /// Parameters are resolved by position in DataDefinition.ParameterFields. The .rpt must list
    /// nomeUsuario first for index 0 to be correct.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
    {
      get
      {
      return DataDefinition.ParameterFields[0];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
    {
      get
      {
      return DataDefinition.ParameterFields[1];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
    {
      get
      {
      return DataDefinition.ParameterFields[2];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
    {
      get
      {
      return DataDefinition.ParameterFields[3];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
    {
      get
      {
      return DataDefinition.ParameterFields[4];
      }
    }
    /// <summary>
    /// Index 5, the last of the six positional parameter lookups.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio
    {
      get
      {
      return DataDefinition.ParameterFields[5];
      }
    }
  }
}
