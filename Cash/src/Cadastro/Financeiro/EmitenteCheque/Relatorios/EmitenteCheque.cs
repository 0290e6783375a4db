/*
 * Wraps the embedded EmitenteCheque.rpt as a typed Crystal Reports document and gives named access
 * to its sections and parameters. A companion cacheable component creates fresh instances of it.
 * The report layout is found through the resource names returned here, so these names and the real
 * location of the .rpt file must stay in step. The section and parameter accessors read by
 * position, so they depend on the order of items inside the .rpt file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Cash.Cadastro.Financeiro.EmitenteCheque.Relatorios {
    /// <summary>
    /// ReportClass loads the report from the resource named by the overrides below. Their setters
    /// discard any value, so these names cannot be changed at runtime.
    /// </summary>
    public class EmitenteCheque : ReportClass {

        public EmitenteCheque() {
        }

        public override string ResourceName {
            get {
                // Must equal the file name of the embedded .rpt.
                return "EmitenteCheque.rpt";
            }
            set {
                // Do nothing
            }
        }

        public override bool NewGenerator {
            get {
                // Fixed at true, and assignments are ignored.
                return true;
            }
            set {
                // Do nothing
            }
        }

        public override string FullResourceName {
            get {
                // The manifest name is made of the default namespace, the folder path and the file
                // name. If the .rpt moves to another folder, this string has to follow, or the
                // report cannot be loaded.
                return "Cash.Cadastro.Financeiro.EmitenteCheque.Relatorios.EmitenteCheque.rpt";
            }
            set {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // Section1 is the report's first section (index 0). Section2 to Section5 take
                // indices 1 to 4. An index past the report's section count fails.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario {
            get {
                // Parameters are read by position: user name at index 0, then logo path, company
                // code, company address and system version at 1 to 4. If the parameters are
                // reordered in the .rpt, each accessor returns a different parameter.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_codiEmpresa {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
    }

    /// <summary>
    /// Cache wrapper for the report. It is always cacheable, shares no database logon info and uses
    /// the library's default timeout. Each setter ignores the value assigned to it.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedEmitenteCheque : Component, ICachedReport {

        public CachedEmitenteCheque() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing
            }
        }

        public virtual ReportDocument CreateReport() {
            EmitenteCheque rpt = new EmitenteCheque();
            // The new report takes this component's Site, so it joins the same container as its
            // creator.
            rpt.Site = Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            // The key is used by the Report Application Server to identify the cache item
            // By default, this function call returns null which tells the RAS to use its default
            // cache key generation algorithm.

            // If you need a more customized cache key generation algorithm then it can be
            // implemented here.
            return key;
        }
    }
}
