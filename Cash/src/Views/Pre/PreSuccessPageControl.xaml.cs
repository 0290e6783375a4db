/*
 * Code-behind for the success page, which only loads the XAML and adds no behaviour of its own.
 */
using Cash.Common.Global;
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreSuccessPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreSuccessPageControl : Page
    {
        public PreSuccessPageControl()
        {
            InitializeComponent();
        }
    }
}
