/*
 * A window that lays out one page of shift detail rows for printing. The constructor first sizes
 * itself from the small-ticket print width. It then centers and appends any supplied ShiftsMx
 * rows, followed by any PreShiftsMx rows, to the Detail panel. Finally it writes the page number
 * and a dash-framed title.
 */
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.ChangeShifts
{
    /// <summary>
    /// ShiftsMxContainer.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftsMxContainer : Window
    {
        public ShiftsMxContainer(int Page, string title, List<ShiftsMx> _shiftsmx = null, List<PreShiftsMx> _preshiftsmx = null)
        {
            InitializeComponent();
            AdaptivePrinter();
            // Either list may be null and is then skipped; rows keep their list order.
            if (_shiftsmx != null)
            {
                foreach (ShiftsMx Mx in _shiftsmx)
                {
                    Mx.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    this.Detail.Children.Add(Mx);
                }
            }
            if (_preshiftsmx != null)
            {
                foreach (PreShiftsMx Mx in _preshiftsmx)
                {
                    Mx.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    this.Detail.Children.Add(Mx);
                }
            }
            this.page.Text = "第 " + Page.ToString() + " 页";
            this.print_title.Text = "— — — —" + title + "— — — —";
        }
        /// <summary>
        /// 适配打印机，按小票打印宽度设置窗体宽度
        /// </summary>
        private void AdaptivePrinter()
        {
            var ticketConfig = new TicketConfigBLL().Query(PreStyle.InvoiceSmallTicket);
            // A 58 mm ticket width gives a window 190 wide; any other configured width falls back
            // to 280.
            if (ticketConfig.ticket_print_width == (int)PrintPanelWidth.mm58)
            {
                this.Width = 190;
            }
            else
            {
                this.Width = 280;
            }
        }
    }
}
