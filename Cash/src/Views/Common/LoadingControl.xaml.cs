/*
 * Code-behind for a Border-based loading indicator whose only logic is loading its markup.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Cash.Views.Common
{
    /// <summary>
    /// LoadingControl.xaml 的交互逻辑
    /// </summary>
    public partial class LoadingControl : Border
    {
        public LoadingControl()
        {
            InitializeComponent();
        }
    }
}
