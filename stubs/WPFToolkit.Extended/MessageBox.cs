// Stand-in for the Extended WPF Toolkit's MessageBox (Microsoft.Windows.Controls.MessageBox, later
// Xceed.Wpf.Toolkit.MessageBox; not served by NuGet here): shows the message in WPF's own message box.
using System.Windows;

namespace Microsoft.Windows.Controls
{
    public class MessageBox
    {
        public static MessageBoxResult Show(string texto) => System.Windows.MessageBox.Show(texto);

        public static MessageBoxResult Show(string texto, string titulo) => System.Windows.MessageBox.Show(texto, titulo);
    }
}

namespace Xceed.Wpf.Toolkit
{
    public class MessageBox : Microsoft.Windows.Controls.MessageBox
    {
    }
}
