namespace Cash.ViewModel.Setting.Print
{
	/// <summary>
	/// 该类主要进行打印机的指令的配置
	/// </summary>
	public static class PrintCommand
	{
        /// <summary>
        /// 打开汉字的模式
        /// </summary>
        public static byte[] Chinese = { 0x1c, 0x26 };

        /// <summary>
        /// 打印方式(倍宽、倍高)
        /// </summary>
        public static byte[] BigFont = { 0x1b, 0x21, 0x00 | 16 | 32, 0x1c, 0x57, 0x01 };

        /// <summary>
        /// 打印方式(一倍大小)
        /// </summary>
        public static byte[] SmallFont = { 0x1b, 0x21, 0x00, 0x1c, 0x57, 0x00 };

        /// <summary>
        /// 换行
        /// </summary>
        public static byte[] LineFeed = { 0x0A };

        /// <summary>
        /// 打印居中(文字居中)
        /// </summary>
        public static byte[] Center = { 0x1B, 0x61, 0x01 };

        /// <summary>
        /// 打印靠左(文字靠左)
        /// </summary>
        public static byte[] Left = { 27, 64, 27, 97, 32 };

        /// <summary>
        /// 切纸(立刻切，切纸指令之前必须多打换行指令)
        /// </summary>
        public static byte[] Cutting = { 0x1B, 0x40, 0x1D, 0x56, 0x00 };
	}
}
