/*
 * A ticket settings page that gives each new instance its own TicketViewModel as data context and
 * accepts typed text only when ValidatorHelper treats it as pure digits.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.ViewModel.Setting;
using Cash.LogManager;

namespace Cash.Views.Setting
{
    public partial class SettingTicket : Page
    {
        public SettingTicket()
        {
            InitializeComponent();
            DataContext = new TicketViewModel();
        }

        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
    }
}
