namespace Cash.Model.Enum
{
    /// <summary>An order list row's order_type: 1 barcode payment, 3 pre-authorisation.</summary>
    public enum ProjectType
    {
        Micropay = 1,
        Pre = 3
    }
}
