using System.Windows;

namespace Cash.Views.Setting.Print
{
    /// <summary>The member receipt template, printed as text commands or as an image of this window (PrintProvider fills its fields).</summary>
    public partial class MemberPrintTemplate : Window
    {
        public MemberPrintTemplate()
        {
            InitializeComponent();
        }
    }
}
