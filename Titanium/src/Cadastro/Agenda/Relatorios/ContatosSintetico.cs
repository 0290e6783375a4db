/*
 * Wraps an embedded Crystal Reports definition for a synthetic contacts report and a cacheable
 * component that builds instances of it. ContatosSintetico subclasses ReportClass and reports
 * fixed resource names through overrides whose setters discard any value. Its Section and
 * Parameter accessors read from ReportDefinition.Sections and DataDefinition.ParameterFields
 * purely by position, so they depend on the order stored in the .rpt. CachedContatosSintetico
 * implements ICachedReport: it declares itself cacheable, turns off shared DB logon, uses the
 * default timeout, and its CreateReport hands out a fresh ContatosSintetico tied to the
 * component's Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Titanium.Cadastro.Agenda.Relatorios {

    public class ContatosSintetico : ReportClass {

        public ContatosSintetico() {
        }

        /// <summary>
        /// Short resource name of the report file; the empty setter means assignments are silently
        /// ignored and the value stays fixed.
        /// </summary>
        public override string ResourceName {
            get {
                return "ContatosSintetico.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Always reports true; as with the resource names, the setter discards whatever is
        /// assigned.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Namespace-qualified form of ResourceName; both must name the same .rpt, so a change to
        /// one without the other leaves them pointing at different resources.
        /// </summary>
        public override string FullResourceName {
            get {
                return "Titanium.Cadastro.Agenda.Relatorios.ContatosSintetico.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// The two attributes on every accessor here keep it out of the designer property grid and
        /// out of designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.Section)(this.ReportDefinition.Sections[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return ((CrystalDecisions.CrystalReports.Engine.Section)(this.ReportDefinition.Sections[4]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return ((CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
    }
    
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedContatosSintetico : Component, ICachedReport {

        public CachedContatosSintetico() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // Returns false, so instances made here do not declare shared database logon
            // information.
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            // Uses the library's default cache timeout constant; the setter ignores assignments.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Builds a new report object on every call and copies this component's Site onto it so the
        /// report is sited in the same container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            ReportDocument document = new ContatosSintetico();
            document.Site = this.Site;
            return document;
        }

        /// <summary>
        /// Always returns null; no request data is used to build a key.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;

            return key;
        }
    }
}
