/*
 * Shows a borderless, topmost, dark-orange window holding a message label and an animated loader
 * GIF, then starts a background worker tied to that message. The window, its label and the owner
 * are kept in static fields, so each ExibeStatus call replaces them. TarefaAtual raises
 * TarefaAtualModificada on every assignment. The worker's DoWork subscribes to that event so that
 * each change reports progress, and on completion the message is copied to the owner's
 * StatusAtual.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Titanium.Controles;
using WpfAnimatedGif;

namespace Titanium {
    public class StatusProcessamento {
        public static Window Owner;
        static Window AlertaWindow;
        static Label AlertaLabel;
        String _tarefaAtual;

        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// The setter raises the event on every assignment, even when the value is unchanged.
        /// </summary>
        public String TarefaAtual {
            get { return _tarefaAtual; }
            set {
                _tarefaAtual = value;

                // The null check covers the case where no handler has subscribed; the value is
                // then only stored.
                if (TarefaAtualModificada != null )
                    TarefaAtualModificada( this, EventArgs.Empty );
            }
        }

        public static void ExibeStatus( Window owner, String mensagem ) {
            Titanium.Controles.StackPanel painel = new Titanium.Controles.StackPanel {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            // Starts with a placeholder text that is replaced by mensagem only after the window is
            // shown.
            AlertaLabel = new Label {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                Content = "Aguarde..."
            };

            var aguarde = new BitmapImage();
            aguarde.BeginInit();
            aguarde.UriSource = new Uri( "pack://application:,,,/Titanium;component/Images/loader.gif",
                                         UriKind.RelativeOrAbsolute );
            aguarde.EndInit();

            var img = new Image {
                Height = 11,
                Width = 43,
                Stretch = Stretch.None,
                VerticalAlignment = VerticalAlignment.Center,
                Source = aguarde
            };
            // A plain Image shows only the GIF's first frame, so WpfAnimatedGif is what animates
            // it.
            ImageBehavior.SetAnimatedSource( img, aguarde );

            painel.Children.Add( AlertaLabel );
            painel.Children.Add( img );

            AlertaWindow = new Window {
                Content = painel,
                WindowStartupLocation = WindowStartupLocation.Manual,
                Left = 300,
                Top = 100,
                Height = 140,
                Width = 600,
                Topmost = true,
                Background = Brushes.DarkOrange,
                Foreground = Brushes.White,
                WindowStyle = WindowStyle.None,
                FontSize = 14,
                ShowInTaskbar = false,
                ResizeMode = ResizeMode.CanResizeWithGrip
            };

            Owner = owner;
            // Show is non-modal, so ExibeStatus returns without waiting for the window to close.
            AlertaWindow.Show();

            StatusProcessamento gerenciadorStatus = new StatusProcessamento();
            AlertaLabel.Content = mensagem;

            // Without WorkerReportsProgress, ReportProgress throws InvalidOperationException.
            BackgroundWorker msgWorker = new BackgroundWorker {
                WorkerReportsProgress = true
            };

            // DoWork only attaches the handler and then returns, which completes the worker.
            msgWorker.DoWork += delegate
            {
                gerenciadorStatus.TarefaAtualModificada += delegate (object sender, EventArgs args) {
                    msgWorker.ReportProgress( 0, gerenciadorStatus.TarefaAtual );
                };
            };

            msgWorker.ProgressChanged += delegate (object sender, ProgressChangedEventArgs args) {
                gerenciadorStatus.TarefaAtual = mensagem;
            };

            msgWorker.RunWorkerCompleted += delegate
            {
                (Owner as Principal).StatusAtual = mensagem;
            };

            msgWorker.RunWorkerAsync();
        }
    }
}
