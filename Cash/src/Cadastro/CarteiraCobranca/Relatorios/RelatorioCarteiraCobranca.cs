/*
 * Wraps the embedded Crystal Reports file for the billing portfolio report as a ReportClass. The
 * resource name properties are fixed and ignore assignments. Typed properties give positional
 * access to the report's five sections and five parameter fields, hidden from the designer's
 * property grid and its code serialization.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Titanium;

namespace Cash.Cadastro.CarteiraCobranca.Relatorios {
  public class RelatorioCarteiraCobranca : ReportClass {
    public RelatorioCarteiraCobranca() {
    }
    
    public override string ResourceName
    {
      get {
        // Name of the embedded .rpt; assignments are ignored, so it cannot be redirected to
        // another file.
        return "RelatorioCarteiraCobranca.rpt";
      }
      set {
        // Cannot modify the ResourceName on this report
      }
    }
    
    public override bool NewGenerator
    {
      get {
        // Fixed at true; the setter discards any value.
        return true;
      }
      set {
        // Cannot modify the NewGenerator on this report
      }
    }
    
    public override string FullResourceName
    {
      get {
        // Namespace-qualified name of the embedded report; it has to stay in step with the
        // report's folder and namespace if either moves.
        return "Cash.Cadastro.CarteiraCobranca.Relatorios.RelatorioCarteiraCobranca.rpt";
      }
      set {
        // Cannot modify the ResourceName on this report
      }
    }
    
    /// <summary>
    /// Browsable(false) hides the property from the property grid, and Hidden stops the designer
    /// from writing it into generated code; the same pair marks every section and parameter
    /// property.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section1
    {
      get {
        // Sections are fetched by position, so Section1 to Section5 follow the order of sections
        // in the .rpt, not their names.
        return this.ReportDefinition.Sections[0];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section2
    {
      get {
        return this.ReportDefinition.Sections[1];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section3
    {
      get {
        return this.ReportDefinition.Sections[2];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section4
    {
      get {
        return this.ReportDefinition.Sections[3];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section5
    {
      get {
        return this.ReportDefinition.Sections[4];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
    {
      get {
        // Parameters are fetched by index. Reordering or inserting parameters in the .rpt shifts
        // which field each property returns, so a caller setting nomeUsuario could end up filling
        // another parameter.
        return this.DataDefinition.ParameterFields[0];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
    {
      get {
        return this.DataDefinition.ParameterFields[1];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
    {
      get {
        return this.DataDefinition.ParameterFields[2];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
    {
      get {
        return this.DataDefinition.ParameterFields[3];
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
    {
      get {
        return this.DataDefinition.ParameterFields[4];
      }
    }
  }
}
