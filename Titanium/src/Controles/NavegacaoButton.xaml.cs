/*
 * A navigation Button with icon, title and shortcut parts taken from its XAML, whose background
 * comes either from Fundo, through GerenciadorCores, or from a fixed blue gradient in the titled
 * constructor. OrientacaoHorizontal lays the parts out in a row or a column and sets the width to
 * match. The parameterless constructor hooks Up/Down so they move focus to the previous or next
 * element. The focus handlers save the current background, show green while focused and restore
 * the saved brush afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
  /// <summary>
  /// Interaction logic for NavegacaoButton.xaml
  /// </summary>
  public partial class NavegacaoButton : System.Windows.Controls.Button
  {
    private TitaniumCorFundo _fundo;
    private bool orientacaoHorizontal = false;

    public ImageSource Icone
    {
      set { this.imagem.Source = value; }
      get
      {
        return this.imagem.Source;
      }
    }

    public string Atalho
    {
      set
      {
        this.atalhoLabel.Content = value;
      }
      get
      {
        return this.atalhoLabel.Content.ToString();
      }
    }
    public string Titulo
    {
      set { this.tituloLabel.Text = value; }
      get
      {
        return this.tituloLabel.Text;
      }

    }

    public TitaniumCorFundo Fundo
    {
      set
      {
        LinearGradientBrush gradientBrush = new LinearGradientBrush();
        // GerenciadorCores fills a new gradient for the chosen value; _fundo keeps that value for
        // the getter.
        this.Background = GerenciadorCores.AplicaCorButton(gradientBrush, value);

        _fundo = value;
      }
      get
      {
        return _fundo;
      }
    }

    public bool OrientacaoHorizontal
    {
      get { return orientacaoHorizontal; }
      set
      {
        orientacaoHorizontal = value;
        if (value)
        {
          painelItensBotao.Orientation = Orientation.Horizontal;
          // Horizontal layout is 120 wide and vertical layout is 60.
          this.Width = 120;
        }
        else
        {
          painelItensBotao.Orientation = Orientation.Vertical;
          this.Width = 60;
        }
      }
    }

    public NavegacaoButton()
    {
      InitializeComponent();
      // Only this constructor attaches the key handler; buttons built with (titulo, atalho) keep
      // default arrow-key behavior.
      this.PreviewKeyDown += ((sender, e) => NavegacaoButton_PreviewKeyDown(sender, e));
    }

    public NavegacaoButton(string titulo, string atalho)
    {
      InitializeComponent();
      this.Atalho = atalho;
      this.tituloLabel.FontWeight = FontWeights.Bold;
      this.atalhoLabel.FontWeight = FontWeights.ExtraBold;

      // Zero height hides the icon, so this form of the button shows only text.
      imagem.Height = 0;

      this.Height = 83;
      this.Titulo = titulo;
      this.tituloLabel.Height = 50;
      // The chained assignment gives the title, the shortcut label and the button the same width
      // of 84.
      this.tituloLabel.Width = atalhoLabel.Width = this.Width = 84;
      atalhoLabel.HorizontalAlignment = atalhoLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
      atalhoLabel.VerticalAlignment = atalhoLabel.VerticalContentAlignment = VerticalAlignment.Bottom;

      LinearGradientBrush gradientBrush = new LinearGradientBrush();
      // Start (0, 0.5) and end (1, 0.5) make the two stops blend left to right.
      gradientBrush.StartPoint = new Point(0, 0.5);
      gradientBrush.EndPoint = new Point(1, 0.5);
      gradientBrush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FF024176"), 0.0));
      gradientBrush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#FF0D5CA7"), 1.0));
      this.Background = gradientBrush;
      atalhoLabel.Foreground = Brushes.Yellow;
      tituloLabel.Foreground = Brushes.White;
    }

    private void NavegacaoButton_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Evento KeyDown do botão.
      if (e.Key == Key.Down)
      {
        e.Handled = true;
        UIElement elementFocus = e.OriginalSource as UIElement;
        elementFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
      }
      else if (e.Key == Key.Up)
      {
        e.Handled = true;
        this.Focus();
        UIElement elementFocus = e.OriginalSource as UIElement;
        elementFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
      }

      base.OnPreviewKeyDown(e);
    }

    /// <summary>
    /// Holds the background from before focus; every GotFocus overwrites it, and LostFocus puts it
    /// back.
    /// </summary>
    Brush cordefundo;

    private void Button_GotFocus(object sender, RoutedEventArgs e)
    {
      cordefundo = this.Background;
      this.Background = Brushes.Green;
    }

    private void Button_LostFocus(object sender, RoutedEventArgs e)
    {
      this.Background = cordefundo;
    }
  }
}
