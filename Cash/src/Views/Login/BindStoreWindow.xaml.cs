/*
 * Store-binding window whose only logic forwards the combo box's scroll-changed events to the
 * BindStore view model's ScrollChangedMethod.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using HandyControl.Controls;
using System.Windows.Controls;

namespace Cash.Views.Login
{
    public partial class BindStoreWindow : System.Windows.Window
    {
        public BindStoreWindow()
        {
            InitializeComponent();
        }

        private void combobox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ViewModelLocator.Instance.BindStore.ScrollChangedMethod(e);
        }
    }
}
