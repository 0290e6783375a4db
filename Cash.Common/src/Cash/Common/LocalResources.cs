/*
 * Wraps an IniHelper for reading, writing and deleting INI entries, and uses the main
 * configuration file when no path is given. The static constructor runs before any member is used.
 * It creates empty main and print configuration files if they are missing, so later reads and
 * writes find a file.
 */
using Cash.Common.Global;
using Cash.Helper;
using System;
using System.IO;

namespace Cash.Common
{
    public static class LocalResources
    {
        private static readonly IniHelper iniFile;

        static LocalResources()
        {
            iniFile = new IniHelper();
            if (!File.Exists(GlobalData.CONFIG_URL))
                File.Create(GlobalData.CONFIG_URL).Dispose();

            if (!File.Exists(GlobalData.PRINT_CONFIG))
                File.Create(GlobalData.PRINT_CONFIG).Dispose();

        }


        public static string Read(string secname, string key, string url = "")
        {
            // A null or empty url selects CONFIG_URL; Write, DeleteSection and DeleteKey default
            // the same way.
            if (string.IsNullOrEmpty(url))
            {
                url = GlobalData.CONFIG_URL;
            }
            // Missing keys are requested with an empty default, which callers such as FailClose
            // treat as unset.
            return iniFile.GetStringValue(secname, key, url, "");
        }

        public static bool Write(string secname, string key, string value, string url = "")
        {
            if (string.IsNullOrEmpty(url))
            {
                url = GlobalData.CONFIG_URL;
            }
            return iniFile.WriteValue(secname, key, value, url);
        }


        public static void DeleteSection(string secname, string url = "")
        {
            if (string.IsNullOrEmpty(url))
            {
                url = GlobalData.CONFIG_URL;
            }
            iniFile.DeleteSection(secname, url);
        }

        public static bool DeleteKey(string name, string key, string url = "")
        {
            if (string.IsNullOrEmpty(url))
            {
                url = GlobalData.CONFIG_URL;
            }
            return iniFile.DeleteKey(name, key, url);
        }


        /// <summary>
        /// Seeds a default by writing Initialvalue only when the field reads back null or empty, so
        /// existing values are kept. It uses its own IniHelper and needs an explicit path, with no
        /// fallback to CONFIG_URL.
        /// </summary>
        public static void CheckField(String section, String path, String field, String Initialvalue)
        {
            IniHelper inifile = new IniHelper();
            String value = inifile.GetValue(section, field, path);
            if (String.IsNullOrEmpty(value))
            {
                inifile.WriteValue(section, field, Initialvalue, path);
            }
        }
    }
}
