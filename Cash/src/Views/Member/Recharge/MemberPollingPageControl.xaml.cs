/*
 * Code-behind for the member polling page that only loads the XAML, leaving its behaviour to the
 * markup and bindings.
 */
using Cash.Common.Global;
using Cash.Core;
using Cash.ViewModel;
using HandyControl.Data;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberPollingPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPollingPageControl : Page
    {
        public MemberPollingPageControl()
        {
            InitializeComponent();
        }
    }
}
