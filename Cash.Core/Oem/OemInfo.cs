using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;

namespace Cash.Core.Oem
{
    /// <summary>
    /// 贴牌商户的图标：商户 is_oem 为 "1" 时，取品牌目录（%AppData%/Cash3/brand）下以 LogPath 描述命名的 png；
    /// 否则（或文件不在）为 null，界面用自己的默认图
    /// </summary>
    public static class OemInfo
    {
        public static string BrandFolder => Path.Combine(PathHelper.ApplicationData(), "Cash3", "brand");

        public static ImageSource GetImageSource(LogPath path)
        {
            if (new MerchantInfoBLL().Query().is_oem != "1") return null;
            string file = Path.Combine(BrandFolder, StringHelper.GetEnumDesc(path) + ".png");
            if (!File.Exists(file)) return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(file);
            image.EndInit();
            image.Freeze();
            return image;
        }
    }
}
