/*
 * A WPF value converter that turns a date-time string into a two-line display. It cuts the date
 * and time out of fixed character positions, puts slashes in the date, and puts a line break
 * before the time. Conversion back is refused.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Converts
{
    public class DateTimeFormaterConverter:IValueConverter
    {

        /// <summary>  
        /// 数据传入前，执行转换(set)  
        /// </summary>  
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives an empty string.
            string begintime = value == null ? "" : value.ToString();

            if (!string.IsNullOrEmpty(begintime))
            {
                try
                {
                    // Assumes the layout yyyy-MM-dd HH:mm:ss, reading characters 0–3, 5–6, 8–9,
                    // 11–12, 14–15 and 17–18. The separators between them are skipped, not
                    // checked, so any 19-character text with digits in those places is accepted.
                    string yyyy=begintime.Substring(0, 4);
                    string MM = begintime.Substring(5, 2);
                    string dd= begintime.Substring(8, 2);
                    string HH = begintime.Substring(11, 2);
                    string mm = begintime.Substring(14, 2);
                    string ss = begintime.Substring(17, 2);
                    return yyyy + "/" + MM + "/" + dd + "\r\n" + HH + ":" + mm + ":" + ss;
                }
                catch (Exception)
                {
                    // Input shorter than 19 characters makes Substring throw, and the display
                    // becomes an empty string instead of showing an error.
                    return "";
                }

            }
            else
            {
                return "";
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
