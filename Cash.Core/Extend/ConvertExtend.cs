namespace Cash.Core.Extend
{
    public static class ConvertExtend
    {
        /// <summary>
        /// 去掉千分位：“1,234.50” 变成 “1234.50”；空值为 “0”
        /// </summary>
        public static string ThousandToString(string money)
        {
            return string.IsNullOrWhiteSpace(money) ? "0" : money.Replace(",", "").Trim();
        }
    }
}
