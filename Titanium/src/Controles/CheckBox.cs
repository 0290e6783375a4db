/*
 * A two-state WPF CheckBox that implements IControleValrazo, adds focus highlighting and
 * Enter/arrow-key focus navigation, and rebinds IsChecked once loaded so that null values can be
 * forced back to false. On Loaded it copies the existing IsChecked binding through
 * CopiaComNotificacao with notifications turned on, then uses TargetUpdated to catch later null
 * values. Validation state is a plain field set from outside and read through getValid;
 * defineEditavel switches both hit testing and IsEnabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
  public class CheckBox : System.Windows.Controls.CheckBox, IControleValrazo
  {
    /// <summary>
    /// Only set through IsValid; nothing in this class computes it.
    /// </summary>
    private bool isValid;
    private string mensagemErro;

    public bool IsValid
    {
      get { return isValid; }
      set
      {
        isValid = value;
      }
    }

    public string InvalidMessage
    {
      get { return "O valor digitado não é válido."; }
    }

    public string MensagemErro
    {
      get { return mensagemErro; }
      set { mensagemErro = value; }
    }

    public CheckBox()
    {
      FlowDirection = FlowDirection.LeftToRight;
      PreviewKeyDown += this.efetuaTabulacao;
      GotFocus += CheckBox_GotFocus;
      LostFocus += CheckBox_LostFocus;
      VerticalAlignment = VerticalAlignment.Center;
      VerticalContentAlignment = VerticalAlignment.Center;
      Height = 30;
      BorderBrush = Brushes.Black;
      IsChecked = false;
      // Keeps tooltips visible after defineEditavel(false) disables the box.
      SetValue(ToolTipService.ShowOnDisabledProperty, true);
      FocusVisualStyle = null;
      IsThreeState = false;
      // Runs at Loaded because the binding from markup is in place by then.
      Loaded += (s, r) =>
      {
        // A null IsChecked, possible through a binding, is turned into false so the box stays
        // two-state.
        if (IsChecked == null)
          SetValue(IsCheckedProperty, false);

        BindingExpression bindingExpression = GetBindingExpression(IsCheckedProperty);
        if (bindingExpression == null)
          return;
        // The original binding does not raise TargetUpdated, so it is copied with notifications on
        // and swapped in at SetBinding below.
        var b = CopiaComNotificacao(bindingExpression.ParentBinding);
        this.TargetUpdated += (Sender, EventArgs) =>
        {
          if (IsChecked == null)
            SetValue(IsCheckedProperty, false);
        };

        SetBinding(IsCheckedProperty, b);
        // Only reached when a binding exists; a box with no label shrinks to 25 wide.
        if (Content == null)
          Width = 25;
      };
    }

    /// <summary>
    /// A copy of an IsChecked binding (source, path, converter, mode, trigger, fallback and
    /// validation settings) that raises SourceUpdated and TargetUpdated; RadioButton uses it too.
    /// </summary>
    internal static Binding CopiaComNotificacao(Binding original)
    {
      var b = new Binding()
      {
        NotifyOnSourceUpdated = true,
        NotifyOnTargetUpdated = true,
        Path = original.Path,
        Converter = original.Converter,
        ConverterParameter = original.ConverterParameter,
        ConverterCulture = original.ConverterCulture,
        Mode = original.Mode,
        UpdateSourceTrigger = original.UpdateSourceTrigger,
        FallbackValue = original.FallbackValue,
        TargetNullValue = original.TargetNullValue,
        ValidatesOnDataErrors = original.ValidatesOnDataErrors,
        ValidatesOnExceptions = original.ValidatesOnExceptions,
        NotifyOnValidationError = original.NotifyOnValidationError
      };
      // A Binding accepts only one of ElementName, RelativeSource or Source, so the first non-null
      // one in that order is copied; with none set, the copy falls back to the DataContext just
      // like the original.
      if (original.ElementName != null)
        b.ElementName = original.ElementName;
      else if (original.RelativeSource != null)
        b.RelativeSource = original.RelativeSource;
      else if (original.Source != null)
        b.Source = original.Source;
      return b;
    }

    private void CheckBox_LostFocus(object sender, RoutedEventArgs e)
    {
      BorderThickness = new Thickness(1);
      BorderBrush = Brushes.Black;
      // A disabled, unchecked box keeps whatever background it had.
      if (IsEnabled || IsChecked.GetValueOrDefault())
        Background = Brushes.White;
    }

    public void CheckBox_GotFocus(object sender, RoutedEventArgs e)
    {
      BorderThickness = new Thickness(3);
      BorderBrush = Brushes.Green;
      if (IsEnabled || IsChecked.GetValueOrDefault())
        Background = new BrushConverter().ConvertFromString("#856BEF6B") as SolidColorBrush;
    }

    public void defineEditavel(Boolean isEditavel)
    {
      // False blocks the mouse and disables the control; the background shows transparent when not
      // editable and white otherwise.
      this.IsHitTestVisible = isEditavel;
      this.IsEnabled = isEditavel;
      if (!IsHitTestVisible)
        this.Background = Brushes.Transparent;
      else
        this.Background = Brushes.White;

      this.Background = !IsHitTestVisible ? Brushes.Transparent : Brushes.White;
    }

    public bool getValid()
    {
      return this.isValid;
    }

    public void ModificaBordas(Object sender, RoutedEventArgs e)
    {

    }

    public String getMensagemErro()
    {
      return this.MensagemErro;
    }

    void efetuaTabulacao(object sender, KeyEventArgs e)
    {

      // Focus moves from OriginalSource, the element that actually received the key.
      UIElement elementFocus = e.OriginalSource as UIElement;
      if (e.Key == Key.Return)
      {
        e.Handled = true;
        elementFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
      }
      else if (e.Key == Key.Up || e.Key == Key.Left)
      {
        e.Handled = true;
        elementFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
        // Up/Left also raise the static flag Principal.TeclaUpPressionada.
        Principal.TeclaUpPressionada = true;
      }
      else if (e.Key == Key.Down || e.Key == Key.Right)
      {
        e.Handled = true;
        elementFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
      }

      // When not editable, every key but Tab is swallowed, so Space cannot toggle the box while
      // Tab can still leave it.
      if (e.Key != Key.Tab)
      {
        if (!IsHitTestVisible)
        {
          e.Handled = true;
        }
      }
    }
  }
}
