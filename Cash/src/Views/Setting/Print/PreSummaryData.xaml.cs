using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>One pay channel's pre-authorisation block of a printed summary: frozen, completed, cancelled, completion cancelled.</summary>
    public partial class PreSummaryData : UserControl
    {
        public PreSummaryData()
        {
            InitializeComponent();
        }

        public string Title
        {
            get => title.Text;
            set => title.Text = value;
        }
    }
}
