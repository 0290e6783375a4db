/*
 * Binds the embedded ListagemDepartamentoSetor.rpt definition to a strongly typed report class.
 * The resource-name properties tell the ReportClass base which embedded resource to load. Their
 * setters discard values, so the binding cannot be redirected at run time. The Section and
 * Parameter properties are positional shortcuts into ReportDefinition.Sections and
 * DataDefinition.ParameterFields. They stay correct only while the .rpt keeps the same order of
 * sections and parameters.
 */
namespace Titanium.Cadastro.DepartamentoSetor.Relatorios
{
    using System.ComponentModel;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    
    /// <summary>
    /// Summary description for ListagemDepartamentoSetor.
    /// </summary>
    public class ListagemDepartamentoSetor : ReportClass
    {
        public ListagemDepartamentoSetor()
        {
        }

        public override string ResourceName
        {
            get
            {
                // Short resource name, which must match the .rpt file's name as embedded in the
                // assembly.
                return "ListagemDepartamentoSetor.rpt";
            }
            set
            {
                // do nothing
            }
        }

        public override bool NewGenerator
        {
            get
            {
                // Fixed at true, and an assigned value is dropped.
                return true;
            }
            set
            {
                // do nothing
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Namespace-qualified name of the embedded .rpt. If the file or its namespace
                // moves, this string must change with it, or it no longer matches the embedded
                // resource.
                return "Titanium.Cadastro.DepartamentoSetor.Relatorios.ListagemDepartamentoSetor.rpt";
            }
            set
            {
                // do nothing
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Sections are read by position: index 0 is whichever section comes first in the
                // .rpt, and Section2 through Section5 take indexes 1 through 4 in turn.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                // Parameters are also read by position, not by name. Parameter_nomeUsuario is the
                // first entry (index 0), and the six properties that follow take indexes 1 to 6.
                // Reordering or inserting a parameter in the .rpt silently shifts every later
                // property onto a different field.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiFuncionario
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dataInicial
        {
            get
            {
                // Parameter_dataInicial and Parameter_dataFinal, at indexes 5 and 6, need a
                // definition with at least seven parameters; with fewer, these getters index past
                // the end of ParameterFields.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dataFinal
        {
            get
            {
                // Index 6 is the highest position any of these properties reads.
                return this.DataDefinition.ParameterFields[6];
            }
        }
    }



}
