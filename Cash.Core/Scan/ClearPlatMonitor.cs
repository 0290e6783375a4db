namespace Cash.Core.Scan
{
    /// <summary>
    /// 不抢焦点的窗口（简易收银、大额拦截）借此收键盘：IsOpen 时每次按键交给 Key_BoardData，且不再传给前台程序
    /// </summary>
    public static class ClearPlatMonitor
    {
        public delegate void KeyBoardDataEventHandler(object data);

        private static KeyBoardDataEventHandler keyBoardData;

        public static bool IsOpen { get; set; }

        public static event KeyBoardDataEventHandler Key_BoardData
        {
            add
            {
                if (keyBoardData == null) KeyboardHook.Use();
                keyBoardData += value;
            }
            remove
            {
                bool had = keyBoardData != null;
                keyBoardData -= value;
                if (had && keyBoardData == null) KeyboardHook.Release();
            }
        }

        internal static bool OnKey(KeyboardData data)
        {
            var handler = keyBoardData;
            if (!IsOpen || handler == null) return false;
            handler(data);
            return true;
        }
    }
}
