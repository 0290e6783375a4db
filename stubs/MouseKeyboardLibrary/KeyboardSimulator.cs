// Stand-in for MouseKeyboardLibrary.KeyboardSimulator (MouseKeyboardLibrary, not served by NuGet): sends key
// strokes to the focused window through user32's keybd_event, as if typed.
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    public static class KeyboardSimulator
    {
        private const uint KEYEVENTF_KEYUP = 0x2;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, System.UIntPtr dwExtraInfo);

        public static void KeyDown(Keys tecla)
        {
            foreach (var codigo in Codigos(tecla)) keybd_event(codigo, 0, 0, System.UIntPtr.Zero);
        }

        public static void KeyUp(Keys tecla)
        {
            var codigos = Codigos(tecla);
            for (int i = codigos.Length - 1; i >= 0; i--) keybd_event(codigos[i], 0, KEYEVENTF_KEYUP, System.UIntPtr.Zero);
        }

        public static void KeyPress(Keys tecla)
        {
            KeyDown(tecla);
            KeyUp(tecla);
        }

        /// <summary>Virtual-key codes of the modifiers in the value (Shift, Control, Alt), then of the key itself.</summary>
        private static byte[] Codigos(Keys tecla)
        {
            var codigos = new System.Collections.Generic.List<byte>();
            if ((tecla & Keys.Shift) != 0) codigos.Add((byte) Keys.ShiftKey);
            if ((tecla & Keys.Control) != 0) codigos.Add((byte) Keys.ControlKey);
            if ((tecla & Keys.Alt) != 0) codigos.Add((byte) Keys.Menu);
            if ((tecla & Keys.KeyCode) != Keys.None) codigos.Add((byte) (tecla & Keys.KeyCode));
            return codigos.ToArray();
        }
    }
}
