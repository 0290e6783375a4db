/*
 * Exposes a Crystal Reports user report as a typed ReportClass and a cacheable component that
 * creates it. UsuariosSintetico binds to the embedded "UsuariosSintetico.rpt" resource. It maps
 * five sections and six parameters to fixed positions in the report definition.
 * CachedUsuariosSintetico implements ICachedReport with fixed cache settings and builds new
 * UsuariosSintetico instances on request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Titanium.Ambiente.Usuarios
{
    public class UsuariosSintetico : ReportClass
    {
        public UsuariosSintetico()
        {
        }
        
        /// <summary>
        /// The resource properties return constants, and their setters discard whatever is
        /// assigned.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "UsuariosSintetico.rpt";
            }
            set
            {
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                // The full name must match the namespace and file of the embedded report resource,
                // or the report cannot be loaded from the assembly.
                return "Titanium.Ambiente.Usuarios.UsuariosSintetico.rpt";
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are fetched by position, so Section1 to Section5 follow the order of
                // sections in the report layout (indexes 0 to 4).
                return ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                // Parameters are also fetched by position: nomeUsuario is 0, caminhoLogo 1,
                // codiEmpresa 2, enderecoEmpresa 3, versaoSistema 4 and tipoRelacionamento 5.
                // Reordering them in the report changes what each property returns.
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tipoRelacionamento
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }
    }
    
    /// <summary>
    /// Lets a report cache create and reuse UsuariosSintetico instances; every setting it reports
    /// is fixed.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedUsuariosSintetico : Component, ICachedReport
    {
        public CachedUsuariosSintetico()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always reports the report as cacheable, and ignores assignments.
                return true;
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Database logon details are not shared between cached instances; the setter
                // ignores assignments.
                return false;
            }
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant; assignments are ignored.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            UsuariosSintetico rpt = new UsuariosSintetico();
            // Each call returns a new report carrying this component's Site.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No custom cache key is supplied; the method always returns null, whatever the
            // request.
            string key = null;
            return key;
        }
    }
}
