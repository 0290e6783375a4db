using System.Windows.Controls;

namespace Cash.CashControls
{
    /// <summary>The box for an IPv4 address (proxy server, network printer); AddressText is the dotted address typed.</summary>
    public class IPTextBox : TextBox
    {
        public string AddressText
        {
            get => Text;
            set => Text = value;
        }
    }
}
