/*
 * Code-behind for a shift-change dialog with three ways out. One closes the dialog and goes
 * through the minor and main view models to the account dialog. One asks the main view model to
 * exit the app. Cancel runs the caller's RefreshData callback, then closes. However the window
 * closes, Window_Closing clears the change-shifts view model's changeShifts field.
 */
using Cash.Common;
using Cash.ViewModel;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls.ChangeShifts
{
    /// <summary>
    /// ChangeShiftsCancel.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeShiftsCancel : Window
    {
        public Action RefreshData { get; set; }
        public ChangeShiftsCancel()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
            ViewModelLocator.Instance.MainVM.DialogAccountMethod();
        }
        private bool isRequest = false;
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Blocks repeat clicks, so the exit request runs at most once per dialog instance.
            if (isRequest) return;
            isRequest = true;
            ViewModelLocator.Instance.MainVM.ExitAppMethod();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner != null)
            {
                // Places the dialog 50 units right of centred. For example, Owner.Left 0,
                // Owner.Width 1000 and Width 600 give (1000 - 600 + 100) / 2 = 250, where centred
                // would be 200.
                Left = Owner.Left +(Owner.Width - Width + 100) / 2;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            RefreshData?.Invoke();
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ViewModelLocator.Instance.ChangeShiftsVM.changeShifts = null;
        }
    }
}
