using CrystalDecisions.CrystalReports.Engine;

namespace Cash.Movimento.ValeHaver.Relatorios
{
    /// <summary>
    /// Typed wrapper for the embedded ValeHaver80mm.rpt report (written: the wrapper was missing), as the other reports of Cash.
    /// </summary>
    public class ValeHaver80mm : ReportClass
    {
        public override string ResourceName
        {
            get { return "ValeHaver80mm.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Cash.Movimento.ValeHaver.Relatorios.ValeHaver80mm.rpt"; }
            set { }
        }
    }
}
