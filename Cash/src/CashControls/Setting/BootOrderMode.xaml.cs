using System;
using System.Windows;
using System.Windows.Controls;
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// One entry of the power-on order (其他设置): its number, the seconds to wait and the request link; the first entry adds
    /// entries (+), the others remove themselves (-). Edits are saved to BootOrderBLL when a box loses the focus.
    /// </summary>
    public partial class BootOrderMode : UserControl
    {
        private BootOrderModel data;
        private ActionBtnStyle actionBtnStyle;

        public BootOrderMode()
        {
            InitializeComponent();
        }

        public string Id { get; set; }

        public int Number
        {
            get => int.TryParse(numberText.Text, out int n) ? n : 0;
            set => numberText.Text = value.ToString();
        }

        public BootOrderModel Data
        {
            get => data;
            set
            {
                data = value;
                if (data == null) return;
                Id = data.id;
                Number = data.number;
                timeBox.Text = data.time.ToString();
                pathBox.Text = data.path;
            }
        }

        public ActionBtnStyle ActionBtnStyle
        {
            get => actionBtnStyle;
            set
            {
                actionBtnStyle = value;
                add.Visibility = value == ActionBtnStyle.Add ? Visibility.Visible : Visibility.Collapsed;
                reduce.Visibility = value == ActionBtnStyle.Add ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Action AddBootOrder { get; set; }

        public Action<BootOrderMode> ReduceBootOrder { get; set; }

        private void Add_Click(object sender, RoutedEventArgs e) => AddBootOrder?.Invoke();

        private void Reduce_Click(object sender, RoutedEventArgs e) => ReduceBootOrder?.Invoke(this);

        private void Save(object sender, RoutedEventArgs e)
        {
            data = data ?? new BootOrderModel { id = Id };
            data.number = Number;
            data.time = int.TryParse(timeBox.Text, out int seconds) ? seconds : 0;
            data.path = pathBox.Text;
            new BootOrderBLL().Insert(data);
        }
    }
}
