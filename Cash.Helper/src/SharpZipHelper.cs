/*
 * Packs a directory into a zip file and unpacks a zip file into a directory using SharpZipLib.
 * PackFiles hands the work to FastZip and lets any failure propagate. UnpackFiles streams each
 * entry through ZipInputStream, creates folders as needed and writes files in 2 KB chunks. It
 * skips entries whose resolved path falls outside the target directory, and it reports any
 * exception as false instead of throwing.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;

namespace Cash.Helper
{
    public class SharpZipHelper
    {
        public static void PackFiles(string filename, string directory)
        {
            try
            {
                FastZip fz = new FastZip { CreateEmptyDirectories = true };
                // The true argument recurses into subfolders and the empty filter selects every
                // file. CreateEmptyDirectories adds entries for folders that hold no files.
                fz.CreateZip(filename, directory, true, "");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool UnpackFiles(string file, string dir)
        {

            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // Paths below are built as dir plus the entry name, so dir is given a trailing
                // separator to land inside it.
                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()) && !dir.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    dir += Path.DirectorySeparatorChar;
                }
                // Resolved once with the trailing separator, so the prefix check compares against
                // the folder boundary: "C:\out\" does not match "C:\outside\x".
                string basePath = Path.GetFullPath(dir);
                ZipInputStream fs = new ZipInputStream(File.OpenRead(file));
                ZipEntry zipEntry;
                while ((zipEntry = fs.GetNextEntry()) != null)
                {
                    // An entry name such as "../x.txt" resolves above the base folder, so it is
                    // skipped without being read, and the stream moves on to the next entry.
                    if (!IsInsideDirectory(basePath, dir + zipEntry.Name))
                    {
                        continue;
                    }
                    // A folder entry such as "sub/" gives an empty file name, so only its
                    // directory is created. A root-level file gives an empty directory name.
                    var directoryName = Path.GetDirectoryName(zipEntry.Name);
                    string fileName = Path.GetFileName(zipEntry.Name);
                    if (directoryName != String.Empty)
                    {
                        Directory.CreateDirectory(dir + directoryName);
                    }
                    if (fileName != String.Empty)
                    {
                        // File.Create overwrites any existing file with the same name.
                        FileStream streamWriter = File.Create(dir + zipEntry.Name);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // Read returns bytes of the current entry only and returns 0 at the
                            // end of that entry, which ends the copy loop.
                            size = fs.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsInsideDirectory(string basePath, string path)
        {
            // GetFullPath collapses ".." segments before the check, and the comparison ignores
            // case as Windows paths do.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
