using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace Cash.Core.Setting
{
    public class HotKey
    {
        public ModifierKeys ModifierKeys { get; set; }
        public Key Key { get; set; }
    }

    public class HotKeyPressedEventArgs : EventArgs
    {
        public HotKey HotKey { get; set; }
    }

    /// <summary>
    /// 系统全局快捷键（RegisterHotKey），按下时触发 HotKeyPressed
    /// </summary>
    public class HotKeyProvider
    {
        public static HotKeyProvider Instance { get; } = new HotKeyProvider();
        public event EventHandler<HotKeyPressedEventArgs> HotKeyPressed;

        private const int WM_HOTKEY = 0x0312;
        private readonly Dictionary<int, HotKey> registered = new Dictionary<int, HotKey>();
        private HwndSource source;
        private int nextId;

        public bool Register(ModifierKeys modifierKeys, Key key)
        {
            if (source == null)
            {
                source = new HwndSource(new HwndSourceParameters("HotKeyProvider") { Width = 0, Height = 0, WindowStyle = 0 });
                source.AddHook(WndProc);
            }
            if (key == Key.None || registered.Values.Any(h => h.ModifierKeys == modifierKeys && h.Key == key)) return false;
            int id = ++nextId;
            if (!RegisterHotKey(source.Handle, id, (uint)modifierKeys, (uint)KeyInterop.VirtualKeyFromKey(key))) return false;
            registered[id] = new HotKey { ModifierKeys = modifierKeys, Key = key };
            return true;
        }

        public bool Unregister(ModifierKeys modifierKeys, Key key)
        {
            var item = registered.FirstOrDefault(h => h.Value.ModifierKeys == modifierKeys && h.Value.Key == key);
            if (item.Value == null) return false;
            registered.Remove(item.Key);
            return UnregisterHotKey(source.Handle, item.Key);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HOTKEY && registered.TryGetValue(wParam.ToInt32(), out HotKey hotKey))
            {
                HotKeyPressed?.Invoke(this, new HotKeyPressedEventArgs { HotKey = hotKey });
                handled = true;
            }
            return IntPtr.Zero;
        }

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }

    /// <summary>
    /// 快捷键文字（如 "Ctrl+Alt+F2"）与按键之间的转换
    /// </summary>
    public static class HotKeyHelper
    {
        public static void GetKey(out ModifierKeys modifierKeys, out Key key, string text)
        {
            modifierKeys = ModifierKeys.None;
            key = Key.None;
            foreach (var part in (text ?? "").Split('+').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                if (part == "Ctrl") modifierKeys |= ModifierKeys.Control;
                else if (Enum.TryParse(part, out ModifierKeys mk)) modifierKeys |= mk;
                else if (Enum.TryParse(part, out Key k)) key = k;
            }
        }

        /// <summary>
        /// 按键抬起时把当前组合写进文本框
        /// </summary>
        public static void SetText(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox box)) return;
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            var parts = new List<string>();
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control)) parts.Add("Ctrl");
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Alt)) parts.Add("Alt");
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift)) parts.Add("Shift");
            bool modifierOnly = key == Key.LeftCtrl || key == Key.RightCtrl || key == Key.LeftAlt || key == Key.RightAlt || key == Key.LeftShift || key == Key.RightShift;
            parts.Add(modifierOnly ? "" : key.ToString());
            box.Text = string.Join("+", parts);
            e.Handled = true;
        }
    }
}
