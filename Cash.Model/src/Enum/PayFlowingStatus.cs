namespace Cash.Model.Enum
{
    /// <summary>A trade's pay_status_code: 1 paid, 4 reversed (cancelled), 5 refunded, 7 amount frozen (pre-authorisation).</summary>
    public enum PayFlowingStatus
    {
        Success = 1,
        Reverse = 4,
        Refund = 5,
        LimitingSingle = 7
    }
}
