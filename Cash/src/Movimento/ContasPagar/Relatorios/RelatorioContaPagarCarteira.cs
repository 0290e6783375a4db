/*
 * Typed Crystal Reports wrapper for the RelatorioContaPagarCarteira.rpt layout embedded in the
 * assembly. The resource names tell the engine which embedded layout to load. The remaining
 * properties hand out sections and parameter fields by their position in that layout, so each
 * index depends on the order defined in the .rpt file. Callers set the six parameters through
 * these accessors before the report runs.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace Cash.Movimento.ContasPagar.Relatorios
{
  public class RelatorioContaPagarCarteira : ReportClass
  {
    public RelatorioContaPagarCarteira()
    {
    }
    /// <summary>
    /// Short name of the embedded layout file. It is read-only in practice, because the setter
    /// ignores assignments.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "RelatorioContaPagarCarteira.rpt";
      }
      set
      {
        // do nothing
      }
    }
    /// <summary>
    /// Always true; writes are discarded like those to the resource names.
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
    /// Fully qualified manifest resource name: the namespace followed by the file name. If the
    /// namespace or the file name changes, this string must change to match, or the layout cannot
    /// be found.
    /// </summary>
    public override string FullResourceName
    {
      get
      {
        return "Cash.Movimento.ContasPagar.Relatorios.RelatorioContaPagarCarteira.rpt";
      }
      set
      {
      // do nothing
      }
    }
    /// <summary>
    /// Sections are looked up by position. This class expects eight sections, indexed 0 to 7.
    /// Adding, removing or reordering sections in the .rpt shifts every later index, so these
    /// getters would return the wrong section.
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
    /// Index 2 follows the two leading sections. The group header and group footer (index 5)
    /// enclose Section3 and DetailSection2.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection1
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
    /// Parameter fields are also taken by position, 0 to 5. The order must match the parameter list
    /// in the .rpt, or a value meant for nomeUsuario would land in another field.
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
    /// Last of the six parameters. Index 5 assumes the layout declares exactly these six in this
    /// order.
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
