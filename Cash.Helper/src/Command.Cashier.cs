using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Newtonsoft.Json;

namespace Cash.Helper
{
    /// <summary>
    /// The payment cashier's small helpers: copies, date text, the labels of pay types and trade states, input checks,
    /// visual-tree search and saving a window as an image.
    /// </summary>
    public static partial class Command
    {
        /// <summary>A deep copy (through JSON), so the next screen can change it without touching the caller's.</summary>
        public static T Clone<T>(this T source)
        {
            if (source == null) return default;
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        /// <summary>Whether the two objects hold the same values (compared through JSON).</summary>
        public static bool CompareType<T>(T a, T b) => JsonConvert.SerializeObject(a) == JsonConvert.SerializeObject(b);

        /// <summary>The platform's time "yyyyMMddHHmmss" as "yyyy-MM-dd HH:mm:ss"; other text is returned as it is.</summary>
        public static string DateFormatStr(string time)
        {
            if (string.IsNullOrEmpty(time)) return string.Empty;
            return DateTime.TryParseExact(time, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out DateTime t)
                ? t.ToString("yyyy-MM-dd HH:mm:ss") : time;
        }

        /// <summary>Now, as "yyyy-MM-dd HH:mm:ss".</summary>
        public static string GetDate() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>The account's role from the platform's roles_type number.</summary>
        public static RoleType GetRoleType(string roles_type) =>
            int.TryParse(roles_type, out int role) ? (RoleType)role : RoleType.MerchantAdmin;

        public static bool IsChinese(string str) => !string.IsNullOrEmpty(str) && Regex.IsMatch(str, @"[\u4e00-\u9fa5]");

        /// <summary>Whether the text holds an emoji or another symbol outside the basic plane (surrogate pairs, dingbats).</summary>
        public static bool IsEmjoi(string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            foreach (char c in str)
            {
                if (char.IsSurrogate(c) || (c >= '\u2600' && c <= '\u27BF')) return true;
            }
            return false;
        }

        /// <summary>The receipt style of a pre-authorisation from its pay_status_code: 7 frozen, 1 completed, 4 completion reversed, 5 freeze cancelled.</summary>
        public static PreStyle PreConvertStatus(SinglePreQueryModel preOrderInfo)
        {
            switch (preOrderInfo?.Singel_detail?.pay_status_code)
            {
                case "1": return PreStyle.preAuthFinish;
                case "4": return PreStyle.preAuthFinishCancel;
                case "5": return PreStyle.preAuthCancel;
                default: return PreStyle.preAuthBar;
            }
        }

        /// <summary>The name of a pay_type code.</summary>
        public static string RetyrnPayType(string pay_type)
        {
            switch (pay_type)
            {
                case "010": return "微信";
                case "020": return "支付宝";
                case "110": return "云闪付";
                case "000": return "会员";
                default: return pay_type ?? string.Empty;
            }
        }

        /// <summary>The name of a trade's pay_status_code.</summary>
        public static string RetyrnStatus(string pay_status_code)
        {
            switch (pay_status_code)
            {
                case "1": return "支付成功";
                case "4": return "已撤销";
                case "5": return "退款成功";
                case "7": return "已冻结";
                default: return pay_status_code ?? string.Empty;
            }
        }

        /// <summary>Every element of type T under <paramref name="parent"/> in the visual tree, depth first.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null) yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found) yield return found;
                foreach (T grandChild in FindVisualChildren<T>(child)) yield return grandChild;
            }
        }

        /// <summary>Saves what <paramref name="element"/> shows, at the given size, as a PNG file.</summary>
        public static void SaveWindowContent(FrameworkElement element, double height, double width, string path)
        {
            var size = new Size(double.IsNaN(width) ? element.ActualWidth : width, double.IsNaN(height) ? element.ActualHeight : height);
            element.Measure(size);
            element.Arrange(new Rect(size));
            var bitmap = new RenderTargetBitmap((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path)) encoder.Save(stream);
        }
    }
}
