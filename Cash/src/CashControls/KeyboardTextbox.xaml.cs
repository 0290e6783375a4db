/*
 * A numeric text-entry control whose size, watermark, text, font size, background and border
 * thickness are exposed as dependency properties for binding. Its handlers keep typed text only
 * when ValidatorHelper.IsPureNumber accepts it, let a routed command run only while IsPaste is
 * true, move keyboard focus into the inner text box when it becomes visible, and keep the caret
 * after the last character so each keystroke appends.
 */
using Cash.Helper;
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cash.CashControls
{
    /// <summary>
    /// KeyboardTextbox.xaml 的交互逻辑
    /// </summary>
    public partial class KeyboardTextbox : UserControl
    {
        public KeyboardTextbox()
        {
            InitializeComponent();
        }

        public double ControlWidth
        {
            get { return (double)GetValue(ControlWidthProperty); }
            set { SetValue(ControlWidthProperty, value); }
        }
        /// <summary>
        /// Defaults to 300 device-independent units; ControlHeightProperty below defaults to 40.
        /// </summary>
        public static readonly DependencyProperty ControlWidthProperty =
            DependencyProperty.Register("ControlWidth", typeof(double), typeof(KeyboardTextbox), new PropertyMetadata(300d));

        public double ControlHeight
        {
            get { return (double)GetValue(ControlHeightProperty); }
            set { SetValue(ControlHeightProperty, value); }
        }
        public static readonly DependencyProperty ControlHeightProperty =
            DependencyProperty.Register("ControlHeight", typeof(double), typeof(KeyboardTextbox), new PropertyMetadata(40d));

        public string WatermarkStr
        {
            get { return (string)GetValue(WatermarkStrProperty); }
            set { SetValue(WatermarkStrProperty, value); }
        }
        /// <summary>
        /// Defaults to an empty string, while CurrentText below has no default supplied and so
        /// starts as null.
        /// </summary>
        public static readonly DependencyProperty WatermarkStrProperty =
            DependencyProperty.Register("WatermarkStr", typeof(string), typeof(KeyboardTextbox), new PropertyMetadata(""));

        public string CurrentText
        {
            get { return (string)GetValue(CurrentTextProperty); }
            set { SetValue(CurrentTextProperty, value); }
        }
        public static readonly DependencyProperty CurrentTextProperty =
            DependencyProperty.Register("CurrentText", typeof(string), typeof(KeyboardTextbox), new PropertyMetadata());

        public int CurrentFontSize
        {
            get { return (int)GetValue(CurrentFontSizeProperty); }
            set { SetValue(CurrentFontSizeProperty, value); }
        }
        /// <summary>
        /// Typed as int rather than double, with a default of 12.
        /// </summary>
        public static readonly DependencyProperty CurrentFontSizeProperty =
            DependencyProperty.Register("CurrentFontSize", typeof(int), typeof(KeyboardTextbox), new PropertyMetadata(12));

        public Brush ControlBackground
        {
            get { return (Brush)GetValue(ControlBackgroundProperty); }
            set { SetValue(ControlBackgroundProperty, value); }
        }
        public static readonly DependencyProperty ControlBackgroundProperty =
            DependencyProperty.Register("ControlBackground", typeof(Brush), typeof(KeyboardTextbox), new PropertyMetadata());

        public Thickness ControlBorderThickness
        {
            get { return (Thickness)GetValue(ControlBorderThicknessProperty); }
            set { SetValue(ControlBorderThicknessProperty, value); }
        }
        /// <summary>
        /// With no default supplied, the border starts as a zero Thickness on every side, and
        /// ControlBackground above starts as null.
        /// </summary>
        public static readonly DependencyProperty ControlBorderThicknessProperty =
            DependencyProperty.Register("ControlBorderThickness", typeof(Thickness), typeof(KeyboardTextbox), new PropertyMetadata());

        public bool IsShow
        {
            get { return (bool)GetValue(IsShowProperty); }
            set { SetValue(IsShowProperty, value); }
        }
        public static readonly DependencyProperty IsShowProperty =
            DependencyProperty.Register("IsShow", typeof(bool), typeof(KeyboardTextbox), new PropertyMetadata(false));

        public bool IsPaste
        {
            get { return (bool)GetValue(IsPasteProperty); }
            set { SetValue(IsPasteProperty, value); }
        }
        /// <summary>
        /// False by default, which makes CommandBinding_CanExecute block the command until a caller
        /// sets it to true.
        /// </summary>
        public static readonly DependencyProperty IsPasteProperty =
            DependencyProperty.Register("IsPaste", typeof(bool), typeof(KeyboardTextbox), new PropertyMetadata(false));

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled stops the characters from reaching the text box, so typed
            // text is kept only when IsPureNumber accepts e.Text.
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Handling the query while CanExecute stays at its default false reports the command
            // as unavailable and stops the query routing further; when IsPaste is true the event
            // is left unhandled, so other handlers decide.
            if(!IsPaste)
            {
                e.Handled = true;
            }
        }

        private void TextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var text = sender as System.Windows.Controls.TextBox;
            // Only a change to Visible moves focus; becoming hidden leaves focus where it is.
            if (text.Visibility == Visibility.Visible)
            {
                //获取焦点
                text.Focus();
                //获取键盘输入焦点
                Keyboard.Focus(text);
            }
        }

        /// <summary>
        /// 设置光标始终在最末端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var text = sender as System.Windows.Controls.TextBox;
            // Runs after every text change, programmatic ones included; for "123" the caret goes
            // to index 3, so even a character typed mid-text sends the caret back to the end.
            text.SelectionStart = text.Text.Length;
        }
    }
}
