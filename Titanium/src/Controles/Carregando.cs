/*
 * Shows a borderless, topmost, gray status window centered on the screen with a pulsing bold
 * label, and rewrites that label every second as the message plus the time elapsed since a given
 * start. ExibeStatus builds the label, creates the window only when none is open, and starts a
 * System.Timers.Timer. Each tick is marshalled through the application dispatcher, sets
 * SituacaoAtual and raises PropertyChanged, whose handler copies SituacaoAtual into the label. All
 * state is static, so there is one status window at a time. Fechar relies on the timer and window
 * that ExibeStatus created, and clears the window so the next call builds a fresh one.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
  public class Carregando
  {
    /// <summary>
    /// Elapsed runs on a thread-pool thread, which is why the tick body goes through
    /// Dispatcher.Invoke before touching the label.
    /// </summary>
    private static Timer Temporizador;

    private static Window JanelaStatusProcessamento;

    private static Label MensagemLabel;

    public static event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Shared text behind both the static updates and the instance Situacao wrapper.
    /// </summary>
    public static string SituacaoAtual { get; set; }

    public string Situacao
    {
      get { return SituacaoAtual; }
      set
      {
        SituacaoAtual = value;
        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Situacao"));
      }
    }

    public static void ExibeStatus(String mensagemStatus, DateTime horaInicioStatus)
    {
      // The handler reads MensagemLabel when the event fires, not when it was attached, so it
      // always writes to the most recently created label.
      PropertyChanged += (sender, args) =>
      {
        if (args.PropertyName == "Situacao")
        {
          MensagemLabel.Content = SituacaoAtual;
        }
      };

      SituacaoAtual = mensagemStatus;

      // A new label is built on each call and becomes the window content below, so a repeated call
      // shows the latest message.
      MensagemLabel = new Label { Margin = new Thickness(30), FontSize = 30, FontWeight = FontWeights.Bold, Foreground = Brushes.Lavender, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Content = SituacaoAtual };
      if (JanelaStatusProcessamento == null)
      {
        JanelaStatusProcessamento = new Window();
        JanelaStatusProcessamento.Background = Brushes.Gray;
        JanelaStatusProcessamento.ShowInTaskbar = false;
        JanelaStatusProcessamento.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        JanelaStatusProcessamento.WindowStyle = WindowStyle.None;
        // WPF accepts AllowsTransparency only with WindowStyle.None and only before the window is
        // shown, so these settings come before Show.
        JanelaStatusProcessamento.AllowsTransparency = true;
        JanelaStatusProcessamento.Topmost = true;
        JanelaStatusProcessamento.SizeToContent = SizeToContent.WidthAndHeight;
        JanelaStatusProcessamento.Show();

        // Opacity runs 0 to 1 in one second and reverses, giving a two-second pulse; it is
        // attached only to the label created together with the window.
        DoubleAnimation animacao = new DoubleAnimation(0d, 1d, new Duration(TimeSpan.FromSeconds(1)));
        animacao.AutoReverse = true;
        animacao.RepeatBehavior = RepeatBehavior.Forever;
        MensagemLabel.BeginAnimation(UIElement.OpacityProperty, animacao);
      }
      JanelaStatusProcessamento.Content = MensagemLabel;

      Temporizador = new Timer
      {
        Interval = 1000,
        Enabled = true
      };
      Temporizador.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) =>
      {
        App.Current.Dispatcher.Invoke(new Action(() =>
        {
          // The text is rebuilt from the original message on every tick, so the elapsed-time
          // suffix replaces the previous one instead of piling up.
          SituacaoAtual = mensagemStatus + " " + GerenciadorTempo.TempoDecorridoHhMmSs(horaInicioStatus, DateTime.Now);
          PropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs("Situacao"));
        }));
      });

      Temporizador.Start();
    }

    public static void Fechar()
    {
      Temporizador.Close();
      JanelaStatusProcessamento.Close();
      // Clearing the reference makes the next ExibeStatus create and animate a new window.
      JanelaStatusProcessamento = null;
    }

  }
}
