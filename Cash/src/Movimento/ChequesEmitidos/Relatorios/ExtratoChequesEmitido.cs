using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.ChequesEmitidos.Relatorios
{
    /// <summary>
    /// Typed wrapper for the embedded ExtratoChequesEmitido.rpt report (written: the wrapper was missing), as
    /// ChequesRecebidos' ExtratoChequesRecebidos is for received cheques.
    /// </summary>
    public class ExtratoChequesEmitido : ReportClass
    {
        public override string ResourceName
        {
            get { return "ExtratoChequesEmitido.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Cash.Movimento.ChequesEmitidos.Relatorios.ExtratoChequesEmitido.rpt"; }
            set { }
        }
    }
}
