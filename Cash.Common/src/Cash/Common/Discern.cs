/*
 * Extracts a money amount as text from a scanned or recognised line, and reads the screen layout
 * flag from the main configuration. AnalysisMoney tries a "QA" pattern first and a "TOTAL:"
 * pattern second, and returns an empty string when neither yields an amount.
 */
using Cash.Helper;
using System;
using System.Text;
using System.Text.RegularExpressions;
using Cash.Common.Global;

namespace Cash.Common
{
    public static class Discern
    {
        public static string AnalysisMoney(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return string.Empty;
            }

            //去除逗号
            str = str.Replace(",", "").Replace("，", "");

            string money = string.Empty;
            // This check is case-sensitive and runs before the TOTAL check, so a line holding both
            // is parsed here. Only the text after the last "QA" is used. For example, "QA 12.50
            // end" becomes "12.50end", and the loop stops at "e", giving "12.50".
            if (str.Contains("QA"))//QA  031   3.00 鉴别处理
            {
                string[] strs = str.Split(new string[] { "QA" }, StringSplitOptions.RemoveEmptyEntries);
                string s = strs[strs.Length - 1].Replace(" ", "");
                StringBuilder builder = new StringBuilder();
                foreach (var item in s)
                {
                    if (!ValidatorHelper.IsNumber(item.ToString()) && item.ToString() != ".")
                    {
                        break;
                    }
                    builder.Append(item);
                }
                money = builder.ToString();
            }
            else if (str.IndexOf("TOTAL", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                //“TOTAL:        6.00” 鉴别处理分离金额  
                string pattern = @"TOTAL:\s*(\d+\.\d+)";
                // The pattern requires a decimal point: "TOTAL: 6.00" gives "6.00", but "TOTAL: 6"
                // leaves money empty.
                Match match = Regex.Match(str, pattern, RegexOptions.IgnoreCase);
                if (match != null && match.Success)
                {
                    money = match.Groups[1].Value;
                }
            }

            return money;
        }


        //    扫描仪与电脑显示器间横放：“1”
        //    扫描仪与电脑显示器间竖放：“2”
        public static bool IsScreenStyle()
        {
            // Any value other than exactly "2", including a missing key, reads as false.
            return LocalResources.Read(GlobalData.SecSettings, "ScreenStyle") == "2";
        }


    }
}
