/*
 * Builds a shift handover ticket from a HandOverPrint. InitData fills the window's TextBlocks for
 * an on-screen preview and, in the same pass, appends a plain-text copy of each section to a
 * StringBuilder that DetailTxt exposes. The window width, the separator line and the column gaps
 * depend on the configured ticket print width. In order, the ticket holds a header, per-channel
 * sales, an "other" group, settlement totals, pre-authorisation, member recharge and balance, and
 * optional detail lists. Sections without data are collapsed through HideControl by their Tag, and
 * amounts are integer strings divided by 100 before they are shown as 元.
 */
using Cash.Core.Database.BLL;
using Cash.LogManager;
using Cash.Model.PCModel;
using Cash.Model.PCModel.ChangeShifts;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Newtonsoft.Json;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Cash.Views.ChangeShifts
{
    /// <summary>
    /// ShiftsTicket.xaml 的交互逻辑
    /// </summary>

    public partial class ShiftsTicket : Window
    {
        //80宽度打印 多出来的间隔距离
        string space80widthadd = "        ";

        /// <summary>
        /// Handover data supplied by the caller; every section InitData builds reads from it.
        /// </summary>
        HandOverPrint hand;
        /// <summary>
        /// Stores the data before InitializeComponent; nothing is rendered until InitData is
        /// called.
        /// </summary>
        public ShiftsTicket(HandOverPrint hand)
        {
            this.hand = hand;
            InitializeComponent();
        }

        /// <summary>
        /// Separator drawn after each ticket section; InitData lengthens it by eight dashes when
        /// the printer is not 58mm wide.
        /// </summary>
        string line = "———————————————";
        /// <summary>
        /// Accumulates the printable ticket text and is never cleared, so each InitData call
        /// appends after whatever is already there.
        /// </summary>
        StringBuilder stringbuilder = new StringBuilder();

        /// <summary>
        /// 详情字符串
        /// </summary>
        public string DetailTxt { get { return stringbuilder.ToString(); } }

        /// <summary>
        /// Gap between a row label and its count in summary rows. In 80mm mode space80widthadd is
        /// appended, taking it from 8 to 16 spaces, and ComputerSpace pads against its current
        /// length.
        /// </summary>
        string space = "        ";
        /// <summary>
        /// Gap between count and amount in pre-authorisation rows; like space, it grows by eight
        /// spaces in 80mm mode.
        /// </summary>
        string pre_pace = "            ";

        /// <summary>
        /// Fills the preview controls and builds DetailTxt in one pass. The order of appends is the
        /// order lines appear on the ticket, so reordering blocks here reorders the printed output.
        /// </summary>
        public void InitData()
        {
            // Any exception in the body, such as int.Parse on a non-numeric count or Substring on
            // a short time string, lands in the catch. Text appended before the failure stays in
            // stringbuilder.
            try
            {
                bool enableprint80 = false;
                // Only an exact 58mm setting gets the narrow layout; every other configured width
                // is treated as the 80mm printer.
                if (new TicketConfigBLL().Query(Model.Enum.PreStyle.collection).ticket_print_width == (int)Model.Enum.PrintPanelWidth.mm58)
                {
                    this.Width = 190;
                }
                else
                {
                    //80宽度打印机
                    enableprint80 = true;
                    // The wider window also gets a longer separator, and further down, wider
                    // column gaps.
                    this.Width = 280;
                    line += "————————";
                }
                // Leaves an 8-unit margin on each side of the print panel inside the window, for
                // example 190 - 16 = 174 in 58mm mode.
                printContent.Width = this.Width - 16;

                // Reads the ticket configuration again to get the merchant-name settings.
                var ticketInfo = new TicketConfigBLL().Query(Model.Enum.PreStyle.collection);
                // A custom merchant name is used only when the option is enabled and the custom
                // name is non-empty; otherwise the name of the logged-in merchant is used.
                if (ticketInfo.merchant_custom == (int)Model.Enum.QueryMethod.enable)
                {
                    merchant_name.Text = string.IsNullOrEmpty(ticketInfo.merchant_custom_name) ? Cash.Common.Global.GlobalData.loginInfo.merchant_name : ticketInfo.merchant_custom_name;
                }
                else
                {
                    merchant_name.Text = Cash.Common.Global.GlobalData.loginInfo.merchant_name;
                }
                // Merchant number comes from the global login info, and the terminal number from
                // the locally stored merchant record.
                merchant_no.Text = Cash.Common.Global.GlobalData.loginInfo.merchant_no;
                terminal_id.Text = new MerchantInfoBLL().Query().terminal_no;

                // Shift start and end times are copied verbatim from the summary strings, with no
                // reformatting.
                login_start_time.Text = hand.CashierSummary.login_start_time;
                end_time.Text = hand.CashierSummary.end_time;
                nick_name.Text = hand.NickName;

                // The receipt begins with a blank line, then a banner whose star count matches the
                // paper width.
                stringbuilder.Append("\n");
                if (enableprint80)
                {
                    stringbuilder.Append("********************交班记录********************\n\n");
                }
                else
                {
                    stringbuilder.Append("**********交班记录**********\n\n");
                }

                stringbuilder.Append("商户名称：");
                int print_type = new PrinterConfigBLL().GetDefaultPrinter().print_type;
                stringbuilder.Append(merchant_name.Text);
                stringbuilder.Append("\n");
                stringbuilder.Append("商户编号：");
                stringbuilder.Append(merchant_no.Text);
                stringbuilder.Append("\n");
                stringbuilder.Append("终端编号：");
                stringbuilder.Append(terminal_id.Text);
                stringbuilder.Append("\n");
                stringbuilder.Append("收银员昵称：");
                stringbuilder.Append(hand.NickName);
                stringbuilder.Append("\n");
                stringbuilder.Append("起始时间：");
                stringbuilder.Append(login_start_time.Text);
                stringbuilder.Append("\n");
                stringbuilder.Append("交班时间：");
                stringbuilder.Append(end_time.Text);
                stringbuilder.Append("\n");
                // The column header is spaced for the chosen width. The same branch also widens
                // space and pre_pace, so every row below lines up with this header.
                if (enableprint80)
                {
                    stringbuilder.Append("  类型              笔数          金额（元）\n");
                    // Appending mutates the fields themselves, so the wider gaps apply from here
                    // until the instance is discarded.
                    space += space80widthadd;
                    pre_pace += space80widthadd;
                }
                else
                {
                    stringbuilder.Append("  类型    笔数     金额（元）\n");
                }
                // A separator closes the header block before the first channel section.
                stringbuilder.Append(line);
                stringbuilder.Append("\n");

                // Each flag turns true only when its channel has at least one sale or refund. Each
                // flag later decides whether that channel's block is printed or its preview
                // controls are collapsed.
                bool isWx = false;
                bool isZfb = false;
                bool isYsfb = false;

                // The null-conditional makes a null datalist compare as false, so the loop is
                // skipped and all three channel flags stay false.
                if (hand.CashierSummary.datalist?.Count > 0)
                {
                    foreach (var item in hand.CashierSummary.datalist)
                    {
                        // Row count is sales plus refunds. With total_success_num "5" and
                        // total_refund_num "1", sum_count is 6.
                        var sum_count = int.Parse(item.total_success_num) + int.Parse(item.total_refund_num);
                        // Net amount in yuan. Math.Abs makes the refund subtract whether it is
                        // stored signed or unsigned: success "1500" with refund "300" or "-300"
                        // both give (1500 - 300) / 100 = 12.
                        var sum_fee = Convert.ToDecimal(int.Parse(item.total_success_fee) - Math.Abs(int.Parse(item.total_refund_fee))) / 100;

                        // pay_type "1", "2" and "4" feed the WeChat, Alipay and UnionPay QuickPass
                        // rows; "0" feeds the settlement totals; any other code is ignored in this
                        // loop.
                        if (item.pay_type == "1")
                        {
                            // A channel whose sales and refunds are both zero keeps its flag false
                            // and is hidden, even though an entry for it arrived.
                            if (sum_count > 0)
                            {
                                isWx = true;
                                wx_total_count.Text = item.total_success_num;
                                wx_total_fee.Text = (Convert.ToDecimal(item.total_success_fee) / 100).ToString();
                                wx_refund_count.Text = item.total_refund_num;
                                wx_refund_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                wx_sum_count.Text = sum_count.ToString();
                                wx_sum_fee.Text = sum_fee.ToString();
                            }
                        }
                        else if (item.pay_type == "2")
                        {
                            if (sum_count > 0)
                            {
                                isZfb = true;
                                zfb_total_count.Text = item.total_success_num;
                                zfb_total_fee.Text = (Convert.ToDecimal(item.total_success_fee) / 100).ToString();
                                zfb_refund_count.Text = item.total_refund_num;
                                zfb_refund_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                zfb_sum_count.Text = sum_count.ToString();
                                zfb_sum_fee.Text = sum_fee.ToString();
                            }
                        }
                        else if (item.pay_type == "4")
                        {
                            if (sum_count > 0)
                            {
                                isYsfb = true;
                                ysf_total_count.Text = item.total_success_num;
                                ysf_total_fee.Text = (Convert.ToDecimal(item.total_success_fee) / 100).ToString();
                                ysf_refund_count.Text = item.total_refund_num;
                                ysf_refund_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                ysf_sum_count.Text = sum_count.ToString();
                                ysf_sum_fee.Text = sum_fee.ToString();
                            }
                        }
                        else if (item.pay_type == "0")
                        {
                            // The "0" totals entry is taken without a sum_count check, so its
                            // controls are filled even when every count is zero.
                            sum_total_count.Text = item.total_success_num;
                            sum_total_fee.Text = (Convert.ToDecimal(item.total_success_fee) / 100).ToString();
                            sum_refund_count.Text = item.total_refund_num;
                            sum_refund_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                            sum_sum_count.Text = sum_count.ToString();
                            sum_sum_fee.Text = sum_fee.ToString();
                        }
                    }
                }


                // Each channel block prints three rows (sale, refund, total), and each row is
                // label, gap, count, padding, amount.
                if (isWx)
                {
                    stringbuilder.Append("微信：\n");
                    stringbuilder.Append("消费");
                    stringbuilder.Append(space);
                    // The 笔 and 元 unit suffixes are stripped before printing because the printed
                    // column header already names the units.
                    stringbuilder.Append(wx_total_count.Text.Replace("笔", "").Replace("元", ""));
                    // Padding after the count brings count plus padding up to space.Length. With
                    // the 8-space gap and count "12", ComputerSpace returns 2 and Substring(2)
                    // yields 6 spaces, so the amount starts in the same column on every row.
                    stringbuilder.Append(space.Substring(ComputerSpace(space, wx_total_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(wx_total_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("退款");
                    stringbuilder.Append(space);
                    stringbuilder.Append(wx_refund_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, wx_refund_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(wx_refund_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("总计");
                    stringbuilder.Append(space);
                    stringbuilder.Append(wx_sum_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, wx_sum_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(wx_sum_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    // A channel with no activity is collapsed in the preview as well as left off
                    // the printed text.
                    HideControl("wx");
                }

                if (isZfb)
                {
                    stringbuilder.Append("支付宝：\n");
                    stringbuilder.Append("消费");
                    stringbuilder.Append(space);
                    stringbuilder.Append(zfb_total_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, zfb_total_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(zfb_total_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("退款");
                    stringbuilder.Append(space);
                    stringbuilder.Append(zfb_refund_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, zfb_refund_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(zfb_refund_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("总计");
                    stringbuilder.Append(space);
                    stringbuilder.Append(zfb_sum_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, zfb_sum_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(zfb_sum_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    HideControl("zfb");
                }

                if (isYsfb)
                {
                    stringbuilder.Append("云闪付：\n");
                    stringbuilder.Append("消费");
                    stringbuilder.Append(space);
                    stringbuilder.Append(ysf_total_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, ysf_total_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(ysf_total_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("退款");
                    stringbuilder.Append(space);
                    stringbuilder.Append(ysf_refund_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, ysf_refund_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(ysf_refund_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("总计");
                    stringbuilder.Append(space);
                    stringbuilder.Append(ysf_sum_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, ysf_sum_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(ysf_sum_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    HideControl("ysf");
                }

                // pay_type "3" and "9" are merged into a single "other" group. The query is
                // deferred, so each Sum below enumerates and parses the matching entries again.
                var otherRecord = hand.CashierSummary.datalist?.Where(a => a.pay_type == "3" || a.pay_type == "9");
                // When datalist is null, otherRecord is null and the ?? gives 0, so the other
                // group is hidden.
                var otherSumCount = otherRecord?.Sum(a => int.Parse(a.total_success_num) + int.Parse(a.total_refund_num)) ?? 0;
                if (otherSumCount > 0)
                {
                    // These texts carry 笔 and 元 suffixes, unlike the per-channel controls; the
                    // Replace calls in the printed block strip them again.
                    other_total_count.Text = otherRecord.Sum(a => int.Parse(a.total_success_num)) + "笔";
                    var other_total_count_fee = otherRecord.Sum(a => int.Parse(a.total_success_fee));
                    other_total_fee.Text = Convert.ToDecimal(other_total_count_fee) / 100 + "元";
                    other_refund_count.Text = otherRecord.Sum(a => int.Parse(a.total_refund_num)) + "笔";
                    var other_refund_count_fee = otherRecord.Sum(a => int.Parse(a.total_refund_fee));
                    other_refund_fee.Text = Convert.ToDecimal(other_refund_count_fee) / 100 + "元";
                    other_sum_count.Text = otherSumCount + "笔";
                    // Net other amount follows the same rule as the per-channel rows: sales minus
                    // the absolute refund, in cents, divided by 100.
                    other_sum_fee.Text = Convert.ToDecimal(other_total_count_fee - Math.Abs(other_refund_count_fee)) / 100 + "元";


                    // Printed with the same three-row layout and padding as the channel blocks
                    // above.
                    stringbuilder.Append("其他：\n");
                    stringbuilder.Append("消费");
                    stringbuilder.Append(space);
                    stringbuilder.Append(other_total_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, other_total_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(other_total_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("退款");
                    stringbuilder.Append(space);
                    stringbuilder.Append(other_refund_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, other_refund_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(other_refund_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("总计");
                    stringbuilder.Append(space);
                    stringbuilder.Append(other_sum_count.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append(space.Substring(ComputerSpace(space, other_sum_count.Text.Replace("笔", "").Replace("元", ""))));
                    stringbuilder.Append(other_sum_fee.Text.Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    HideControl("other");
                }

                // The settlement block is always printed. If no pay_type "0" entry arrived, its
                // controls keep whatever text they held before InitData ran.
                stringbuilder.Append("结算总计：\n");
                stringbuilder.Append("消费");
                stringbuilder.Append(space);
                stringbuilder.Append(sum_total_count.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append(space.Substring(ComputerSpace(space, sum_total_count.Text.Replace("笔", "").Replace("元", ""))));
                stringbuilder.Append(sum_total_fee.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append("\n");
                stringbuilder.Append("退款");
                stringbuilder.Append(space);
                stringbuilder.Append(sum_refund_count.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append(space.Substring(ComputerSpace(space, sum_refund_count.Text.Replace("笔", "").Replace("元", ""))));
                stringbuilder.Append(sum_refund_fee.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append("\n");
                stringbuilder.Append("总计");
                stringbuilder.Append(space);
                stringbuilder.Append(sum_sum_count.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append(space.Substring(ComputerSpace(space, sum_sum_count.Text.Replace("笔", "").Replace("元", ""))));
                stringbuilder.Append(sum_sum_fee.Text.Replace("笔", "").Replace("元", ""));
                stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");

                // Each pre-authorisation flag turns true only for a matching entry with at least
                // one non-zero count.
                bool isWxPre = false;
                bool isZfbPre = false;
                bool isOtherPre = false;

                //预授权
                var ctrl = new ControlBLL().Query();
                // Pre-authorisation data is read only when the control settings enable it;
                // otherwise all three pre-authorisation groups are collapsed.
                if (ctrl.is_pre)
                {
                    // A missing summary or an empty list hides all three pre-authorisation groups.
                    if (hand.CashierPreSummary != null && hand.CashierPreSummary?.datalist?.Count > 0)
                    {
                        bool haveValue = false;
                        foreach (var item in hand.CashierPreSummary.datalist)
                        {
                            // haveValue is reset for each entry, so one empty entry does not
                            // affect the others.
                            haveValue = true;
                            // Compares the literal strings "0"; a zero in any other spelling still
                            // counts as having a value.
                            if (item.total_preauth_num == "0" && item.total_finish_num == "0" && item.total_cancel_num == "0" && item.total_refund_num == "0")
                            {
                                haveValue = false;
                            }
                            // Here "1" and "2" map to WeChat and Alipay, and only "9" maps to the
                            // other group; pre-authorisation data with pay_type "3" or "4" is not
                            // shown.
                            if (item.pay_type == "1")
                            {
                                if (haveValue)
                                {
                                    isWxPre = true;
                                    wx_pre_count.Text = item.total_preauth_num;
                                    wx_pre_fee.Text = (Convert.ToDecimal(item.total_preauth_fee) / 100).ToString();
                                    wx_prefinish_count.Text = item.total_finish_num;
                                    wx_prefinish_fee.Text = (Convert.ToDecimal(item.total_finish_fee) / 100).ToString();
                                    wx_precancel_count.Text = item.total_cancel_num;
                                    wx_precancel_fee.Text = (Convert.ToDecimal(item.total_cancel_fee) / 100).ToString();
                                    wx_prefinishcancel_count.Text = item.total_refund_num;
                                    wx_prefinishcancel_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                }
                            }
                            else if (item.pay_type == "2")
                            {
                                if (haveValue)
                                {
                                    isZfbPre = true;
                                    zfb_pre_count.Text = item.total_preauth_num;
                                    zfb_pre_fee.Text = (Convert.ToDecimal(item.total_preauth_fee) / 100).ToString();
                                    zfb_prefinish_count.Text = item.total_finish_num;
                                    zfb_prefinish_fee.Text = (Convert.ToDecimal(item.total_finish_fee) / 100).ToString();
                                    zfb_precancel_count.Text = item.total_cancel_num;
                                    zfb_precancel_fee.Text = (Convert.ToDecimal(item.total_cancel_fee) / 100).ToString();
                                    zfb_prefinishcancel_count.Text = item.total_refund_num;
                                    zfb_prefinishcancel_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                }
                            }
                            else if (item.pay_type == "9")
                            {
                                if (haveValue)
                                {
                                    isOtherPre = true;
                                    other_pre_count.Text = item.total_preauth_num;
                                    other_pre_fee.Text = (Convert.ToDecimal(item.total_preauth_fee) / 100).ToString();
                                    other_prefinish_count.Text = item.total_finish_num;
                                    other_prefinish_fee.Text = (Convert.ToDecimal(item.total_finish_fee) / 100).ToString();
                                    other_precancel_count.Text = item.total_cancel_num;
                                    other_precancel_fee.Text = (Convert.ToDecimal(item.total_cancel_fee) / 100).ToString();
                                    other_prefinishcancel_count.Text = item.total_refund_num;
                                    other_prefinishcancel_fee.Text = (Convert.ToDecimal(item.total_refund_fee) / 100).ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // HideControl only sets Visibility, so collapsing a group twice, as can
                        // happen through the checks further down, has no extra effect.
                        HideControl("wx_pre");
                        HideControl("zfb_pre");
                        HideControl("other_pre");
                    }
                }
                else
                {
                    // Pre-authorisation turned off in the control settings: the preview shows none
                    // of these groups and the ticket prints none of these blocks.
                    HideControl("wx_pre");
                    HideControl("zfb_pre");
                    HideControl("other_pre");
                }
                // Each pre-authorisation block prints a label line, then the count and amount on
                // the following line, separated by pre_pace and without column padding.
                if (isWxPre)
                {
                    //微信
                    stringbuilder.Append("微信预授权：\n");
                    stringbuilder.Append("预授权\n");
                    // The WeChat rows strip unit suffixes; the Alipay and other rows below append
                    // the control text unchanged.
                    stringbuilder.Append((wx_pre_count.Text + pre_pace + wx_pre_fee.Text).Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权撤销\n");
                    stringbuilder.Append((wx_precancel_count.Text + pre_pace + wx_precancel_fee.Text).Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成\n");
                    stringbuilder.Append((wx_prefinish_count.Text + pre_pace + wx_prefinish_fee.Text).Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成撤销\n");
                    stringbuilder.Append((wx_prefinishcancel_count.Text + pre_pace + wx_prefinishcancel_fee.Text).Replace("笔", "").Replace("元", ""));
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    HideControl("wx_pre");
                }

                if (isZfbPre)
                {
                    //支付宝
                    stringbuilder.Append("支付宝预授权：\n");
                    stringbuilder.Append("预授权\n");
                    // Appended exactly as the controls hold it. These controls were filled from
                    // plain numbers above, so no suffix is expected.
                    stringbuilder.Append(zfb_pre_count.Text + pre_pace + zfb_pre_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权撤销\n");
                    stringbuilder.Append(zfb_precancel_count.Text + pre_pace + zfb_precancel_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成\n");
                    stringbuilder.Append(zfb_prefinish_count.Text + pre_pace + zfb_prefinish_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成撤销\n");
                    stringbuilder.Append(zfb_prefinishcancel_count.Text + pre_pace + zfb_prefinishcancel_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append(line);
                    stringbuilder.Append("\n");
                }
                else
                {
                    HideControl("zfb_pre");
                }

                // The other pre-authorisation block is appended without a closing separator line.
                if (isOtherPre)
                {
                    //其他
                    stringbuilder.Append("其他预授权：\n");
                    stringbuilder.Append("预授权\n");
                    stringbuilder.Append(other_pre_count.Text + pre_pace + other_pre_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权撤销\n");
                    stringbuilder.Append(other_precancel_count.Text + pre_pace + other_precancel_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成\n");
                    stringbuilder.Append(other_prefinish_count.Text + pre_pace + other_prefinish_fee.Text);
                    stringbuilder.Append("\n");
                    stringbuilder.Append("预授权完成撤销\n");
                    stringbuilder.Append(other_prefinishcancel_count.Text + pre_pace + other_prefinishcancel_fee.Text);
                    stringbuilder.Append("\n");

                }
                else
                {
                    HideControl("other_pre");
                }




                // A blank line separates the sales sections from the member sections.
                stringbuilder.Append("\n");

                //会员储值
                if (ctrl.is_member && hand.isPrintMember)
                {
                    // Member sections need both the member feature enabled and isPrintMember set
                    // on the handover data; the recharge list arrives as a JSON string and must be
                    // non-blank.
                    if (hand.MemberTransactionSummary != null && !string.IsNullOrWhiteSpace(hand.MemberTransactionSummary?.recharge_data_list))
                    {
                        // Deserialises the recharge JSON into rows. Malformed JSON throws into the
                        // catch, and a literal "null" gives a null list, which hides the section.
                        var rechargeList = JsonConvert.DeserializeObject<List<MemberSummaryRecharge>>(hand.MemberTransactionSummary?.recharge_data_list);
                        if (rechargeList?.Count > 0)
                        {
                            stringbuilder.Append("会员充值：\n");

                            foreach (var item in rechargeList)
                            {
                                // Rows print in list order, one line per entry, with the plain
                                // space gap on both sides instead of ComputerSpace padding.
                                switch (item.pay_type)
                                {
                                    // "0" is the recharge total, while "1", "2" and "4" are the
                                    // WeChat, Alipay and UnionPay QuickPass rows.
                                    case "0":
                                        member_recharge_count.Text = item.total_pay_num;
                                        member_recharge_fee.Text = (Convert.ToDecimal(item.total_pay_fee) / 100).ToString();
                                        stringbuilder.Append("总计");
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_count.Text);
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_fee.Text);
                                        stringbuilder.Append("\n");
                                        break;
                                    case "1":
                                        member_recharge_wx_count.Text = item.total_pay_num;
                                        member_recharge_wx_fee.Text = (Convert.ToDecimal(item.total_pay_fee) / 100).ToString();
                                        stringbuilder.Append("微信");
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_wx_count.Text);
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_wx_fee.Text);
                                        stringbuilder.Append("\n");
                                        break;
                                    case "2":
                                        member_recharge_zfb_count.Text = item.total_pay_num;
                                        member_recharge_zfb_fee.Text = (Convert.ToDecimal(item.total_pay_fee) / 100).ToString();
                                        stringbuilder.Append("支付宝");
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_zfb_count.Text);
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_zfb_fee.Text);
                                        stringbuilder.Append("\n");
                                        break;
                                    case "4":
                                        member_recharge_ysf_count.Text = item.total_pay_num;
                                        member_recharge_ysf_fee.Text = (Convert.ToDecimal(item.total_pay_fee) / 100).ToString();
                                        stringbuilder.Append("云闪付");
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_ysf_count.Text);
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_ysf_fee.Text);
                                        stringbuilder.Append("\n");
                                        break;
                                    // Every unrecognised pay_type falls here. Several such entries
                                    // each print a line, but the preview controls keep only the
                                    // last one.
                                    default:
                                        member_recharge_qt_count.Text = item.total_pay_num;
                                        member_recharge_qt_fee.Text = (Convert.ToDecimal(item.total_pay_fee) / 100).ToString();
                                        stringbuilder.Append("其他");
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_qt_count.Text);
                                        stringbuilder.Append(space);
                                        stringbuilder.Append(member_recharge_qt_fee.Text);
                                        stringbuilder.Append("\n");
                                        break;
                                }
                            }
                            // The recharge block is closed with a separator only when at least one
                            // row was printed.
                            stringbuilder.Append(line);
                            stringbuilder.Append("\n");
                        }
                        else
                        {
                            HideControl("member_recharge");
                        }
                    }
                    else
                    {
                        HideControl("member_recharge");
                    }

                    // Balance data is a separate JSON object in the same summary, checked
                    // independently of the recharge list.
                    if (hand.MemberTransactionSummary != null && !string.IsNullOrWhiteSpace(hand.MemberTransactionSummary?.balance_data))
                    {
                        // A literal "null" JSON value deserialises to null and hides the balance
                        // section.
                        var object_balance = JsonConvert.DeserializeObject<MemberSummaryBalance>(hand.MemberTransactionSummary?.balance_data);
                        if (object_balance != null)
                        {
                            // Balance amounts are converted from cents to yuan, while the counts
                            // are shown as received.
                            member_balance_pay_fee.Text = (Convert.ToDecimal(object_balance.total_balance_pay_fee) / 100).ToString();
                            member_balance_pay_count.Text = object_balance.total_balance_pay_num;
                            member_balance_refund_fee.Text = (Convert.ToDecimal(object_balance.total_balance_refund_fee) / 100).ToString();
                            member_balance_refund_count.Text = object_balance.total_balance_refund_num;
                            member_balance_fee.Text = (Convert.ToDecimal(object_balance.total_balance_fee) / 100).ToString();
                            member_balance_count.Text = object_balance.total_balance_num;

                            stringbuilder.Append("会员余额消费：\n");
                            stringbuilder.Append("收款");
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_pay_count.Text);
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_pay_fee.Text);
                            stringbuilder.Append("\n");
                            stringbuilder.Append("退款");
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_refund_count.Text);
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_refund_fee.Text);
                            stringbuilder.Append("\n");
                            stringbuilder.Append("总计");
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_count.Text);
                            stringbuilder.Append(space);
                            stringbuilder.Append(member_balance_fee.Text);
                            stringbuilder.Append("\n");
                            stringbuilder.Append(line);
                            stringbuilder.Append("\n");
                        }
                        else
                        {
                            HideControl("member_balance");
                        }
                    }
                    else
                    {
                        HideControl("member_balance");
                    }
                }
                else
                {
                    HideControl("member_recharge");
                    HideControl("member_balance");
                }

                // Two blank lines separate the summary part of the ticket from the optional detail
                // lists.
                stringbuilder.Append("\n\n");

                //交易明细
                if (!hand.isSummary)
                {
                    // Detail lists are printed only when the handover is not summary-only. These
                    // lists are only added to the text and have no preview controls.
                    if (hand.CashierDetail.datalist != null)
                    {
                        if (hand.CashierDetail.datalist.Count > 0)
                        {
                            stringbuilder.Append("**********交易明细**********\n");
                            foreach (var item in hand.CashierDetail.datalist)
                            {
                                // Each detail line is payment type, month-day and time, and
                                // amount.
                                stringbuilder.Append(item.pay_type_msg);
                                stringbuilder.Append("    ");
                                // For a settle_time in yyyy-MM-dd HH:mm:ss form, Substring(5, 11)
                                // keeps MM-dd HH:mm. A string shorter than 16 characters throws,
                                // and the catch reports the print as failed.
                                stringbuilder.Append(item.settle_time.Substring(5, 11));
                                stringbuilder.Append("    ");
                                stringbuilder.Append((Convert.ToDecimal(item.balance) / 100).ToString());
                                stringbuilder.Append("\n");
                            }
                            stringbuilder.Append("**********交易明细**********\n");
                        }
                    }
                    // Pre-authorisation details follow the same is_pre switch as the
                    // pre-authorisation summary.
                    if (ctrl.is_pre)
                    {
                        // These rows use total_fee as the amount, where the transaction rows use
                        // balance.
                        if (hand.CashierPreDetail.datalist != null && hand.CashierPreDetail.datalist.Count > 0)
                        {
                            stringbuilder.Append("**********预授权明细**********\n");
                            foreach (var item in hand.CashierPreDetail.datalist)
                            {
                                stringbuilder.Append(item.pay_type_msg);
                                stringbuilder.Append("    ");
                                stringbuilder.Append(item.settle_time.Substring(5, 11));
                                stringbuilder.Append("    ");
                                stringbuilder.Append((Convert.ToDecimal(item.total_fee) / 100).ToString());
                                stringbuilder.Append("\n");
                                // The status message of each pre-authorisation gets its own line
                                // under the main row.
                                stringbuilder.Append(item.pay_status_msg);
                                stringbuilder.Append("\n");
                            }
                            stringbuilder.Append("**********预授权明细**********\n");
                        }
                    }

                }
                // Trailing blank lines feed paper past the last printed line.
                stringbuilder.Append("\n\n");
            }
            catch (Exception ex)
            {
                // The failure is logged with its exception and a print-failed message is shown;
                // DetailTxt still returns whatever was appended before the error.
                Log4NetManager.ErrorLog("交班打印异常", ex);
                Win.MessageControlManager.Show("打印失败", Cash.Common.Global.GlobalData.MinorToken);
            }
        }


        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="space"></param>
        /// <param name="preStr"></param>
        /// <returns></returns>
        private int ComputerSpace(string space, string preStr)
        {
            // Returns the start index for space.Substring, so the padding printed is space.Length
            // minus the returned value. A count longer than the whole gap still gets 2 padding
            // spaces: a 10-character count against an 8-space gap returns 6, giving 2 spaces.
            if (preStr.Length > space.Length)
            {
                // Never returns more than space.Length, so the Substring call in InitData stays in
                // range.
                return space.Length - 2;
            }
            else
            {
                // A count that fits is padded up to the full gap width; a count exactly as long as
                // the gap gets no padding.
                return preStr.Length;
            }
        }

        /// <summary>
        /// Collapses every direct child of gridMain whose Tag text equals tagName.
        /// </summary>
        private void HideControl(string tagName)
        {
            // Only the immediate children of gridMain are searched; tagged elements nested deeper
            // are not reached.
            foreach (var item in gridMain.Children)
            {
                if (item is Grid)
                {
                    var grid = (Grid)item;

                    // The match is ordinal and case-sensitive; elements with no Tag are skipped.
                    if (grid.Tag != null && grid.Tag.ToString().Equals(tagName))
                    {
                        ((Grid)(item)).Visibility = Visibility.Collapsed;
                    }
                }
                else if (item is TextBlock)
                {
                    // Tagged TextBlocks are collapsed the same way as tagged Grids; children of
                    // any other type are left as they are.
                    var textBlock = (TextBlock)item;
                    if (textBlock.Tag != null && textBlock.Tag.ToString().Equals(tagName))
                    {
                        ((TextBlock)(item)).Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 自适应打印机
        /// </summary>
        private void AdaptivePrinter()
        {
            // Applies the same width rule as the start of InitData, but leaves the separator line
            // and the column gaps unchanged.
            if (new TicketConfigBLL().Query(Model.Enum.PreStyle.collection).ticket_print_width == (int)Model.Enum.PrintPanelWidth.mm58)
            {
                this.Width = 190;
            }
            else
            {
                this.Width = 280;
            }
            printContent.Width = this.Width - 16;
        }
    }
}
