using System.Windows.Interop;

namespace Cash.Win
{
    public static class WindowModalManager
    {
        /// <summary>
        /// 是否有模态窗口开着（ShowDialog 中）
        /// </summary>
        public static bool HasModalWin() => ComponentDispatcher.IsThreadModal;
    }
}
