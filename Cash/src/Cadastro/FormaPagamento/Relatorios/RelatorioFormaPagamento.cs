/*
 * Wraps an embedded Crystal Reports layout as a typed report. RelatorioFormaPagamento names its
 * .rpt resource and exposes report sections and parameter fields by fixed index.
 * CachedRelatorioFormaPagamento lets the Crystal engine cache it: it marks the report as
 * cacheable, does not share database logon, uses the default timeout and creates a new report on
 * each request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Cash.Utilitarios;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using ConnectionInfo = CrystalDecisions.Shared.ConnectionInfo;

namespace Cash.Cadastro.FormaPagamento.Relatorios
{
    #region Report Class
    /// <summary>
    /// The report engine loads the layout from the embedded resource named by the properties below.
    /// </summary>
    public class RelatorioFormaPagamento : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public RelatorioFormaPagamento() { }
        
        /// <summary>
        /// The setters ignore assigned values, so these names stay fixed.
        /// </summary>
        public override string ResourceName { get { return "RelatorioFormaPagamento.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// The full name is the namespace plus the file name, which is how an embedded resource in
        /// this folder is named. Moving or renaming the .rpt breaks loading.
        /// </summary>
        public override string FullResourceName { get { return "Cash.Cadastro.FormaPagamento.Relatorios.RelatorioFormaPagamento.rpt"; } set { } }
        /// <summary>
        /// Section1 to Section5 map to Sections[0] to [4]. A layout with fewer sections throws when
        /// the missing one is read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 { get { return this.ReportDefinition.Sections[0]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 { get { return this.ReportDefinition.Sections[1]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 { get { return this.ReportDefinition.Sections[2]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 { get { return this.ReportDefinition.Sections[3]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 { get { return this.ReportDefinition.Sections[4]; } }
        /// <summary>
        /// The parameter properties map to positions 0 to 7 of ParameterFields. If the .rpt
        /// reorders its parameters, each property returns a different parameter, with no error.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario { get { return this.DataDefinition.ParameterFields[0]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo { get { return this.DataDefinition.ParameterFields[1]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa { get { return this.DataDefinition.ParameterFields[2]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema { get { return this.DataDefinition.ParameterFields[3]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_codiFuncionario { get { return this.DataDefinition.ParameterFields[4]; } }
        /// <summary>
        /// Positions 5 and 6 hold the start and end of a date range.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_dataInicial { get { return this.DataDefinition.ParameterFields[5]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_dataFinal { get { return this.DataDefinition.ParameterFields[6]; } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        
        public CrystalDecisions.Shared.IParameterField Parameter_codiCliente { get { return this.DataDefinition.ParameterFields[7]; } }
    }
    #endregion

    #region Cached Report Class
    /// <summary>
    /// ToolboxBitmap picks the designer icon from the resource "report.bmp" next to the
    /// ExportOptions type.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedRelatorioFormaPagamento : Component, ICachedReport
    {
        public CachedRelatorioFormaPagamento() {}
        
        /// <summary>
        /// These properties return fixed values and ignore assignment.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable { get { return true; } set {}}
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo { get { return false; } set {}}
        /// <summary>
        /// The timeout comes from the engine's CachedReportConstants default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut { get{ return CachedReportConstants.DEFAULT_TIMEOUT;} set{}}

        /// <summary>
        /// Each call builds a new report and gives it this component's Site, so it shares the
        /// component's design-time container.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            RelatorioFormaPagamento rpt = new RelatorioFormaPagamento();
            rpt.Site = this.Site;

            return rpt;
        }

        /// <summary>
        /// Returns null for every request, because no custom key is built.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            string key = null;
            
            return key;
        }
    }
    #endregion
}
