using System;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// Receipt print settings. A master switch, IsOpen, decides whether the per-field flags apply.
    /// Every flag is compared with the literal "1", so null, empty or any other text counts as off.
    /// </summary>
    public class TicketConfig
    {
        /// <summary>
        /// 是否开启
        /// </summary>
        public string IsOpen { get; set; }
        /// <summary>
        /// 商户名参数的值（0|1）
        /// </summary>
        public string SHMC { get; set; }
        /// <summary>
        /// 商户名显示或隐藏
        /// </summary>
        public bool MerchantName
        {
            // When the settings are not open, the field is shown. When they are open, it is shown
            // only if SHMC is "1". For example, IsOpen "1" with SHMC "0" gives false, and IsOpen
            // "0" with SHMC "0" gives true.
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.SHMC)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 商户号 参数的值（0|1）
        /// </summary>
        public string SHH { get; set; }
        /// <summary>
        /// 商户号 显示或隐藏
        /// </summary>
        public bool MerchantNo
        {
            // This follows the same rule as MerchantName: the field is hidden only when IsOpen is
            // "1" and SHH is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.SHH)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 终端号 参数的值（0|1）
        /// </summary>
        public string ZDH { get; set; }
        /// <summary>
        /// 终端号 显示或隐藏
        /// </summary>
        public bool TerminalNo
        {
            // The field is hidden only when IsOpen is "1" and ZDH is not "1". Otherwise it
            // defaults to shown.
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.ZDH)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 交易类型 参数的值（0|1）
        /// </summary>
        public string JYLB { get; set; }
        /// <summary>
        /// 交易类型 显示或隐藏
        /// </summary>
        public bool DealType
        {
            // The field is hidden only when IsOpen is "1" and JYLB is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.JYLB)) { return false; }
                else { return true; }
            }

        }
        /// <summary>
        /// 收银员 参数的值（0|1）
        /// </summary>
        public string SYY { get; set; }
        /// <summary>
        /// 收银员 显示或隐藏
        /// </summary>
        public bool Cashier
        {
            // The field is hidden only when IsOpen is "1" and SYY is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.SYY)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 支付状态 参数的值（0|1）
        /// </summary>
        public string ZFZT { get; set; }
        /// <summary>
        /// 支付状态 显示或隐藏
        /// </summary>
        public bool PayType
        {
            // The field is hidden only when IsOpen is "1" and ZFZT is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.ZFZT)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 订单号 参数的值（0|1）
        /// </summary>
        public string DDH { get; set; }
        /// <summary>
        /// 订单号 显示或隐藏
        /// </summary>
        public bool OutTradeNo
        {
            // The field is hidden only when IsOpen is "1" and DDH is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.DDH)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 支付时间 参数的值（0|1）
        /// </summary>
        public string ZFSJ { get; set; }
        /// <summary>
        /// 支付时间 显示或隐藏
        /// </summary>
        public bool PayTime
        {
            // The field is hidden only when IsOpen is "1" and ZFSJ is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.ZFSJ)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 交易金额 参数的值（0|1）
        /// </summary>
        public string JYJE { get; set; }
        /// <summary>
        /// 交易金额 显示或隐藏
        /// </summary>
        public bool Money
        {
            // The field is hidden only when IsOpen is "1" and JYJE is not "1".
            get
            {
                if ("1".Equals(this.IsOpen) && !"1".Equals(this.JYJE)) { return false; }
                else { return true; }
            }
        }
        /// <summary>
        /// 对账完成 参数的值（0|1）
        /// </summary>
        public string DYWC { get; set; }
        /// <summary>
        /// 对账完成 显示或隐藏
        /// </summary>
        public bool TipText
        {
            // Unlike the other flags, this one defaults to hidden. It is true only when both
            // IsOpen and DYWC are "1", so a closed configuration never shows the tip text.
            get
            {
                if ("1".Equals(this.IsOpen) && "1".Equals(this.DYWC)) { return true; }
                else { return false; }
            }
        }
        /// <summary>
        /// 商户号分割 参数的值（0|1）
        /// </summary>
        public string KBH { get; set; }
        /// <summary>
        /// 商户号分割 显示或隐藏
        /// </summary>
        public string Space
        {
            // This returns KBH unchanged when open, which may be null. When closed it always
            // returns an empty string.
            get
            {
                if ("1".Equals(this.IsOpen)) { return this.KBH; }
                else { return ""; }
            }
        }
    }
}
