using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cash.Core
{
    /// <summary>
    /// 页面导航：页面键对应 XAML 页面地址（Configure）；NavigateTo(窗口, 页面) 让该窗口（按 Name 或类名找）里的
    /// Frame 打开页面，并记下每个窗口走过的页面供 GoBack 退回。
    /// </summary>
    public class NavigationService
    {
        private readonly Dictionary<string, Uri> pages = new Dictionary<string, Uri>();
        private readonly Dictionary<string, Stack<string>> history = new Dictionary<string, Stack<string>>();
        private string currentWindowKey;

        public string CurrentPageKey { get; private set; }

        public void Configure(string pageKey, Uri pageUri)
        {
            pages[pageKey] = pageUri;
        }

        public void NavigateTo(string windowKey, string pageKey)
        {
            if (!pages.TryGetValue(pageKey, out Uri uri))
                throw new ArgumentException("未配置的页面：" + pageKey, nameof(pageKey));
            Frame frame = FindFrame(windowKey);
            if (frame == null) return;
            if (!history.TryGetValue(windowKey, out var stack))
                history[windowKey] = stack = new Stack<string>();
            stack.Push(pageKey);
            currentWindowKey = windowKey;
            CurrentPageKey = pageKey;
            frame.Navigate(uri);
        }

        /// <summary>
        /// 退回上次导航所在窗口的前一页
        /// </summary>
        public void GoBack()
        {
            if (currentWindowKey == null || !history.TryGetValue(currentWindowKey, out var stack) || stack.Count < 2) return;
            stack.Pop();
            string previous = stack.Pop();
            NavigateTo(currentWindowKey, previous);
        }

        private static Frame FindFrame(string windowKey)
        {
            var window = Application.Current?.Windows.OfType<Window>()
                .FirstOrDefault(w => w.Name == windowKey || w.GetType().Name == windowKey);
            return window == null ? null : FindChild<Frame>(window);
        }

        private static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T ?? FindChild<T>(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}
