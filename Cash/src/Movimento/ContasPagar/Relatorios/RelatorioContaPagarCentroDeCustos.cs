/*
 * Strongly typed access to the RelatorioContaPagarCentroDeCustos.rpt layout, which is loaded as an
 * embedded resource named by FullResourceName. Named properties replace raw indexes into
 * ReportDefinition.Sections and DataDefinition.ParameterFields. Those indexes are fixed, so the
 * class must stay aligned with the section and parameter order saved in the .rpt file.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace Cash.Movimento.ContasPagar.Relatorios
{
  public class RelatorioContaPagarCentroDeCustos : ReportClass
  {
    public RelatorioContaPagarCentroDeCustos()
    {
    }
    /// <summary>
    /// File name of the embedded layout. Any value assigned to it is thrown away, so it always
    /// reports this constant.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "RelatorioContaPagarCentroDeCustos.rpt";
      }
      set
      {
        // do nothing
      }
    }
    /// <summary>
    /// Constant true; the empty setter leaves it unchangeable.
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
    /// Resource name built from the namespace Cash.Movimento.ContasPagar.Relatorios plus the .rpt
    /// file name. It must match the manifest name under which the layout is embedded.
    /// </summary>
    public override string FullResourceName
    {
      get
      {
        return "Cash.Movimento.ContasPagar.Relatorios.RelatorioContaPagarCentroDeCustos.rpt";
      }
      set
      {
      // do nothing
      }
    }
    /// <summary>
    /// Eight sections are mapped, index 0 to 7. Each getter returns whichever section occupies that
    /// slot, so editing the section structure in the .rpt requires updating these indexes.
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
    /// GroupHeaderSection2 at index 2 pairs with GroupFooterSection2 at index 5. Section3 and
    /// DetailSection2 sit between them.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection2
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
    public Section DetailSection2
    {
      get
      {
        return ReportDefinition.Sections[4];
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2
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
    /// The six parameter accessors read DataDefinition.ParameterFields by position. Index 0 must be
    /// nomeUsuario in the .rpt, and so on through filtroRelatorio at 5.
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
    /// Final parameter slot, index 5. A layout with fewer parameters would make this lookup fail.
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
