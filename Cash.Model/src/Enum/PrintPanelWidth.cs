namespace Cash.Model.Enum
{
    /// <summary>The receipt paper width (ticket_print_width).</summary>
    public enum PrintPanelWidth
    {
        mm58 = 0,
        mm80 = 1
    }
}
