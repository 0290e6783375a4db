/*
 * Records a version update; update_time is stamped with the local clock when the object is built,
 * to millisecond precision, unless a caller overwrites it.
 */
using System;

namespace Cash.Model.PCModel
{
    public class UpdateVersionModel
    {
        public int id { get; set; }

        public bool is_update { get; set; }

        public string update_source_version { get; set; }

        public string update_destion_version { get; set; }

        public string update_time { get; set; } = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff");
    }
}
