/*
 * Gives typed access to the embedded EspelhoTicketPesagem.rpt layout, which prints the weighing
 * ticket copy. EspelhoTicketPesagem fixes the resource name and exposes five sections and five
 * parameter fields by position. CachedEspelhoTicketPesagem is the ICachedReport factory that a
 * report source can use to create new instances. GeradorTicketPesagem builds this layout directly
 * and clears its parameter list before binding data.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Titanium.Movimento.Pesagem.Relatorios
{
    public class EspelhoTicketPesagem : ReportClass
    {
        public EspelhoTicketPesagem() {}

        /// <summary>
        /// The setter is empty, so the short resource name stays constant; every empty setter below
        /// behaves the same way.
        /// </summary>
        public override string ResourceName
        {
            get => "EspelhoTicketPesagem.rpt";
            set { }
        }

        public override bool NewGenerator
        {
            get => true;
            set { }
        }

        /// <summary>
        /// This full name must keep the namespace path of the embedded .rpt so that the layout can
        /// be located.
        /// </summary>
        public override string FullResourceName
        {
            get => "Titanium.Movimento.Pesagem.Relatorios.EspelhoTicketPesagem.rpt";
            set { }
        }

        /// <summary>
        /// Section accessors depend on the layout having at least five sections, in this order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 => ReportDefinition.Sections[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 => ReportDefinition.Sections[1];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 => ReportDefinition.Sections[2];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 => ReportDefinition.Sections[3];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 => ReportDefinition.Sections[4];

        /// <summary>
        /// The indices follow the .rpt parameter order, from nomeUsuario at 0 to cidadeUfEmpresa at
        /// 4. Reordering parameters in the layout breaks these accessors silently, because they
        /// return whichever field now holds that position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario => DataDefinition.ParameterFields[0];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo => DataDefinition.ParameterFields[1];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa => DataDefinition.ParameterFields[2];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema => DataDefinition.ParameterFields[3];

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_cidadeUfEmpresa => DataDefinition.ParameterFields[4];
    }

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedEspelhoTicketPesagem : Component, ICachedReport
    {
        public CachedEspelhoTicketPesagem() {}

        /// <summary>
        /// Instances may be cached and keep their own database logon information.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get => true;
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get => false;
            set { }
        }

        /// <summary>
        /// Uses the library's default timeout; any value assigned is dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get => CachedReportConstants.DEFAULT_TIMEOUT;
            set { }
        }

        /// <summary>
        /// Returns a new report on each call and hands it this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            var rptH = new EspelhoTicketPesagem();
            rptH.Site = Site;
            return rptH;
        }

        /// <summary>
        /// This always returns null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key;
            key = null;

            return key;
        }
    }
}
