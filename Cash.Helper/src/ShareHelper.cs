/*
 * Turns a color string such as "#FF0000" or a color name like "Red" into a WPF SolidColorBrush;
 * text ColorConverter cannot parse raises an exception to the caller.
 */
using System.Windows.Media;

namespace Cash.Helper
{
    public static class ShareHelper
    {
        public static SolidColorBrush GetColor(string colorValue)
        {
            System.Windows.Media.Color color = (System.Windows.Media.Color)ColorConverter.ConvertFromString(colorValue);
            return new System.Windows.Media.SolidColorBrush(color);
        }
    }
}
