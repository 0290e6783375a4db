namespace Cash.Views.Setting.Print
{
    /// <summary>The header of a printed summary (SummaryDataTemplate): store, terminal, cashier, period and the totals (money in cents).</summary>
    public class Param
    {
        public string storeName { get; set; }

        public string terminalno { get; set; }

        public string userName { get; set; }

        public string startDate { get; set; }

        public string endDate { get; set; }

        public string countSum { get; set; }

        public string moneySum { get; set; }
    }
}
