using Cash.Common.Global;
using Cash.Core;
using Cash.Core.Request.Member.Recharge;
using Cash.ViewModel;
using Cash.ViewModel.Member.Recharge;
using HandyControl.Data;
using HandyControl.Tools.Command;
using System.Windows;
using System.Windows.Controls;
using static Cash.Win.DialogHelper;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberPollingPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPollingPageControl : Page
    {
        /// <summary>
        /// Code-behind only loads the XAML; polling logic is not in this file.
        /// </summary>
        public MemberPollingPageControl()
        {
            InitializeComponent();
        }
    }
}
