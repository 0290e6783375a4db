
namespace Cash.Model.PCModel
{
    /// <summary>
    /// Update check response. must_update is "1" for a forced update and "2" otherwise, so test it
    /// for "1" rather than for true or false.
    /// </summary>
    public class UpdateInfoModel : BaseModel
    {

        /// <summary>
        /// AppName（WeChatCash、WeChatCashBox）
        /// </summary>
        public string app_name { get; set; }

        /// <summary>
        /// 强制更新标示 1：强制更新 2：否
        /// </summary>
        public string must_update { get; set; }
        /// <summary>
        /// 更新版本
        /// </summary>
        public string update_version { get; set; }

        /// <summary>
        /// 更新日志
        /// </summary>
        public string update_note { get; set; }


        /// <summary>
        /// 更新url
        /// </summary>
        public string url { get; set; }


        /// <summary>
        /// 任务id
        /// </summary>
        public string task_id { get; set; }





    }
}
