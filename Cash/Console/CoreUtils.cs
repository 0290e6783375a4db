using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Win32;

// Cash.CoreUtils
//===========================================================================
// The file-system, registry and release-data tasks run by DotNet_Function.
// Each task returns a value above zero on success and zero or less on
// failure (a null list for the searches); failures are logged, not thrown.
//===========================================================================
namespace Cash.CoreUtils
{
    public class Shortcut
    {
        public String linkPath;
        public String targetPath;
        public String arguments;
        public String description;
        public String workingDir;
        public String hotKey;
    }

    public static class FileSystem
    {
        public static int CreateDirectory(String aPath, bool abHide)
        {
            return run("CreateDirectory", () =>
            {
                DirectoryInfo dir = Directory.CreateDirectory(aPath);
                if (abHide)
                    dir.Attributes |= FileAttributes.Hidden;
                return 1;
            });
        }

        // CreateSecureDirectory - only the listed accounts get access (full control); inherited rights are dropped
        public static int CreateSecureDirectory(String aPath, String[] aAccounts)
        {
            return run("CreateSecureDirectory", () =>
            {
                DirectorySecurity security = new DirectorySecurity();
                security.SetAccessRuleProtection(true, false);
                foreach (String account in aAccounts)
                    security.AddAccessRule(new FileSystemAccessRule(account, FileSystemRights.FullControl,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.CreateDirectory(aPath, security);
                return 1;
            });
        }

        public static int RemoveDirectory(String aPath)
        {
            return run("RemoveDirectory", () => { Directory.Delete(aPath, true); return 1; });
        }

        public static int CreateFile(String aPath)
        {
            return run("CreateFile", () => { File.Create(aPath).Dispose(); return 1; });
        }

        public static int RemoveFile(String aPath)
        {
            return run("RemoveFile", () =>
            {
                if (!File.Exists(aPath))
                    return 0;
                File.Delete(aPath);
                return 1;
            });
        }

        public static int CopyFile(String aSource, String aDestination)
        {
            return run("CopyFile", () => { File.Copy(aSource, aDestination, true); return 1; });
        }

        // TryCopyFile - a missing source is no failure: nothing is copied
        public static int TryCopyFile(String aSource, String aDestination)
        {
            return File.Exists(aSource) ? CopyFile(aSource, aDestination) : 1;
        }

        public static int AppendToFile(String aPath, String aLine, bool abNewLine)
        {
            return run("AppendToFile", () => { File.AppendAllText(aPath, aLine + (abNewLine ? Environment.NewLine : "")); return 1; });
        }

        // GetTokensInFile - every match of the pattern in the file
        public static List<String> GetTokensInFile(String aPath, String aPattern)
        {
            List<String> tokens = null;
            run("GetTokensInFile", () =>
            {
                tokens = Regex.Matches(File.ReadAllText(aPath), aPattern).Cast<Match>().Select(m => m.Value).ToList();
                return 1;
            });
            return tokens;
        }

        public static int ReplaceTokensInFile(String aPath, String aPattern, String aReplacement)
        {
            return run("ReplaceTokensInFile", () =>
            {
                File.WriteAllText(aPath, Regex.Replace(File.ReadAllText(aPath), aPattern, aReplacement));
                return 1;
            });
        }

        // CreateZipArchive - files go in under their names, folders with their whole content
        public static int CreateZipArchive(String aZipPath, List<String> aItems)
        {
            return run("CreateZipArchive", () =>
            {
                using (ZipArchive zip = ZipFile.Open(aZipPath, ZipArchiveMode.Create))
                {
                    foreach (String item in aItems)
                    {
                        if (Directory.Exists(item))
                        {
                            String parent = Path.GetDirectoryName(Path.GetFullPath(item).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                            foreach (String file in Directory.GetFiles(item, "*", SearchOption.AllDirectories))
                                zip.CreateEntryFromFile(file, Path.GetFullPath(file).Substring(parent.Length + 1));
                        }
                        else
                        {
                            zip.CreateEntryFromFile(item, Path.GetFileName(item));
                        }
                    }
                }
                return 1;
            });
        }

        public static int ExtractZipArchive(String aZipPath, String aDestination)
        {
            return run("ExtractZipArchive", () => { ZipFile.ExtractToDirectory(aZipPath, aDestination); return 1; });
        }

        // GetDirectories - names of the sub folders; with a list, only the names in it
        public static List<String> GetDirectories(String aPath, List<String> aNames)
        {
            List<String> names = null;
            run("GetDirectories", () =>
            {
                names = Directory.GetDirectories(aPath).Select(Path.GetFileName)
                    .Where(name => aNames == null || aNames.Contains(name, StringComparer.OrdinalIgnoreCase)).ToList();
                return 1;
            });
            return names;
        }

        // GetFiles - names of the files; with a list, only those with an extension in it ("txt" or ".txt")
        public static List<String> GetFiles(String aPath, List<String> aExtensions)
        {
            List<String> names = null;
            run("GetFiles", () =>
            {
                names = Directory.GetFiles(aPath).Select(Path.GetFileName)
                    .Where(name => aExtensions == null || aExtensions.Any(ext => ext.TrimStart('.').Equals(Path.GetExtension(name).TrimStart('.'), StringComparison.OrdinalIgnoreCase))).ToList();
                return 1;
            });
            return names;
        }

        // CreateShortCut - a Windows .lnk through the WScript.Shell object
        public static int CreateShortCut(Shortcut aShortcut)
        {
            return run("CreateShortCut", () =>
            {
                Type shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                    return 0;
                object shell = Activator.CreateInstance(shellType);
                object link = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { aShortcut.linkPath });
                Type linkType = link.GetType();
                linkType.InvokeMember("TargetPath", BindingFlags.SetProperty, null, link, new object[] { aShortcut.targetPath });
                linkType.InvokeMember("Arguments", BindingFlags.SetProperty, null, link, new object[] { aShortcut.arguments });
                linkType.InvokeMember("Description", BindingFlags.SetProperty, null, link, new object[] { aShortcut.description });
                linkType.InvokeMember("WorkingDirectory", BindingFlags.SetProperty, null, link, new object[] { aShortcut.workingDir });
                if (aShortcut.hotKey != "")
                    linkType.InvokeMember("Hotkey", BindingFlags.SetProperty, null, link, new object[] { aShortcut.hotKey });
                linkType.InvokeMember("Save", BindingFlags.InvokeMethod, null, link, null);
                return 1;
            });
        }

        // *** Runs a task; an exception is logged and gives -1
        internal static int run(String aName, Func<int> aTask)
        {
            try
            {
                return aTask();
            }
            catch (Exception e)
            {
                Logger.Log("Lib", "ERROR", aName + " EXCEPTION: " + e.GetType() + " Message: " + e.Message);
                return -1;
            }
        }
    }

    public static class RegistryModification
    {
        public enum RegView { DEFAULT, KEY_WOW64_32KEY, KEY_WOW64_64KEY }

        // CreateKey - aRootKey is a hive name, long or short (HKEY_LOCAL_MACHINE or HKLM)
        public static int CreateKey(String aRootKey, String aKey, RegView aView)
        {
            Dictionary<String, RegistryHive> hives = new Dictionary<String, RegistryHive>(StringComparer.OrdinalIgnoreCase)
            {
                { "HKEY_CLASSES_ROOT", RegistryHive.ClassesRoot }, { "HKCR", RegistryHive.ClassesRoot },
                { "HKEY_CURRENT_USER", RegistryHive.CurrentUser }, { "HKCU", RegistryHive.CurrentUser },
                { "HKEY_LOCAL_MACHINE", RegistryHive.LocalMachine }, { "HKLM", RegistryHive.LocalMachine },
                { "HKEY_USERS", RegistryHive.Users }, { "HKU", RegistryHive.Users },
                { "HKEY_CURRENT_CONFIG", RegistryHive.CurrentConfig }, { "HKCC", RegistryHive.CurrentConfig }
            };
            if (!hives.ContainsKey(aRootKey))
                return 0;

            RegistryView view = aView == RegView.KEY_WOW64_32KEY ? RegistryView.Registry32 : aView == RegView.KEY_WOW64_64KEY ? RegistryView.Registry64 : RegistryView.Default;
            return FileSystem.run("CreateKey", () =>
            {
                using (RegistryKey root = RegistryKey.OpenBaseKey(hives[aRootKey], view))
                using (RegistryKey key = root.CreateSubKey(aKey))
                    return key == null ? 0 : 1;
            });
        }
    }

    public static class Management
    {
        // SetReleaseData - the release aId must be defined (an element with that id attribute) in the xml
        // file aFile, taken under aRootPath when it is a relative path.  Returns 1 when it is.
        public static int SetReleaseData(String aId, String aRootPath, String aFile)
        {
            return FileSystem.run("SetReleaseData", () =>
            {
                XDocument doc = XDocument.Load(Path.Combine(aRootPath, aFile));
                return doc.Descendants().Any(e => (String)e.Attribute("id") == aId) ? 1 : 0;
            });
        }
    }
}
