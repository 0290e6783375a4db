/*
 * Stops the coupon list box from keeping a selection on a coupon that the view model marks as not
 * available. The choice is read from the shared user-coupon view model's SelectValue, so that
 * value must be updated before this handler runs.
 */
using Cash.Core;
using Cash.Models;
using Cash.ViewModel;
using Cash.ViewModel.Member;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Member
{
    /// <summary>
    /// UserCouponWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserCouponWindow : Window
    {
        public UserCouponWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 不可选择，取消选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = ViewModelLocator.Instance.UserCouponVM;
            if (vm == null)
            {
                return;
            }
            if (vm.SelectValue == null)
            {
                return;
            }
            var model = vm.SelectValue;
            if (model == null)
            {
                return;
            }
            // An unavailable coupon is cleared by setting the list index to -1.
            if (!model.Available)
            {
                (sender as ListBox).SelectedIndex = -1;
                e.Handled = true;
            }
        }
    }
}
