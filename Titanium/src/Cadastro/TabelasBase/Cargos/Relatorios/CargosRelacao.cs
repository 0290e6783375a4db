/*
 * Ties the embedded layout CargosRelacao.rpt to a typed class. The two resource-name properties
 * tell the Crystal Reports engine where to load the layout from. Typed accessors expose the
 * report's five sections and five parameter fields by position. Each accessor reads
 * ReportDefinition or DataDefinition when called, so it reflects whatever layout is loaded, and
 * every setter discards its value.
 */
#pragma warning disable 1591

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios {
    
    
    public class CargosRelacao : CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public CargosRelacao() {
        }

        public override string ResourceName {
            get {
                // Short file name of the embedded layout. Assigning another name has no effect.
                return "CargosRelacao.rpt";
            }
            set {
                // Do nothing.
            }
        }

        public override bool NewGenerator {
            get {
                // Always true; assigned values are discarded.
                return true;
            }
            set {
                // Do nothing.
            }
        }

        public override string FullResourceName {
            get {
                // Full resource name made of the namespace plus the file name. It must match the
                // name under which the .rpt is embedded in the assembly, so moving the file or the
                // namespace means changing this string too.
                return "Titanium.Cadastro.TabelasBase.Cargos.Relatorios.CargosRelacao.rpt";
            }
            set {
                // Do nothing.
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                // Sections are fetched by position, so Section1 through Section5 map to indexes 0
                // through 4. Reordering sections in the .rpt changes what these return, and
                // removing one makes the higher indexes go out of range.
                return this.ReportDefinition.Sections[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Section4 and Section5 need at least four and five sections in the layout
                // respectively, or the read throws.
                return this.ReportDefinition.Sections[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
                // Parameters are also taken by position: nomeUsuario is index 0, caminhoLogo 1,
                // codiEmpresa 2, enderecoEmpresa 3 and versaoSistema 4. The names exist only in
                // these property names, so the parameter order in the .rpt must stay in step with
                // them.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa {
            get {
                // Code that sets this parameter through the property depends on index 2 still
                // being the company code in the layout.
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema {
            get {
                // Index 4 is the last accessor, so a layout with fewer than five parameters throws
                // when this is read.
                return this.DataDefinition.ParameterFields[4];
            }
        }
    }
}
