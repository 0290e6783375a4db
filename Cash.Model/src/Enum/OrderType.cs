namespace Cash.Model.Enum
{
    /// <summary>Order kinds (order_type): 1 payment, 2 refund, 3 pre-authorisation; the member kinds follow; Normal is none yet.</summary>
    public enum OrderType
    {
        Normal = 0,
        Normal_pay_flowWater = 1,
        WorkConsume = 1,
        Normal_refund_flowWater = 2,
        PrePay = 3,
        Member_pay = 4,
        Member_recharge = 5
    }
}
