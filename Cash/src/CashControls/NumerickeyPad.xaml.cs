/*
 * An on-screen number pad that builds the string in InputNumber one key press at a time. Clicks
 * reach Button_Click, which identifies the key from e.OriginalSource. It removes the last
 * character for the back key and otherwise appends the key's content. It then checks the result
 * with ValidatorHelper and restores the value saved in oldNumber when the check fails. IsShowDot
 * changes the layout through its callback, adding or removing the decimal-point key and resizing
 * the zero key to fill the gap.
 */
using Cash.Helper;
using Cash.LogManager;
using HandyControl.Controls;
using HandyControl.Tools.Extension;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls
{
    /// <summary>
    /// NumerickeyPad.xaml 的交互逻辑
    /// </summary>
    public partial class NumerickeyPad : UserControl
    {
        /// <summary>
        /// Holds InputNumber as it was before the current click, so a rejected key press can be
        /// undone.
        /// </summary>
        private string oldNumber;
        public NumerickeyPad()
        {
            InitializeComponent();
        }

        public double KeyWidth
        {
            get { return (double)GetValue(KeyWidthProperty); }
            set { SetValue(KeyWidthProperty, value); }
        }
        public static readonly DependencyProperty KeyWidthProperty =
            DependencyProperty.Register("KeyWidth", typeof(double), typeof(NumerickeyPad), new PropertyMetadata(345d));


        public double BtnInterval
        {
            get { return (double)GetValue(BtnIntervalProperty); }
            set { SetValue(BtnIntervalProperty, value); }
        }
        /// <summary>
        /// BtnWidth and BtnInterval also decide the zero key's width in ChangeStype.
        /// </summary>
        public static readonly DependencyProperty BtnIntervalProperty =
            DependencyProperty.Register("BtnInterval", typeof(double), typeof(NumerickeyPad), new PropertyMetadata(10d));


        public double BtnWidth
        {
            get { return (double)GetValue(BtnWidthProperty); }
            set { SetValue(BtnWidthProperty, value); }
        }
        public static readonly DependencyProperty BtnWidthProperty = 
            DependencyProperty.Register("BtnWidth", typeof(double), typeof(NumerickeyPad), new PropertyMetadata(107.18));


        public double BtnHeight
        {
            get { return (double)GetValue(BtnHeightProperty); }
            set { SetValue(BtnHeightProperty, value); }
        }
        public static readonly DependencyProperty BtnHeightProperty =
            DependencyProperty.Register("BtnHeight", typeof(double), typeof(NumerickeyPad), new PropertyMetadata(51.34));

        public string InputNumber
        {
            get { return (string)GetValue(InputNumberProperty); }
            set { SetValue(InputNumberProperty, value); }
        }
        public static readonly DependencyProperty InputNumberProperty =
            DependencyProperty.Register("InputNumber", typeof(string), typeof(NumerickeyPad), new PropertyMetadata());

        public bool IsShowDot
        {
            get { return (bool)GetValue(IsShowDotProperty); }
            set { SetValue(IsShowDotProperty, value); }
        }
        /// <summary>
        /// Defaults to true; WPF does not run ChangeStype for the default value, so the callback
        /// only acts when the property is set to a different value.
        /// </summary>
        public static readonly DependencyProperty IsShowDotProperty =
            DependencyProperty.Register("IsShowDot", typeof(bool), typeof(NumerickeyPad), new PropertyMetadata(true, new PropertyChangedCallback(ChangeStype)));
        private static void ChangeStype(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if((bool)e.NewValue)
            {
                // Showing the dot gives the zero key a single button width again and reinserts
                // Btn_Point right after Btn_Zero in Main, returning it to its place beside zero.
                var self = d as NumerickeyPad;
                self.Btn_Zero.Width = self.BtnWidth;
                if (self.Btn_Point != null && !self.Main.Children.Contains(self.Btn_Point))
                {
                    self.Main.Children.Insert(self.Main.Children.IndexOf(self.Btn_Zero) + 1, self.Btn_Point);
                }
                self.Btn_Point.Visibility = Visibility.Visible;
            }
            else
            {
                var self = d as NumerickeyPad;
                self.Btn_Point.Visibility = Visibility.Collapsed;
                // Hiding the dot widens the zero key to cover two buttons and the gap between
                // them; with the defaults that is 107.18 * 2 + 10 = 224.36.
                self.Btn_Zero.Width = self.BtnWidth * 2 + self.BtnInterval;
                if (self.Btn_Point != null && self.Main.Children.Contains(self.Btn_Point))
                {
                    // Btn_Point is taken out of Main's children rather than only collapsed, and
                    // the true branch above puts it back when the dot is shown again.
                    self.Main.Children.Remove(self.Btn_Point);
                }
            }
        }

        public bool hasValidator
        {
            get { return (bool)GetValue(hasValidatorProperty); }
            set { SetValue(hasValidatorProperty, value); }
        }
        /// <summary>
        /// No default is given, so it starts false and Button_Click applies the IsPureNumber check
        /// rather than ValidateDecimal.
        /// </summary>
        public static readonly DependencyProperty hasValidatorProperty =
            DependencyProperty.Register("hasValidator", typeof(bool), typeof(NumerickeyPad), new PropertyMetadata());

        /// <summary>
        /// 输入项目的下标
        /// </summary>
        public int InputIndex
        {
            get { return (int)GetValue(InputIndexProperty); }
            set { SetValue(InputIndexProperty, value); }
        }
        
        /// <summary>
        /// No default is supplied, so the index starts at 0.
        /// </summary>
        public static readonly DependencyProperty InputIndexProperty =
            DependencyProperty.Register("InputIndex", typeof(int), typeof(NumerickeyPad), new PropertyMetadata());
        

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Saved before any change so that either validation branch can restore it.
                oldNumber = InputNumber;
                // e.OriginalSource gives the button actually clicked, so one handler can serve
                // several keys.
                var btn = e.OriginalSource as System.Windows.Controls.Button;
                // Removal only applies when there is text; with InputNumber null or empty, the
                // back key falls through to the append branch below.
                if (btn.Name == "Btn_Back" && !string.IsNullOrEmpty(InputNumber))
                {
                    InputNumber = InputNumber.Substring(0, InputNumber.Length - 1);
                }
                else
                {
                    // A null InputNumber concatenates as empty, so pressing 5 on an empty pad
                    // gives "5"; "12" followed by 3 gives "123".
                    InputNumber = InputNumber + btn.Content;
                    // hasValidator chooses the rule: ValidateDecimal when true, IsPureNumber
                    // otherwise; if the new string fails, the earlier value is put back, so "12"
                    // stays "12" after a rejected key.
                    if (hasValidator)
                    {
                        if (!ValidatorHelper.ValidateDecimal(InputNumber))
                        {
                            //还原为以前的值
                            InputNumber = oldNumber;
                        }
                    }
                    else
                    {
                        //必须验证整数
                        if (!ValidatorHelper.IsPureNumber(InputNumber))
                        {
                            //还原为以前的值
                            InputNumber = oldNumber;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failing click leaves InputNumber at
                // whatever value it had reached when the exception occurred.
                Log4NetManager.ErrorLog("数字键盘异常报错", ex);
            }
        }
    }
}
