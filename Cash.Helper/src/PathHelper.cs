/*
 * Builds fixed file paths for the application. Image and brand-audio paths sit under the roaming
 * application data folder, and older database and config paths sit under the user's Documents
 * folder. The six image paths are cached in static fields on first read, while the other paths are
 * rebuilt on every access. ApplicationData falls back to the registry's shell folders key when the
 * environment lookup returns empty.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace Cash.Helper
{
    public class PathHelper
    {
        private static string ocr_img_path;

        private static string ocr_img_path2;

        private static string feature_img_path;

        private static string screen_img_path;

        private static string superocr_img_original_path;

        private static string superocr_img_path;
        /// <summary>
        /// A private constructor blocks instances, so everything is used through static members.
        /// </summary>
        private PathHelper()
        {
        }
        public static string ApplicationData()
        {
            var result = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!string.IsNullOrEmpty(result)) return result;

            // OpenRegistryPath walks the key one segment at a time. If a key or the AppData value
            // is missing, a null is dereferenced and this throws.
            return OpenRegistryPath(Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders").GetValue("AppData").ToString();
        }

        public static string OcrImgPath
        {
            get
            {
                // Caching relies on the field being null or empty until the first read, after
                // which the same string is returned.
                if (!string.IsNullOrEmpty(ocr_img_path))
                    return ocr_img_path;
                ocr_img_path = ApplicationData() + "\\Cash3\\images\\ocrImg.png";
                return ocr_img_path;
            }
        }

        public static string SuperOCRImgOriginalPath
        {
            get
            {
                if (!string.IsNullOrEmpty(superocr_img_original_path))
                    return superocr_img_original_path;
                superocr_img_original_path = ApplicationData() + "\\Cash3\\images\\superOcrOriginalImg.png";
                return superocr_img_original_path;
            }
        }

        public static string SuperOCRPath
        {
            get
            {
                if (!string.IsNullOrEmpty(superocr_img_path))
                    return superocr_img_path;
                superocr_img_path = ApplicationData() + "\\Cash3\\images\\superOcrImg.png";
                return superocr_img_path;
            }
        }

        public static string OcrImgPath2
        {
            get
            {
                if (!string.IsNullOrEmpty(ocr_img_path2))
                    return ocr_img_path2;
                ocr_img_path2 = ApplicationData() + "\\Cash3\\images\\ocrImg2.png";
                return ocr_img_path2;
            }
        }

        public static string FeatureImg
        {
            get
            {
                if (!string.IsNullOrEmpty(feature_img_path))
                    return feature_img_path;
                feature_img_path = ApplicationData() + "\\Cash3\\images\\FeatureImg.png";
                return feature_img_path;
            }
        }

        public static string ScreenImg
        {
            get
            {
                if (!string.IsNullOrEmpty(screen_img_path))
                    return screen_img_path;
                screen_img_path = ApplicationData() + "\\Cash3\\images\\ScreenImg.png";
                return screen_img_path;
            }
        }

        /// <summary>
        /// Recomputed on each access, unlike the cached image paths above.
        /// </summary>
        public static string BrandDownLoadPath => ApplicationData() + "\\Cash3\\brand\\brand.mp3";
        public static string DB2_0Path => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MiveDor File\\Data\\database.db";
        public static string FeatureImg2_0Path => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MiveDor File\\ImageTemp\\FeatureImg.png";

        public static string Config2_0Path_Config => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MiveDor File\\Config\\Config.ini";

        public static string Config2_0Path_Print => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MiveDor File\\Config\\PrintConfig.ini";

        public static string Config2_0Path_TotalFill => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MiveDor File\\Config\\TotalFillConfig.ini";

        private static RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            // "/software/microsoft/.../shell folders" becomes "software/microsoft/.../shell
            // folders/", so every segment, including the last, ends with '/'.
            s = s.Remove(0, 1) + "/";
            while (s.IndexOf("/", StringComparison.Ordinal) != -1)
            {
                // Opens one segment per pass, read-only: first "software", then "microsoft", and
                // so on until no '/' is left.
                root = root.OpenSubKey(s.Substring(0, s.IndexOf("/", StringComparison.Ordinal)));
                s = s.Remove(0, s.IndexOf("/", StringComparison.Ordinal) + 1);
            }
            return root;
        }
    }
}
