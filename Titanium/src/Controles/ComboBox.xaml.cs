/*
 * Extends the WPF combo box with keyboard-driven form navigation, type-ahead item matching and a
 * required-selection check. The constructor wires the event handlers and a style, and Loaded then
 * turns every instance into an editable box with case-insensitive search. Keys reach the
 * OnPreviewKeyDown override first. ComboBox_PreviewKeyDown receives only the keys the override
 * left unhandled, and KeyUp then does item matching and the Enter/Tab follow-up. The static
 * Principal.TeclaUpPressionada flag records that focus moved backward, so a ComboBox that gains
 * focus that way keeps its list closed. Several handlers inspect sibling controls in the parent
 * Panel, so behaviour depends on the layout around the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public partial class ComboBox : System.Windows.Controls.ComboBox, IControleValrazo
    {
        /// <summary>
        /// Result of the last verificaValidade or DefineValido call. getValid returns it, and
        /// ModificaBordas uses it to pick the border colour. It stays false until the first check
        /// runs.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// When true, verificaValidade fails while nothing is selected, but only for an enabled,
        /// visible, editable control.
        /// </summary>
        public bool RejeitaNulo { get; set; }
        /// <summary>
        /// When true, focusing the control opens the list, and Enter or Tab on KeyUp reopens it.
        /// When false, focusing closes the list unless the text box is empty.
        /// </summary>
        public bool AbreAoFocar { get; set; }
        public string MensagemErro { get; set; }
        public string NomeCampo { get; set; }
        /// <summary>
        /// When false, losing focus with blank text selects the first item instead of leaving the
        /// field empty.
        /// </summary>
        public bool PermiteSelecaoVazia { get; set; }
        /// <summary>
        /// When true, OnLoaded keeps the declared font size and height instead of forcing 16 and
        /// 30.
        /// </summary>
        public bool TamanhoPersonalizado { get; set; }
        public Brush CorDeFundo { get; set; }
        /// <summary>
        /// Applied as Foreground at load; blue is used when this is null.
        /// </summary>
        public Brush CorDeFrente { get; set; }

        public ComboBox()
        {
            Loaded += OnLoaded;
            LostFocus += ModificaBordas;
            GotFocus += ComboBox_GotFocus;
            // Clears the text when it ends up as a single space after text input.
            TextInput += (b, c) => 
            {
                if (Text == " ") Text = "";
            };
            // Removes the highlight that the inner TextBox keeps on the chosen text once the list
            // closes. Any failure, such as no TextBox being found, is ignored.
            DropDownClosed += (b, c) => {
                try
                {
                    if (!IsEditable) return;
                    var box = (System.Windows.Controls.TextBox)GetDescendantByType(this, typeof(System.Windows.Controls.TextBox));
                    box.SelectionStart = 0;
                    box.SelectionLength = 0;
                }
                catch
                {

                }
            };
            // The same style is assigned to the control and to its item containers, so the
            // selected item in the list is drawn in red.
            var style = new Style();
            var trigger = new Trigger { Property = IsSelectedProperty, Value = true };
            trigger.Setters.Add(new Setter(ForegroundProperty, Brushes.Red));
            style.Triggers.Add(trigger);
            Style = style;
            ItemContainerStyle = Style;
            // A virtualizing panel creates item containers only for rows in view.
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VirtualizingStackPanel)));
            DropDownOpened += ComboBox_DropDownOpened;
            PreviewKeyDown += ComboBox_PreviewKeyDown;
            KeyUp += ComboBox_OnKeyUp;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            Foreground = CorDeFrente ?? Brushes.Blue;
            FontWeight = FontWeights.SemiBold;
            BorderBrush = Brushes.LightSlateGray;
            VerticalContentAlignment = VerticalAlignment = VerticalAlignment.Center;
            HorizontalAlignment = HorizontalAlignment.Left;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            FlowDirection = FlowDirection.LeftToRight;
            if (!TamanhoPersonalizado)
            {
                FontSize = 16;
                Height = 30;
            }
            // Set in Loaded, after declared values are applied, so every instance becomes editable
            // with case-insensitive search whatever its declaration says.
            IsEditable = IsTextSearchEnabled = true;
            IsTextSearchCaseSensitive = false;
        }

        /// <summary>
        /// Runs on every focus gain. It makes editable text bold, decides whether the list opens,
        /// and preselects the first item when nothing is chosen.
        /// </summary>
        private void ComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsEnabled) return;
            if (!IsReadOnly)
            {
                FontWeight = FontWeights.Bold;
            }
            var tb = (System.Windows.Controls.TextBox)Template.FindName("PART_EditableTextBox", this);
            if (tb != null)
            {
                try
                {
                    // The list is closed first and then reopened when AbreAoFocar is set or the
                    // text is empty. Arriving through Up or Left sets TeclaUpPressionada, which
                    // keeps it closed.
                    if (!AbreAoFocar) IsDropDownOpen = false;
                    if (AbreAoFocar || string.IsNullOrEmpty(tb.Text)) IsDropDownOpen =
                        !Principal.TeclaUpPressionada;
                    // A previous sibling Label whose content is "-" marks a field that may stay
                    // unselected. In every other case the first item is preselected.
                    if (!IsReadOnly && SelectedIndex < 0)
                    {
                        var collection = (Parent as Panel).Children;
                        var index = collection.IndexOf(this);
                        if (index > 0)
                        {
                            if (collection[index - 1] is Label)
                            {
                                var previous = collection[index - 1] as Label;
                                if (previous.Content.ToString() == "-")
                                {
                                    return;
                                }
                            }
                        }
                        SelectedIndex = 0;
                    }

                }
                catch (Exception)
                {
                    // Reached, for example, when the parent is not a Panel, because reading
                    // Children on the null cast throws. The first item is then selected anyway.
                    SelectedIndex = 0;
                }

            }
        }

        /// <summary>
        /// Only toggles IsReadOnly. Read-only mode is what blocks typing, the mouse wheel and
        /// opening the list elsewhere in this class.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsReadOnly = !isEditavel;
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            BorderBrush = Brushes.LightSlateGray;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            if (!IsReadOnly)
            {
                // For text-only items (no figura), the box text is reset to the selected item's
                // texto, replacing a partial prefix the user typed.
                if (SelectedItem is ItemCaixaCombinacao && (SelectedItem as ItemCaixaCombinacao).figura == null) Text = (SelectedItem as ItemCaixaCombinacao).texto;
            }
            verificaValidade(null, null);
            BorderBrush = isValid ? Brushes.LightSlateGray : Brushes.Red;

            // With no items nothing can be selected, so blank text is left as it is.
            if (!PermiteSelecaoVazia && string.IsNullOrWhiteSpace(Text) && Items.Count > 0)
            {
                SelectedIndex = 0;
                ToolTip = "Esse campo dever ser preenchido.";
            }
        }

        /// <summary>
        /// After each key is released, handles the Enter/Tab follow-up and then either upper-cases
        /// the text or matches it against ItemCaixaCombinacao items.
        /// </summary>
        private void ComboBox_OnKeyUp(object sender, KeyEventArgs keyEventArgs)
        {
            var tb = (System.Windows.Controls.TextBox)Template.FindName("PART_EditableTextBox", this);
            if (keyEventArgs.Key == Key.Return ||
                keyEventArgs.Key == Key.Tab)
            {
                // The parent may not be a Panel. In that case index is -1, and only the
                // AbreAoFocar reopen below applies.
                var collection = (Parent as Panel)?.Children;
                var index = collection != null ? collection.IndexOf(this) : -1;
                if (index == 0) return;
                // Layout TextBox, Label "-", this control: when the preceding TextBox has text and
                // a value other than "0" is selected, a simulated Tab moves on instead of
                // reopening the list.
                if (index > 1 && collection[index - 1] is Label && Equals((collection[index - 1] as Label).Content, "-") && collection[index - 2] is TextBox && !string.IsNullOrEmpty((collection[index - 2] as TextBox).Text) && SelectedValue != null && Items.Count > 0 && SelectedValue.ToString() != "0")
                {
                    if(tb!=null)tb.CaretIndex = 0;
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                    return;
                    
                }
                if (this != null && AbreAoFocar)
                {
                    try
                    {
                        IsDropDownOpen = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Lists of plain values get their typed text upper-cased. The caret position is
            // captured before the assignment and restored afterwards.
            if (Items.Count > 0 && !(Items[0] is ItemCaixaCombinacao))
            {
                if (tb != null)
                {
                    var selectionStart = tb.CaretIndex;
                    Text = Text.ToUpper();
                    tb.SelectionStart = selectionStart;
                }
            }
            else if (!String.IsNullOrWhiteSpace(Text))
            {
                foreach (ItemCaixaCombinacao item in Items)
                {
                    if (Utilitarios.TrataString.RemoveAcentos(item.texto).ToUpper().StartsWith(Utilitarios.TrataString.RemoveAcentos(Text).ToUpper()))
                    {
                        if (tb == null) return;
                        var selectionStart = tb.CaretIndex;
                        SelectedItem = item;
                        tb.SelectionStart = selectionStart;

                        // ExtentWidth is read by name through reflection, and the inner text box
                        // grows to it when it exceeds Width. If Width was never set it is NaN, and
                        // any comparison with NaN is false, so no resizing happens.
                        var extentWidth = tb.GetType().GetProperties().First(p => p.Name == "ExtentWidth");
                        var valor = extentWidth.GetValue(tb, null).ToString();
                        double largura;
                        double.TryParse(valor, out largura);
                        if (largura > Width)
                            tb.SetValue(WidthProperty, largura);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first visual whose runtime type equals type exactly
        /// (subclasses do not match), or null. ApplyTemplate is called on each FrameworkElement so
        /// its template children exist before they are counted.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null) return null;
            if (element.GetType() == type) return element;
            Visual foundElement = null;
            if (element is FrameworkElement)
                (element as FrameworkElement).ApplyTemplate();
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount((DependencyObject)element); i++)
            {
                if (!(VisualTreeHelper.GetChild((DependencyObject)element, i) is Visual visual)) continue;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement == null) continue;
                break;
            }
            return foundElement;
        }

        /// <summary>
        /// Class-level handler that runs before ComboBox_PreviewKeyDown. Once Handled is set here,
        /// that handler no longer receives the key, and the early returns also skip the base call.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var tb = (System.Windows.Controls.TextBox)Template.FindName("PART_EditableTextBox", this);
            // Down in read-only mode leaves the control the way Tab would.
            if (e.Key == Key.Down && IsReadOnly)
            {
                e.Handled = true;
                UIElement uiElement = e.OriginalSource as UIElement;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                return;
            }
            if (e.Key == Key.Down && !IsDropDownOpen && !IsReadOnly)
            {
                IsDropDownOpen = true;
                e.Handled = true;
                return;
            }
            // Space with the list closed depends on the text. If there is text that is not fully
            // selected, a caret at the start clears it, and anywhere else the space is typed
            // normally. With empty or fully selected text, Space opens the list.
            if (e.Key == Key.Space && !IsDropDownOpen)
            {
                if (tb != null && !String.IsNullOrEmpty(Text) && tb.SelectedText != tb.Text)
                {
                    if (tb.CaretIndex == 0)
                    {
                        e.Handled = true;
                        Text = "";
                    }
                }
                else
                {
                    e.Handled = true;
                    IsDropDownOpen = true;
                    return;
                }
            }

            // Up is always consumed. With the list closed or nothing selected, focus moves to the
            // previous control and the flag keeps that control's list shut. At the first item of
            // an open list, the list closes and the whole text is selected.
            if (e.Key == Key.Up)
            {
                e.Handled = true;
                if (!IsDropDownOpen || SelectedIndex < 0)
                {
                    if (tb == null) return;
                    tb.CaretIndex = 0;
                    this.Focus();
                    UIElement uiElement = e.OriginalSource as UIElement;
                    uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    IsDropDownOpen = false;
                    Principal.TeclaUpPressionada = true;
                    return;
                }
                if (SelectedIndex == 0 && tb != null)
                {
                    IsDropDownOpen = false;
                    tb.CaretIndex = 0;
                    tb.SelectAll();
                }
            }

            // Left with the caret at the start moves focus backwards, like Up with a closed list.
            if (e.Key == Key.Left  && tb != null && tb.CaretIndex == 0)
            {
                e.Handled = true;
                this.Focus();
                UIElement uiElement = e.OriginalSource as UIElement;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                
                Principal.TeclaUpPressionada = true;
                IsDropDownOpen = false;
                return;
            }

            // Enter closes the list. The caret returns to the start unless the items are a List of
            // ItemCaixaCombinacao and none has a texto equal to the trimmed text.
            if (e.Key == Key.Return)
            {
                IsDropDownOpen = false;
                if (!(ItemsSource is List<ItemCaixaCombinacao>) ||
                    (ItemsSource as List<ItemCaixaCombinacao>).Exists(p =>
                        p.texto != null && p.texto.Trim() == Text.Trim()))
                {
                    if (tb == null) return;
                    tb.CaretIndex = 0;
                }
            }
            // Removes leading whitespace. The empty check comes first, so Substring never runs on
            // an empty string.
            if (String.IsNullOrEmpty(Text) || Text.Substring(0, 1).Trim() == "")
            {
                Text = Text.Trim();
            }

            // WPF reports F10 as Key.System with SystemKey F10. The next sibling in the Panel is
            // cast to PesquisaButton and clicked through its automation Invoke pattern. A missing
            // sibling, a wrong type or any other failure is ignored.
            if (e.Key == Key.System && e.SystemKey == Key.F10)
            {
                try
                {
                    e.Handled = true;
                    var index = (Parent as Panel).Children.IndexOf(this);
                    var objProximo = (Parent as Panel).Children[index + 1];

                    if (objProximo.IsVisible)
                        (new ButtonAutomationPeer(objProximo as PesquisaButton)
                        .GetPattern(PatternInterface.Invoke) as IInvokeProvider)
                        .Invoke();
                }
                catch
                {
                }
            }

            base.OnPreviewKeyDown(e);
        }
        /// <summary>
        /// Resets the backward-navigation flag on every key that reaches this handler.
        /// </summary>
        private void ComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Principal.TeclaUpPressionada = false;
            // Read-only boxes consume every key except Tab, Enter and Escape.
            if(IsReadOnly)
                if (e.Key != Key.Tab && e.Key != Key.Return && e.Key != Key.Escape)
                {
                    e.Handled = true;
                    return;
                }
            UIElement uiElement = e.OriginalSource as UIElement;
            if (e.Key == Key.Tab && IsDropDownOpen)
                IsDropDownOpen = false;

            // Enter or Down with the list closed moves focus forward, so Enter behaves like Tab.
            if (e.Key == Key.Return || e.Key == Key.Down)
            {                
                try
                {                    
                    if (!IsDropDownOpen)
                    {
                        e.Handled = true;
                        uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        
                    }
                    if (!IsEditable)
                    {
                        
                        if (SelectedIndex > (Items.Count - 1)) SelectedItem = Items[2];
                        return;
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            else if (e.Key == Key.Up)
            {                
                if (!IsDropDownOpen)
                {
                    uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    e.Handled = true;
                    Principal.TeclaUpPressionada = true;
                    return;
                }
            }

            // System keys other than F10 are explicitly left unhandled.
            if (e.Key == Key.System && e.SystemKey != Key.F10)
            {
                e.Handled = false;
                return;
            }
            // Escape, Tab or F9 closes an open list and consumes the key.
            if ((e.Key == Key.Escape || e.Key == Key.Tab || e.Key == Key.F9) && IsDropDownOpen)
            {
                e.Handled = true;
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Read-only boxes close the list as soon as it opens, including openings the key handlers
        /// do not block, such as a mouse click.
        /// </summary>
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (IsReadOnly) IsDropDownOpen = false;
        }

        /// <summary>
        /// Fails only when nothing is selected, RejeitaNulo is set and the control is enabled,
        /// visible and editable. Every other case goes through DefineValido, which also resets the
        /// border.
        /// </summary>
        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null && RejeitaNulo && IsEnabled && IsVisible && !IsReadOnly)
            {
                isValid = false;
                MensagemErro = "O campo não pode ser nulo.";
            }
            else DefineValido();
        }

        public bool getValid()
        {
            return isValid;
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        /// <summary>
        /// Read-only boxes consume the wheel, so scrolling cannot change the selection.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs mouseWheelEventArgs)
        {
            if (IsReadOnly) mouseWheelEventArgs.Handled = true;
        }
    }

    /// <summary>
    /// List entry for ComboBox. Type-ahead matching and Enter compare against texto, and a non-null
    /// figura stops ModificaBordas from rewriting the box text. The chave properties hold keys of
    /// different types.
    /// </summary>
    public class ItemCaixaCombinacao
    {
        public string chaveCaractere { get; set; }
        public sbyte chaveSbyte { get; set; }
        public short chaveNumerica { get; set; }
        public int chaveInteira { get; set; }
        public decimal chaveDecimal { get; set; }
        public DateTime chaveData { get; set; }
        public string texto { get; set; }
        public System.Windows.Media.ImageSource figura { get; set; }
        public object chaveObjeto { get; set; }

        public ItemCaixaCombinacao()
        {
            
        }

        /// <summary>
        /// A null texto becomes "", so the matching code can call string methods on it.
        /// </summary>
        public ItemCaixaCombinacao(string chaveCaractere, short chaveNumerica, String texto)
        {
            this.chaveCaractere = chaveCaractere;
            this.chaveNumerica = chaveNumerica;
            this.texto = texto ?? "";
        }
    }
}
