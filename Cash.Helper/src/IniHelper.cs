using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cash.Helper
{
    /// <summary>
    /// ini 配置文件读写：[节] 下的 键=值 行；节名和键名不区分大小写，以 ; 开头的行为注释。
    /// 文件按系统默认编码读写。
    /// </summary>
    public class IniHelper
    {
        /// <summary>
        /// 读取值，键不存在时返回空字符串
        /// </summary>
        public string GetValue(string section, string key, string path)
        {
            return GetStringValue(section, key, path, "");
        }

        /// <summary>
        /// 读取值，文件、节或键不存在时返回默认值
        /// </summary>
        public string GetStringValue(string section, string key, string path, string defaultValue)
        {
            List<string> lines = ReadLines(path);
            int start, end;
            if (!FindSection(lines, section, out start, out end))
                return defaultValue;
            int index = FindKey(lines, key, start, end);
            if (index < 0)
                return defaultValue;
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 写入值，节或键不存在时新增
        /// </summary>
        public bool WriteValue(string section, string key, string value, string path)
        {
            try
            {
                List<string> lines = ReadLines(path);
                int start, end;
                if (!FindSection(lines, section, out start, out end))
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    int index = FindKey(lines, key, start, end);
                    if (index >= 0)
                    {
                        lines[index] = key + "=" + value;
                    }
                    else
                    {
                        // 插在节内最后一个非空行之后
                        int insert = end;
                        while (insert > start + 1 && string.IsNullOrWhiteSpace(lines[insert - 1]))
                            insert--;
                        lines.Insert(insert, key + "=" + value);
                    }
                }
                File.WriteAllLines(path, lines, Encoding.Default);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.ErrorLog("写入配置失败:" + path, ex);
                return false;
            }
        }

        /// <summary>
        /// 删除整个节
        /// </summary>
        public void DeleteSection(string section, string path)
        {
            List<string> lines = ReadLines(path);
            int start, end;
            if (!FindSection(lines, section, out start, out end))
                return;
            lines.RemoveRange(start, end - start);
            File.WriteAllLines(path, lines, Encoding.Default);
        }

        /// <summary>
        /// 删除键，键不存在时也返回 true
        /// </summary>
        public bool DeleteKey(string section, string key, string path)
        {
            try
            {
                List<string> lines = ReadLines(path);
                int start, end;
                if (!FindSection(lines, section, out start, out end))
                    return true;
                int index = FindKey(lines, key, start, end);
                if (index >= 0)
                {
                    lines.RemoveAt(index);
                    File.WriteAllLines(path, lines, Encoding.Default);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.ErrorLog("删除配置失败:" + path, ex);
                return false;
            }
        }

        private static List<string> ReadLines(string path)
        {
            if (!File.Exists(path))
                return new List<string>();
            return new List<string>(File.ReadAllLines(path, Encoding.Default));
        }

        /// <summary>
        /// 节的范围：start 为 [节] 所在行，end 为下一节所在行（或文件末尾）
        /// </summary>
        private static bool FindSection(List<string> lines, string section, out int start, out int end)
        {
            start = -1;
            end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (!line.StartsWith("[") || !line.EndsWith("]"))
                    continue;
                if (start >= 0)
                {
                    end = i;
                    break;
                }
                if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    start = i;
            }
            return start >= 0;
        }

        private static int FindKey(List<string> lines, string key, int start, int end)
        {
            for (int i = start + 1; i < end; i++)
            {
                string line = lines[i];
                int eq = line.IndexOf('=');
                if (eq <= 0 || line.TrimStart().StartsWith(";"))
                    continue;
                if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
