/*
 * A converter that maps a three-digit pay-type code string to a Chinese payment-method label for
 * display. Unknown, null and empty codes all get the same fallback label as code "999". Conversion
 * back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Converts
{
    public class Paytype2StringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The (string) cast throws InvalidCastException if a non-string value such as an int
            // is bound. A null value casts to null and takes the fallback branch.
            if (!string.IsNullOrEmpty((string)value))
            {
                // Matching is exact and case-sensitive on the whole string, so " 010" or "10" does
                // not match "010".
                switch ((string)value)
                {
                    case "010":
                        return "微信支付";
                    case "020":
                        return "支付宝支付";
                    case "030":
                        return "银行卡支付";
                    case "060":
                        return "QQ钱包支付";
                    case "070":
                        return "百度钱包支付";
                    case "080":
                        return "京东钱包支付";
                    case "090":
                        return "口碑支付";
                    case "100":
                        return "翼支付";
                    case "110":
                        return "云闪付支付";
                    case "140":
                        return "和包支付";
                    case "999":
                        return "其他支付";
                    // A code not listed here, for example "040", gets the same label as "999".
                    default://异常情况
                        return "其他支付";
                }


            }
            else
            {
                return "其他支付";
            }
        }

        /// <summary>  
        /// 数据返回时，执行转换(get)  
        /// </summary>  
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
