/*
 * Strongly typed front end for the RelatorioContaPagarMesVencimento.rpt layout, embedded in the
 * assembly under FullResourceName. It adds a page header and one group header/footer pair, mapping
 * eight sections by fixed index. Its six parameters come from DataDefinition.ParameterFields by
 * position, so the .rpt's section and parameter order must match these indexes.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace Cash.Movimento.ContasPagar.Relatorios
{
  public class RelatorioContaPagarMesVencimento : ReportClass
  {
    public RelatorioContaPagarMesVencimento()
    {
    }
    /// <summary>
    /// Embedded layout file name; the setter ignores any value given.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "RelatorioContaPagarMesVencimento.rpt";
      }
      set
      {
        // do nothing
      }
    }
    /// <summary>
    /// Fixed at true; the setter does nothing.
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
    /// Namespace-qualified resource name of the layout. Renaming the file or namespace without
    /// changing this string breaks loading.
    /// </summary>
    public override string FullResourceName
    {
      get
      {
        return "Cash.Movimento.ContasPagar.Relatorios.RelatorioContaPagarMesVencimento.rpt";
      }
      set
      {
      // do nothing
      }
    }
    /// <summary>
    /// Positional lookups over eight sections, 0 through 7. Changing the section structure of the
    /// .rpt changes what each index returns.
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
    /// Index 2 holds PageHeaderSection2. The group header follows at 3, Section3 at 4 and the group
    /// footer at 5.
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
    public Section GroupHeaderSection1
    {
      get
      {
        return ReportDefinition.Sections[3];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
      get
      {
        return ReportDefinition.Sections[4];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1
    {
      get
      {
        return ReportDefinition.Sections[5];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
      get
      {
        return ReportDefinition.Sections[6];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
      get
      {
        return ReportDefinition.Sections[7];
      }
    }
    /// <summary>
    /// Parameter accessors depend on declaration order in the .rpt. nomeUsuario must be first, at
    /// index 0, through filtroRelatorio at 5.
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
    /// Index 5; this is valid only while the layout declares at least six parameters.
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
