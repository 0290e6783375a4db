namespace Cash.Model.Enum
{
    /// <summary>A ticket option's switch (is_qrcode, is_remark, merchant_custom).</summary>
    public enum QueryMethod
    {
        disable = 0,
        enable = 1
    }
}
