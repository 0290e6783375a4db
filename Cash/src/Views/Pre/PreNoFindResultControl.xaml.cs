/*
 * A dialog window that shows a title given to its constructor and closes when its button is
 * clicked. The title waits in a field until the window has loaded; only then is it copied into the
 * bindable property, and the window is placed horizontally against its owner.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreNoFindResultControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreNoFindResultControl : Window
    {
        private string _title;

        public string PreTtile
        {
            get { return (string)GetValue(PreTtileProperty); }
            set { SetValue(PreTtileProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PreTtile.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty PreTtileProperty =
            DependencyProperty.Register("PreTtile", typeof(string), typeof(PreNoFindResultControl), new PropertyMetadata(""));


        public PreNoFindResultControl(string title)
        {
            InitializeComponent();
            _title = title;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void FindResultWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Positioning reads the owner's Left and Width, so a window shown without an owner
            // closes at once instead.
            if (this.Owner == null)
            {
                this.Close();
                return;
            }

            PreTtile = _title;
            // Example: owner Left 100 and Width 800, with this window 400 wide, gives 100 + (800 -
            // 400 + 100) / 2 = 350.
            Left = this.Owner.Left + (this.Owner.Width - this.Width + 100) / 2;
        }
    }
}
