using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cash.Helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cash.Core.Database
{
    /// <summary>
    /// The cashier's local store: one ini file (the format of Cash.Common's LocalResources), a [section] per table,
    /// one key per row (id=row as JSON, both kept ASCII so any code page reads them back). Single-row tables (settings)
    /// keep their row under id "1".
    /// </summary>
    public class DBHelper
    {
        public static string DbPath { get; set; } = Path.Combine(PathHelper.ApplicationData(), "Cash3", "Config", "CashDB.ini");

        private static readonly object locker = new object();
        private static readonly IniHelper ini = new IniHelper();
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii };

        /// <summary>
        /// 初始化数据库：建立存储文件
        /// </summary>
        public void InitDB()
        {
            lock (locker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DbPath)));
                if (!File.Exists(DbPath))
                    File.Create(DbPath).Dispose();
            }
        }

        public static T Get<T>(string table, string id = "1") where T : class
        {
            lock (locker)
            {
                if (!File.Exists(DbPath)) return null;
                string json = ini.GetValue(table, Key(id), DbPath);
                return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<T>(json);
            }
        }

        public static List<T> GetAll<T>(string table)
        {
            lock (locker)
            {
                return Rows(table).Select(r => JsonConvert.DeserializeObject<T>(r.Value)).ToList();
            }
        }

        public static bool Put(string table, string id, object row)
        {
            lock (locker)
            {
                new DBHelper().InitDB();
                return ini.WriteValue(table, Key(id), JsonConvert.SerializeObject(row, settings), DbPath);
            }
        }

        /// <summary>
        /// 修改一行中的一列（列名即模型的属性名），行不存在时新建
        /// </summary>
        public static bool SetColumn(string table, string column, object value, string id = "1")
        {
            lock (locker)
            {
                var row = Get<JObject>(table, id) ?? new JObject();
                row[column] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                return Put(table, id, row);
            }
        }

        public static bool Delete(string table, string id)
        {
            lock (locker)
            {
                return File.Exists(DbPath) && ini.DeleteKey(table, Key(id), DbPath);
            }
        }

        public static void Clear(string table)
        {
            lock (locker)
            {
                if (File.Exists(DbPath)) ini.DeleteSection(table, DbPath);
            }
        }

        private static string Key(string id) => System.Uri.EscapeDataString(id);

        /// <summary>
        /// 表中各行（id, json），按写入顺序
        /// </summary>
        private static List<KeyValuePair<string, string>> Rows(string table)
        {
            var rows = new List<KeyValuePair<string, string>>();
            if (!File.Exists(DbPath)) return rows;
            bool inTable = false;
            foreach (string raw in File.ReadAllLines(DbPath))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    inTable = string.Equals(line.Trim('[', ']'), table, System.StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inTable && eq > 0 && !line.StartsWith(";"))
                    rows.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
            return rows;
        }
    }
}
