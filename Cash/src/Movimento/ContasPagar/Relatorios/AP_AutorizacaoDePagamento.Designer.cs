namespace Cash.Movimento.ContasPagar.Relatorios
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;

    #region Controle Relatorio AP-AutorizacaoDePagamento
    #region Seções do Relatorio AP-AutorizacaoDePagamento
    public class AP_AutorizacaoDePagamento : ReportClass
    {


        public AP_AutorizacaoDePagamento() { }
        public override string ResourceName { get => "AP-AutorizacaoDePagamento.rpt"; set { } }

        public override bool NewGenerator { get => true; set { } }

        public override string FullResourceName { get => "Cash.Movimento.ContasPagar.Relatorios.AP-AutorizacaoDePagamento.rpt"; set { } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 { get { return this.ReportDefinition.Sections[0]; } }
        #region >> SEÇÕES <<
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
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2 { get { return this.ReportDefinition.Sections[4]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 { get { return this.ReportDefinition.Sections[5]; } }


        #endregion


        #endregion
        #region >> PARAMETROS <<
        #region Parametros do Relatorio AP-AutorizacaoDePagamento
        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario { get { return this.DataDefinition.ParameterFields[0]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo { get { return this.DataDefinition.ParameterFields[1]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa { get { return this.DataDefinition.ParameterFields[2]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa { get { return this.DataDefinition.ParameterFields[3]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema { get { return this.DataDefinition.ParameterFields[4]; } }

        [Browsable(false)]

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio { get { return this.DataDefinition.ParameterFields[5]; } }


        #endregion
        #endregion


    }

    #endregion
}
