/*
 * Fills a WPF window laid out as a printed order slip from a ScanOrderPrintInfo, either a checkout
 * bill (bill_type 0) or a kitchen ticket (any other bill_type). The window is created first, then
 * SetData is called once to write the header fields and the totals, and to append one grid row per
 * ordered item. Checkout bills show money totals, per-line prices and a closing fee row. Kitchen
 * tickets hide those and show an item count and preparation notes instead.
 */
using Cash.Helper;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// ScanOrderPrintTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class ScanOrderPrintTemplate : Window
    {
        public ScanOrderPrintTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// currentNum is the copy being printed and print_times the total number of copies, shown
        /// as "currentNum / total". Calling this twice on the same window would append a second set
        /// of rows, because rows are added rather than replaced.
        /// </summary>
        public void SetData(ScanOrderPrintInfo info,int currentNum)
        {
            // With no goods the method returns before touching any field, so the window keeps only
            // its XAML defaults.
            if (info.orderGoodsList.Count <= 0) return;
            this.currNum.Text = currentNum.ToString();
            this.totalNum.Text = info.print_times.ToString();
            if(info.bill_type == 1 && info.add_order)
            {
                this.add_order.Visibility = Visibility.Visible;
            }
            this.shop_name.Text = info.shop_name;
                // Only bill_type 0 counts as a checkout bill; the add_order marker above is shown
                // only for bill_type 1.
                this.order_type.Text = info.bill_type == 0 ? "结账单" : "后厨单";
            if (!string.IsNullOrEmpty(info.take_no))
            {
                title.Text = "取餐号:"+info.take_no;
            }
            else
            {
                title.Text = "桌号:" + info.desk_name;    
            }
  
            people_count.Text = info.people_count.ToString();
            trace_no.Text = info.trace_no.ToString();
            bill_time.Text = info.bill_time;
            attach.Text = info.attach; 
            if(info.bill_type == 0)
            {
                tb_count.Visibility = Visibility.Collapsed;
                // Amounts are stored in hundredths and shown with two decimals, e.g. total_fee
                // 1234 becomes "12.34".
                total_fee.Text = ((decimal)info.total_fee / 100).ToString("0.00");
                discount.Text = ((decimal)info.discount / 100).ToString("0.00");
                balance.Text = ((decimal)info.balance / 100).ToString("0.00");
            }
            else
            {
                tb_tatal_fee.Visibility = Visibility.Collapsed;
                tb_discount.Visibility = Visibility.Collapsed;
                tb_balance.Visibility = Visibility.Collapsed;
                tb_count.Visibility = Visibility.Visible;
                // The item count is the sum of every line's num, e.g. lines of 2 and 3 show "5".
                count.Text = info.orderGoodsList.Sum((a) => { return a.num; }).ToString();
            }
           
            print_time.Text = Command.GetDate();
            if(info.bill_type == 1)
            {
                // On kitchen tickets column 2 is left empty and its header hidden, while column
                // 3's header is relabelled so units appear there.
                title3.Visibility = Visibility.Collapsed;
                title4.Text = "单位";
            }
            //设置内容部分
            for (int i = 0; i < info.orderGoodsList.Count + 1; i++)
            {
                // One row per item plus one extra, which holds the fee row on checkout bills and
                // stays empty on kitchen tickets.
                grid.RowDefinitions.Add(new RowDefinition());
            }
            for (int i = 0; i < info.orderGoodsList.Count; i++)
            {
                TextBlock tb1 = new TextBlock();
                tb1.Text = info.orderGoodsList[i].name;
                // Kitchen tickets append the preparation note on a second line under the item
                // name, prefixed with "-".
                if (info.bill_type == 1 && !string.IsNullOrEmpty(info.orderGoodsList[i].practice))
                {
                    tb1.Text = info.orderGoodsList[i].name + "\r\n-" + info.orderGoodsList[i].practice;
                }
                this.grid.Children.Add(tb1);
                // Items start at row 1, so row 0 is not used for goods.
                Grid.SetRow(tb1, i + 1);
                Grid.SetColumn(tb1, 0);


                TextBlock tb2 = new TextBlock();
                tb2.Text = info.orderGoodsList[i].num.ToString();
                this.grid.Children.Add(tb2);
                Grid.SetRow(tb2, i + 1);
                Grid.SetColumn(tb2, 1);


                TextBlock tb3 = new TextBlock();
                tb3.Text = info.orderGoodsList[i].unit;
                this.grid.Children.Add(tb3);
                Grid.SetRow(tb3, i+ 1);
                if (info.bill_type == 0)
                {
                    Grid.SetColumn(tb3, 2);
                }
                else
                {
                    Grid.SetColumn(tb3, 3);
                }
                
                if (info.bill_type == 0)
                {
                    TextBlock tb4 = new TextBlock();
                    // The line total is unit price times quantity in hundredths, e.g. price 1250
                    // and num 2 give "25.00".
                    tb4.Text = ((decimal)(info.orderGoodsList[i].price * info.orderGoodsList[i].num) / 100).ToString("0.00");                     this.grid.Children.Add(tb4);
                    Grid.SetRow(tb4, i + 1);
                    Grid.SetColumn(tb4, 3);
                }
               

            }
            
            //打包费或者餐位费
            if(info.bill_type == 0)
            {
                OrderGoods fee = new OrderGoods();
                string price = string.Empty;
                // A positive table fee takes precedence, charged per person. Otherwise a single
                // pack fee row is always shown, even when pack_fee is 0.
                if(info.table_fee>0)
                {
                    fee.name = "餐位费";
                    fee.num = info.people_count;
                    fee.unit = "人";
                    price = ((decimal)info.table_fee / 100).ToString("0.00");
                }
                else
                {
                    fee.name = "打包费";
                    fee.num = 1;
                    fee.unit = "份";
                    price = ((decimal)info.pack_fee / 100).ToString("0.00");
                }
                TextBlock tb1 = new TextBlock();
                tb1.Text = fee.name;
                this.grid.Children.Add(tb1);
                // The fee row uses the extra row reserved after the last item.
                Grid.SetRow(tb1, info.orderGoodsList.Count+1);
                Grid.SetColumn(tb1, 0);


                TextBlock tb2 = new TextBlock();
                tb2.Text = fee.num.ToString();
                this.grid.Children.Add(tb2);
                Grid.SetRow(tb2, info.orderGoodsList.Count + 1);
                Grid.SetColumn(tb2, 1);


                TextBlock tb3 = new TextBlock();
                tb3.Text = fee.unit.ToString();
                this.grid.Children.Add(tb3);
                Grid.SetRow(tb3, info.orderGoodsList.Count + 1);
                Grid.SetColumn(tb3, 2);


                TextBlock tb4 = new TextBlock();
                tb4.Text = price;
                this.grid.Children.Add(tb4);
                Grid.SetRow(tb4, info.orderGoodsList.Count + 1);
                Grid.SetColumn(tb4, 3);
            }
           


          
        }
    }
}
