using System.Windows;

namespace Cash.Views.About
{
    /// <summary>The "new version found" dialog: update now or cancel (UpdateVersionViewModel).</summary>
    public partial class FindNewVersion : Window
    {
        public FindNewVersion()
        {
            InitializeComponent();
        }
    }
}
