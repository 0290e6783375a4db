/*
 * Wraps a Crystal Reports report stored as an embedded resource and gives typed access to its
 * sections and parameter fields. The resource properties return fixed names, and their setters
 * throw away any value assigned. Every section and parameter property reads the base class's
 * definitions by fixed position. So each property depends on the order of sections and parameters
 * inside the .rpt file: reordering them in the report changes what a property returns, even though
 * its name stays the same.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Cash.Movimento.ContaCliente.Relatorios
{
    /// <summary>
    /// Summary description for RelatorioContaCliente.
    /// </summary>
    public class RelatorioContaCliente : ReportClass
    {
        /// <summary>
        /// Holds no state of its own; every property below reads from the report and data
        /// definitions kept by ReportClass.
        /// </summary>
        public RelatorioContaCliente()
        {
        }

        /// <summary>
        /// Fixed file name of the report resource; the empty setter ignores any assignment, so the
        /// name cannot be changed at run time.
        /// </summary>
        public override string ResourceName
        {
            get { return "RelatorioContaCliente.rpt"; }
            set { }
        }

        /// <summary>
        /// Always reports true; assigning a value has no effect.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Namespace-qualified form of ResourceName, built as this class's namespace plus the same
        /// file name. It has to match the manifest name of the embedded resource for the report to
        /// be found.
        /// </summary>
        public override string FullResourceName
        {
            get { return "Cash.Movimento.ContaCliente.Relatorios.RelatorioContaCliente.rpt"; }
            set { }
        }

        /// <summary>
        /// The twelve section properties map to positions 0 through 11 in
        /// ReportDefinition.Sections. The attributes hide them from the property grid and keep them
        /// out of designer serialization. The kind of section a property returns depends only on
        /// its index, not on its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        /// <summary>
        /// Index order does not follow the names: PageHeaderSection3 is position 2 and
        /// PageHeaderSection2 is position 3, while Section3 is position 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection4
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get { return ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get { return ReportDefinition.Sections[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3
        {
            get { return ReportDefinition.Sections[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[11]; }
        }

        /// <summary>
        /// The twelve parameter properties map to positions 0 through 11 in
        /// DataDefinition.ParameterFields, in the order the report declares them. A caller filling
        /// values through these properties depends on that order; if the report's parameters are
        /// reordered, a value lands in a different parameter than the property name suggests.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario
        {
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_codiEmpresa
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema
        {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_filtroRelatorio
        {
            get { return DataDefinition.ParameterFields[5]; }
        }

        /// <summary>
        /// Position 6; it sits between the filter text at position 5 and the list-all flag at
        /// position 7.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_saldoInicial
        {
            get { return DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_listaTodosClientes
        {
            get { return DataDefinition.ParameterFields[7]; }
        }

        /// <summary>
        /// Positions 8, 9 and 10 hold the three totals, followed by tipoSaldo at position 11, which
        /// is the last index used.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_totalSaldoPositivo
        {
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_totalSaldoNegativo
        {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_totalSaldoCarteira
        {
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_tipoSaldo
        {
            get { return DataDefinition.ParameterFields[11]; }
        }
    }
}
