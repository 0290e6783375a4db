using System;

namespace Cash.Model
{
    /// <summary>
    /// 基础Model
    /// </summary>
    [Serializable]
    public class BaseModel
    {
        /// <summary>
        /// 返回状态码
        /// </summary>
        public string return_code { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string return_msg { get; set; }

        /// <summary>
        /// result_code
        /// </summary>
        public string result_code { get; set; }

        /// <summary>
        /// success
        /// </summary>
        public bool success { get; set; }

        /// <summary>
        /// trace_no
        /// </summary>
        public string trace_no { get; set; }

        /// <summary>
        /// key_sign
        /// </summary>
        public string key_sign { get; set; }
    }
}
