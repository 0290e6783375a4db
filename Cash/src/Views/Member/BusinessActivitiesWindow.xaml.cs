/*
 * Keeps an activity list box from holding a selection on an entry marked unavailable. The handler
 * reads the choice from the shared business-activities view model, not from the event arguments,
 * so it relies on SelectValue already holding the newly selected item.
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
    /// BusinessActivitiesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessActivitiesWindow : Window
    {
        public BusinessActivitiesWindow()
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
            var vm = ViewModelLocator.Instance.BusinessActivitiesVM;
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
            // An unavailable entry is deselected by resetting the list index to -1, while an
            // available one stays selected.
            if (!model.Available)
            {
                (sender as ListBox).SelectedIndex = -1;
                e.Handled = true;
            }
        }
    }
}
