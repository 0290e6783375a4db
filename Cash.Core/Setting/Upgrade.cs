using System;
using System.Diagnostics;
using System.IO;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.PCModel;
using Cash.Service.Http;

namespace Cash.Core.Setting
{
    /// <summary>
    /// 升级：下载新版本的安装包到临时目录，运行它，然后退出本程序让安装程序替换文件
    /// </summary>
    public class Upgrade
    {
        private readonly UpdateInfoModel info;

        public Upgrade(UpdateInfoModel info)
        {
            this.info = info;
        }

        public void Start()
        {
            if (string.IsNullOrEmpty(info?.url)) return;
            TaskExHelper.Run(() =>
            {
                string folder = Path.Combine(Path.GetTempPath(), "Cash3Update");
                string name = Path.GetFileName(new Uri(info.url).LocalPath);
                if (!HttpHelper.DownloadFile(info.url, folder, name))
                {
                    Log4NetManager.WriteLog("升级包下载失败：" + info.url);
                    return;
                }
                Process.Start(Path.Combine(folder, name));
                Environment.Exit(0);
            });
        }
    }
}
