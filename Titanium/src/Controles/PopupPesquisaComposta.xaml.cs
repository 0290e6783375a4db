/*
 * A window that hosts a composite search panel, dims its owner while open, and reports a confirmed
 * search through Sucesso, Filtro and the PesquisaSucesso event. F9 or the confirm button copies
 * the panel's filter and raises the event before hiding the window; Escape or cancel clears
 * Sucesso and closes it. On load it simulates a Tab press, and a one-second timer closes the
 * window unless a real key has been pressed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using MouseKeyboardLibrary;
using WFK = System.Windows.Forms;
// ReSharper disable once CheckNamespace

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for PopupPesquisaComposta.xaml
    /// </summary>
    public partial class PopupPesquisaComposta
    {
        public event EventHandler PesquisaSucesso;
        public bool Sucesso = false;
        public Func<object, bool> Filtro;
        public UIElement PainelPesquisaComposta;
        /// <summary>
        /// Set only when no owner is passed to the constructor.
        /// </summary>
        public bool PrimeiroUso;

        public PopupPesquisaComposta(Window owner, UIElement painelPesquisaComposta) 
        {
            Owner = owner;
            PainelPesquisaComposta = painelPesquisaComposta;
            if (Owner != null)
            {
                Owner.Opacity = 0.7; 
                Owner.OpacityMask =  Brushes.Black;
            }
            else PrimeiroUso = true;

            InitializeComponent();

            camposPesquisaPanel.Children.Add(painelPesquisaComposta);

            // Lets the PreviewKeyDown handler ignore the Tab this window simulates on load, so
            // that keystroke does not count as user input and stop the automatic close.
            var tabSimulado = false;
            Loaded += (b, c) =>
            {
                tabSimulado = true;
                KeyboardSimulator.KeyDown(WFK.Keys.Tab);
                KeyboardSimulator.KeyUp(WFK.Keys.Tab);
            };

            //Part fecha automático
            var timer = new DispatcherTimer
            {
               Interval =  new TimeSpan(0,0,1)
            };

            timer.Start();
            Closed += (b, c) => timer.Stop();

            var i = 0;
            var teclaPressionada = false;

            PreviewKeyDown += (b, c) =>
            {
                if (tabSimulado && c.Key == Key.Tab)
                {
                    tabSimulado = false;
                    return;
                }
                teclaPressionada = true;
            };

            
            // i rises from 0 to 6 over the first six ticks. The seventh tick, about seven seconds
            // after construction, closes the window if no key was pressed. Once a key is pressed,
            // the window stays open.
            timer.Tick += (b, c) =>
            {               
                if(i > 5 && !teclaPressionada)
                {
                    timer.Stop();
                    Close();
                }
                else                
                {
                    i++;
                }
            };
            
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Sucesso = true;
            // The hosted panel must implement IPesquisaComposta. The event is raised with null
            // sender and arguments, so subscribers read Sucesso and Filtro from this window.
            Filtro = ((IPesquisaComposta)PainelPesquisaComposta).Filtro;
            PesquisaSucesso(null,null);
            try
            {
                Hide();
            }
            catch
            {
            }
        }

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null,null) ;
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Sucesso = false;
            Close();
        }

        private void PesquisaComposta_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner that the constructor dimmed.
            if (Owner != null)
                Owner.Opacity = 1;
        }
    }
}
