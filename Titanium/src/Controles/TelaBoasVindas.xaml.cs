/*
 * Full-screen greeting window that shows either the "NATAL" or the "ANONOVO" image and closes
 * itself after a countdown. A System.Timers.Timer fires once a second on a worker thread, so each
 * tick marshals to the UI thread with Dispatcher.Invoke before touching controls. With contador
 * starting at 3, the first three ticks show Fechar(3), Fechar(2) and Fechar(1), and the fourth
 * closes the window about four seconds after opening. Closing from the button or key handler stops
 * the timer first.
 */
using System;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Timer = System.Timers.Timer;

namespace Titanium.Controles
{
    public partial class TelaBoasVindas
    {
        public Timer TimerShowTela;
        private int contador = 3;

        public TelaBoasVindas(string aviso)
        {
            InitializeComponent();
            this.Width = SystemInformation.VirtualScreen.Width;
            this.Height = SystemInformation.VirtualScreen.Height;
            // Any other aviso value leaves both images as the markup defines them.
            if (aviso.Equals("NATAL"))
            {
                imagemNatal.Width = SystemInformation.VirtualScreen.Width;
                // The 100 subtracted from the height leaves room below the image, presumably for
                // the close button.
                imagemNatal.Height = SystemInformation.VirtualScreen.Height - 100;
                imagemNatal.Visibility = Visibility.Visible;
                imagemAnoNovo.Visibility = Visibility.Hidden;
            }
            else if (aviso.Equals("ANONOVO"))
            {
                imagemAnoNovo.Width = SystemInformation.VirtualScreen.Width;
                imagemAnoNovo.Height = SystemInformation.VirtualScreen.Height - 100;
                imagemNatal.Visibility = Visibility.Hidden;
                imagemAnoNovo.Visibility = Visibility.Visible;
            }
            TimerShowTela = new Timer
            {
                Interval = 1000
            };
            TimerShowTela.Elapsed += t_Elapsed;
            TimerShowTela.Start();
            fecharB_Button.Focus();
        } 

        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() => {
                if (contador > 0)
                {
                    fecharB_Button.Titulo = "Fechar(" + contador.ToString() + ")";
                    contador -= 1;
                }
                else
                {
                    buttonFechar_Click(null,null);
                }
            }));

        }

        private void buttonFechar_Click(object sender, RoutedEventArgs e)
        {
            // The timer is closed before the window so no later tick invokes work on a closed
            // window.
            TimerShowTela.Close();
            Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape, Enter or X close the window before the countdown ends.
            if (e.Key == Key.Escape || e.Key == Key.Enter || e.Key == Key.X)
            {
                buttonFechar_Click(null, null);
            }
        }
    }
}
