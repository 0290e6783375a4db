/*
 * Provides a settings panel for recognition options: a zoom-factor picker and three check boxes.
 * On load it fills the picker and copies the stored discern settings into the controls. Each
 * change the user makes is written back through DiscernBLL and mirrored into
 * GlobalData.discernParam, so it takes effect without a reload. The dependency properties let the
 * host set the visibility and checked state of each option.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Model.Combobox;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// ImageDiscernSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class ImageDiscernSwitch : UserControl
    {
        /// <summary>
        /// A single instance handles both the initial read and every later write.
        /// </summary>
        DiscernBLL discernBLL = new DiscernBLL();

        /// <summary>
        /// The visibility properties default to Visible, so every option shows unless the host
        /// hides it.
        /// </summary>
        public static readonly DependencyProperty EnlargeVisualProperty = DependencyProperty.Register("EnlargeVisual", typeof(Visibility), typeof(ImageDiscernSwitch), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty FastPayConfirmVisualProperty = DependencyProperty.Register("FastPayConfirmVisual", typeof(Visibility), typeof(ImageDiscernSwitch), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty IdentifyChineseVisualProperty = DependencyProperty.Register("IdentifyChineseVisual", typeof(Visibility), typeof(ImageDiscernSwitch), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty PreventDisturbVisualProperty = DependencyProperty.Register("PreventDisturbVisual", typeof(Visibility), typeof(ImageDiscernSwitch), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The checked-state properties default to false; the handlers below read the named check
        /// boxes directly, not these values.
        /// </summary>
        public static readonly DependencyProperty PayConfirmIsCheckedProperty = DependencyProperty.Register("PayConfirmIsChecked", typeof(bool), typeof(ImageDiscernSwitch), new PropertyMetadata(false));

        public static readonly DependencyProperty IdentifyChineseIsCheckedProperty = DependencyProperty.Register("IdentifyChineseIsChecked", typeof(bool), typeof(ImageDiscernSwitch), new PropertyMetadata(false));

        public static readonly DependencyProperty PreventDisturbIsCheckedProperty = DependencyProperty.Register("PreventDisturbIsChecked", typeof(bool), typeof(ImageDiscernSwitch), new PropertyMetadata(false));

      

        public Visibility EnlargeVisual
        {
            get { return (Visibility)GetValue(EnlargeVisualProperty); }
            set { SetValue(EnlargeVisualProperty, value); }
        }

        public Visibility FastPayConfirmVisual
        {
            get { return (Visibility)GetValue(FastPayConfirmVisualProperty); }
            set { SetValue(FastPayConfirmVisualProperty, value); }
        }

        public Visibility IdentifyChineseVisual
        {
            get { return (Visibility)GetValue(IdentifyChineseVisualProperty); }
            set { SetValue(IdentifyChineseVisualProperty, value); }
        }

        public Visibility PreventDisturbVisual
        {
            get { return (Visibility)GetValue(PreventDisturbVisualProperty); }
            set { SetValue(PreventDisturbVisualProperty, value); }
        }

        public bool PayConfirmIsChecked
        {
            get { return (bool)GetValue(PayConfirmIsCheckedProperty); }
            set { SetValue(PayConfirmIsCheckedProperty, value); }
        }
        public bool IdentifyChineseIsChecked
        {
            get { return (bool)GetValue(IdentifyChineseIsCheckedProperty); }
            set { SetValue(IdentifyChineseIsCheckedProperty, value); }
        }
        public bool PreventDisturbIsChecked
        {
            get { return (bool)GetValue(PreventDisturbIsCheckedProperty); }
            set { SetValue(PreventDisturbIsCheckedProperty, value); }
        }


        /// <summary>
        /// Offers zoom choices from 1.0 to 2.0 in 0.2 steps. Each value has one decimal so it can
        /// match the stored multiple formatted with "0.0".
        /// </summary>
        private readonly List<ComboboxModel> enlargeData = new List<ComboboxModel>()
        {
            new ComboboxModel(){text="1.0倍", value="1.0" },
            new ComboboxModel(){text="1.2倍", value="1.2"},

            new ComboboxModel(){text="1.4倍", value="1.4"},
            new ComboboxModel(){text="1.6倍", value="1.6"},
            new ComboboxModel(){text="1.8倍", value="1.8"},
            new ComboboxModel(){text="2.0倍", value="2.0"}

        };

        public ImageDiscernSwitch()
        {
            this.InitializeComponent();
    
        }

     

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            enlargeCb.ItemsSource = enlargeData;

           var discernModel = discernBLL.QueryDiscernInfo();
            // A stored multiple of zero or less leaves the picker empty. Otherwise the value is
            // formatted to one decimal, so 1.4 matches "1.4". A value not in the list, such as
            // 1.3, gives null and no selection.
            if (discernModel.amplify_multiple > 0)
            {
                var item = enlargeData.Find(model => model.value == discernModel.amplify_multiple.ToString("0.0"));
                // Setting SelectedItem raises enlargeCb_SelectionChanged, which writes the same
                // multiple back to storage and to GlobalData.
                enlargeCb.SelectedItem = item;
            }

         

            // Setting IsChecked from code does not raise Click, so these lines change only what is
            // shown, not the stored or global values.
            PayConfirm.IsChecked = discernModel.is_money_confirm;

          
            IdentifyChinese.IsChecked = discernModel.is_chinese;

          

            PreventDisturb.IsChecked = discernModel.is_resist_disturb;

        }

        /// <summary>
        /// A cleared selection is ignored. Otherwise the selected value text is stored and parsed
        /// into the global multiple, so "1.6" gives 1.6.
        /// </summary>
        private void enlargeCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (enlargeCb.SelectedItem == null)
            {
                return;
            }
            discernBLL.UpdateDisCernInfo(Model.Enum.DisCernInfo.AmplifyMultiple, enlargeCb.SelectedValue.ToString());

            GlobalData.discernParam.multiple = double.Parse(enlargeCb.SelectedValue.ToString());
        }

        /// <summary>
        /// Each check-box handler works in the same order: read the new state, store it, then
        /// update the matching GlobalData field.
        /// </summary>
        private void PayConfirm_Click(object sender, RoutedEventArgs e)
        {
            var ret = PayConfirm.IsChecked.Value;
           discernBLL.UpdateDisCernInfo(Model.Enum.DisCernInfo.IsMoneyConfirm, ret);
            GlobalData.discernParam.moneyConfirm = ret;
        }

        private void IdentifyChinese_Click(object sender, RoutedEventArgs e)
        {
            var ret = IdentifyChinese.IsChecked.Value;
          
            discernBLL.UpdateDisCernInfo(Model.Enum.DisCernInfo.IsChinese, ret);
            // The Chinese option is mirrored into the chiDisturb field.
            GlobalData.discernParam.chiDisturb = ret;
        }

        private void PreventDisturb_Click(object sender, RoutedEventArgs e)
        {
            var ret = PreventDisturb.IsChecked.Value;
            discernBLL.UpdateDisCernInfo(Model.Enum.DisCernInfo.IsResistDisturb, ret);
            GlobalData.discernParam.preventDisturb = ret;
        }
    }
}
