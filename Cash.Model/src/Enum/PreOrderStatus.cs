namespace Cash.Model.Enum
{
    /// <summary>A pre-authorisation's pre_status, in the codes of PayFlowingStatus: 1 completed, 4 completion reversed, 5 freeze cancelled, 7 frozen.</summary>
    public enum PreOrderStatus
    {
        Revoke = 1,
        Refund = 4,
        Unfreeze = 5,
        Done = 7
    }
}
