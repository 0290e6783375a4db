/*
 * Reads the stop-on-interruption settings from the main configuration: whether the feature is on,
 * and how long a data gap must last to count as an interruption.
 */
using Cash.Common.Global;

namespace Cash.Common
{

    public class FailClose
    {
        /// <summary>
        /// 是否启用断流停止清分，配置在config.ini当中
        /// </summary>
        /// <returns></returns>
        public static bool IsOpen()
        {
            // True only for the exact text "1"; a missing key or any other value means off.
            return LocalResources.Read(GlobalData.SecSettings, "FailClose") == "1";
        }


        /// <summary>
        /// 数据断流时间间隔，设置后数据中断该间隔时间后，会断开清分上的异常结果
        /// <para>配置在config.ini当中</para> 小于500时，按500处理
        /// </summary>
        /// <returns></returns>
        public static int Interval()
        {
            string number = LocalResources.Read(GlobalData.SecSettings, "FailInterval");

            // A missing or non-numeric setting falls back to 5000. For example, "abc" gives 5000
            // and "200" gives 500.
            if (string.IsNullOrEmpty(number))
            {
                return 5000;//默认值
            }

            int n;

            if (!int.TryParse(number, out n))
            {
                return 5000;
            }

            //最小值
            if (n < 500)
            {
                return 500;
            }

            return n;
        }

    }
}
