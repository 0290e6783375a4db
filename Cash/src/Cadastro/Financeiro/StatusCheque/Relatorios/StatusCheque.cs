/*
 * Wraps the embedded StatusCheque.rpt as a typed Crystal Reports document and exposes its sections
 * and parameters by position. A cacheable component builds new copies of it. RelatorioWindow
 * creates one of these reports for its single list entry. The names returned below must match
 * where the .rpt file is embedded, and the indices must match the order of items inside it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Cash.Cadastro.Financeiro.StatusCheque.Relatorios {
    /// <summary>
    /// ResourceName, NewGenerator and FullResourceName are fixed by these overrides, and their
    /// setters discard anything assigned.
    /// </summary>
    public class StatusCheque : ReportClass {

        public StatusCheque() {
        }

        public override string ResourceName {
            get {
                // Must match the file name of the embedded report.
                return "StatusCheque.rpt";
            }
            set {
                // Do nothing
            }
        }

        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }

        public override string FullResourceName {
            get {
                // Default namespace plus the Relatorios folder plus the file name. If the file
                // moves or the namespace changes, this has to change with it, or loading fails.
                return "Cash.Cadastro.Financeiro.StatusCheque.Relatorios.StatusCheque.rpt";
            }
            set {
                // Do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // Sections are fetched by index, 0 to 4 for Section1 to Section5. If the .rpt has
                // fewer sections, a higher index fails.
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
                // Index 0 is the user name. The next accessors take 1 to 4 for logo path, company
                // code, company address and system version. This is the same parameter order as
                // the issuer report.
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
    /// A cache descriptor whose values are all constant: cacheable, no shared logon info and the
    /// library's default timeout.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStatusCheque : Component, ICachedReport {

        public CachedStatusCheque() {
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
                // Assigning a timeout has no effect; the library default is always returned.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
                // Do nothing
            }
        }

        public virtual ReportDocument CreateReport() {
            StatusCheque rpt = new StatusCheque();
            // Copies this component's Site onto the new report, so both sit in the same container.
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
