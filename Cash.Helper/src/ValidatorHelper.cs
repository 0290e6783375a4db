using System.Net;
using System.Text.RegularExpressions;

namespace Cash.Helper
{
    /// <summary>
    /// 输入校验
    /// </summary>
    public static class ValidatorHelper
    {
        /// <summary>
        /// 是否为数字（可带符号和小数）
        /// </summary>
        public static bool IsNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^[+-]?\d+(\.\d+)?$");
        }

        /// <summary>
        /// 是否全为数字
        /// </summary>
        public static bool IsPureNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^[0-9]+$");
        }

        /// <summary>
        /// 金额输入校验：最多两位小数，允许输入中以小数点结尾（如 "12."）
        /// </summary>
        public static bool ValidateDecimal(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^\d+(\.\d{0,2})?$");
        }

        /// <summary>
        /// 金额校验：整数或最多两位小数
        /// </summary>
        public static bool ValidateMoney(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^\d+(\.\d{1,2})?$");
        }

        /// <summary>
        /// 是否为 IPv4 地址
        /// </summary>
        public static bool IsIP(string str)
        {
            IPAddress ip;
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^\d{1,3}(\.\d{1,3}){3}$") && IPAddress.TryParse(str, out ip);
        }

        /// <summary>
        /// 是否为手机号
        /// </summary>
        public static bool HasMobile(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 密码强度：6 到 20 位，同时含字母和数字
        /// </summary>
        public static bool IsPassword(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"^(?=.*[A-Za-z])(?=.*\d).{6,20}$");
        }
    }
}
