/*
 * Typed Crystal Reports class for the carriers summary report. It names the embedded .rpt resource
 * that the engine loads and exposes the report's sections and parameter fields by position. Each
 * accessor reads ReportDefinition.Sections or DataDefinition.ParameterFields at a fixed index, so
 * the accessors depend on the order of items in the .rpt layout. Reordering sections or parameters
 * in the report designer silently changes what each property returns. Every overridden setter
 * discards its value, so these names cannot be changed at runtime.
 */
namespace Titanium.Cadastro.Transportadoras.Relatorios {
    
    
    /// <summary>
    /// Summary description for TransportadorasSintetico.
    /// </summary>
    public class TransportadorasSintetico : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public TransportadorasSintetico() {
        }
        
        /// <summary>
        /// Short file name of the embedded report.
        /// </summary>
        public override string ResourceName {
            get {
                return "TransportadorasSintetico.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Fixed at true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Must equal the manifest name of the embedded .rpt, which is built from the namespace
        /// plus the file name. Moving the file or renaming the namespace without updating this
        /// string means the resource is not found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "Titanium.Cadastro.Transportadoras.Relatorios.TransportadorasSintetico.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Section1 through Section5 map to Sections[0] through Sections[4]. A layout with fewer
        /// than five sections makes the higher accessors fail.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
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
        
        /// <summary>
        /// Parameters are reached by position: nomeUsuario is index 0, caminhoLogo 1,
        /// enderecoEmpresa 2 and versaoSistema 3. Values must be given in that same order in the
        /// report file.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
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
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema {
            // Last parameter slot; a report defining fewer than four parameters makes this
            // accessor fail.
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }
    }
}
