/*
 * Formats values for display. This covers enum descriptions, Chinese labels for payment channel,
 * payment state, pre-authorization state, payment type, member payment type and discount mode
 * codes, a user's display name, and money amounts rounded by a RoundSetting. Each label method is
 * a plain switch on a string code with a fallback for codes it does not match. The methods are
 * independent and hold no state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Cash.Helper
{
    public static class StringHelper
    {
        public static string GetEnumDesc(this System.Enum e)
        {
            // ToString gives a member name only for a single defined value. An undefined number or
            // a combination of flags matches no field, so an empty string is returned.
            System.Reflection.FieldInfo EnumInfo = e.GetType().GetField(e.ToString());
            if (EnumInfo == null)
                return "";
            DescriptionAttribute[] EnumAttributes = (DescriptionAttribute[])EnumInfo.
              GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Uses the DescriptionAttribute text when one is present, otherwise falls back to the
            // member name.
            if (EnumAttributes.Length > 0) return EnumAttributes[0].Description;
            return e.ToString();
        }

        /// <summary>
        /// 支付方式文字显示
        /// </summary>
        /// <param name="pay_type"></param>
        /// <returns></returns>
        public static string PayWayMsg(string pay_type)
        {
            var str = "";
            // For WeChat and Alipay, both the three-digit channel codes and the single-digit codes
            // "1" and "2" are accepted. Null and unknown codes fall to the default.
            switch (pay_type)
            {
                case "010":
                case "1":
                    str = "微信";
                    break;
                case "020":
                case "2":
                    str = "支付宝";
                    break;
                case "030":
                    str = "银行卡";
                    break;
                case "060":
                    str = "QQ钱包";
                    break;
                case "070":
                    str = "百度钱包";
                    break;
                case "080":
                    str = "京东钱包";
                    break;
                case "100":
                    str = "翼支付";
                    break;
                case "090":
                    str = "口碑";
                    break;
                case "110":
                    str = "云闪付";
                    break;
                case "140":
                    str = "和包";
                    break;
                case "999":
                    str = "其他";
                    break;
                default:
                    str = "其他";
                    break;
            }

            // The suffix is appended on every branch, so "020" gives "支付宝支付" and an unknown code
            // gives "其他支付".
            return str + "支付";
        }

        /// <summary>
        /// 预授权支付状态文字显示
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string PreStateMsg(string type)
        {
            // Unknown or null codes return an empty string rather than a fallback label, and
            // PayStateMsg below does the same.
            switch (type)
            {
                case "1":
                    return "预授权完成成功";
                case "2":
                    return "预授权失败";
                case "3":
                    return "预授权支付中";
                case "4":
                    return "预授权撤销成功";
                case "5":
                    return "预授权完成撤销成功";
                case "6":
                    return "预授权完成撤销失败";
                case "7":
                    return "预授权成功";
                case "8":
                    return "预授权撤销失败";
                case "9":
                    return "预授权完成失败";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 支付状态文字显示
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string PayStateMsg(string status)
        {
            switch (status)
            {
                case "1":
                    return "支付成功";
                case "2":
                    return "支付失败";
                case "3":
                    return "支付中";
                case "4":
                    return "已撤销";
                case "5":
                    return "退款成功";
                case "6":
                    return "退款失败";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 支付类型显示
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string PayTypeMsg(string str)
        {
            // Unknown or null codes show the generic "其他支付" label.
            switch (str)
            {
                case "1":
                    return "付款码支付";
                case "2":
                    return "扫码支付";
                case "3":
                    return "公众号支付";
                case "4":
                    return "wap支付";
                case "5":
                    return "app支付";
                case "6":
                    return "小程序支付";
                case "7":
                    return "刷脸支付";
                default:
                    return "其他支付";

            }
        }

        /// <summary>
        /// 会员支付类型显示
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MemberPayTypeMsg(string str)
        {
            switch (str)
            {
                case "1":
                    return "微信";
                case "2":
                    return "支付宝";
                default:
                    return "其他";

            }
        }


        /// <summary>
        /// 优惠模式显示
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DiscountTypeMsg(string str)
        {
            // Only "1" and "0" are matched explicitly. Every other value, null included, is shown
            // as "消贴模式".
            switch (str)
            {
                case "1":
                    return "商贴模式";
                case "0":
                    return "未知";
                default:
                    return "消贴模式";
            }
        }

        /// <summary>
        /// Builds the user name followed by one secondary identifier in full-width brackets, and
        /// returns an empty string for a null user.
        /// </summary>
        public static string GetDisPlayName(Model.PCModel.UserInfoModel userInfo)
        {
            if (userInfo == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();

            sb.Append(userInfo.User_Name);

            // The nickname is preferred, then the login phone, then a dash. User_Name "A" with no
            // nickname and phone "138" gives "A（138）", and with neither it gives "A（-）".
            if (!string.IsNullOrEmpty(userInfo.Nick_Name))
            {
                sb.Append("（");
                sb.Append(userInfo.Nick_Name);
                sb.Append("）");
            }
            else
            {
                if (!string.IsNullOrEmpty(userInfo.Login_Phone))
                {
                    sb.Append("（");
                    sb.Append(userInfo.Login_Phone);
                    sb.Append("）");
                }
                else
                {
                    sb.Append("（-）");
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// 香港取整类
        /// </summary>
        /// <param name="money"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static string RoundMoney(string money, Model.Enum.RoundSetting setting)
        {
            // Null or empty input is shown as zero.
            if (string.IsNullOrEmpty(money))
                return "0.00";
            //如果金额等于0返回
            if ("0.00".Equals(money))
            {
                // Only the exact text "0.00" short-circuits here. "0" or "0.0" go through parsing
                // and come back as "0.00".
                return money;
            }
            decimal amount = 0.0M;
            // Text that does not parse as a decimal is returned unchanged.
            if (decimal.TryParse(money, out amount))
            {
                switch (setting)
                {
                    case Model.Enum.RoundSetting.FloorPercent:
                        // Truncates to one decimal: 12.37 becomes floor(123.7)/10 = 12.3, shown as
                        // "12.30". Negative amounts move away from zero, so -1.25 becomes -1.3.
                        amount = Math.Floor(amount * 10) / 10.0M;//保留一位小数，舍去后面的位数
                        break;
                    case Model.Enum.RoundSetting.FloorTenth:
                        // Drops all decimals downward, so 12.97 becomes 12 and -1.2 becomes -2.
                        amount = Math.Floor(amount);
                        break;
                    case Model.Enum.RoundSetting.RoundPercent:
                        // Math.Round on a decimal uses banker's rounding, sending midpoints to the
                        // even digit: 12.25 becomes 12.2 and 12.35 becomes 12.4.
                        amount = Math.Round(amount, 1);
                        break;
                    case Model.Enum.RoundSetting.RoundTenth:
                        // Whole-number rounding also goes to even at .5, so 12.5 becomes 12 and
                        // 13.5 becomes 14.
                        amount = Math.Round(amount, 0);
                        break;
                }

                // Any other RoundSetting value leaves the parsed amount as it is. The result is
                // always formatted with two decimals.
                money = amount.ToString("0.00");

            }

            return money;
        }
    }
}
