/*
 * Builds a transaction summary for a time range twice over: as this window's visible blocks and as
 * plain receipt text collected in a StringBuilder that Txt exposes. The caller constructs it with
 * a Param, assigns the public data fields, then calls Init. Init titles the blocks, RoleControl
 * sets header rows from the login role and Param, and DataHandle does the rest. DataHandle hides
 * empty blocks, sizes for the ticket width, writes each visible block into its controls and
 * appends the matching text lines. Amounts arrive as cent strings and are shown as yuan with two
 * decimals. The text layout depends on the shared line and space fields, which DataHandle widens
 * for 80 mm tickets before any row uses them.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;
using Cash.Model.PCModel.ChangeShifts;
using Cash.ViewModel.Detail;
using System;
using System.Windows;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// SummaryDataTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class SummaryDataTemplate : Window
    {
        /// <summary>
        /// Supplies the store, terminal, cashier and time-range header values, plus the overall
        /// countSum and moneySum printed in the settlement total.
        /// </summary>
        private Param param;
        /// <summary>
        /// Per-channel collection counts and cent amounts as strings. It must be assigned before
        /// Init, because DataHandle reads its fields unconditionally and a null reference throws.
        /// </summary>
        public ShiftsDataModel collecData;
        /// <summary>
        /// Per-channel refund counts and cent amounts. Like collecData, it is read unconditionally
        /// and must be set before Init.
        /// </summary>
        public ShiftsDataModel refundData;
        /// <summary>
        /// Pre-authorisation source for the "完成" rows. This and the three sibling sources are read
        /// whenever the pre-authorisation config flag is true.
        /// </summary>
        public ShiftsDataModel preData;
        /// <summary>
        /// Source for the "完成成功" rows of each pre-authorisation block.
        /// </summary>
        public ShiftsDataModel preFinishData;
        /// <summary>
        /// Source for the "撤销成功" rows of each pre-authorisation block.
        /// </summary>
        public ShiftsDataModel preCancelData;
        /// <summary>
        /// 新增 完成撤销预授权
        /// </summary>
        public ShiftsDataModel preFinishCancelData;
        //会员充值
        public ShiftsDataModel MemberRechargeData;
        //会员余额
        public MemberShiftsDataModel MemberBalanceData;

        /// <summary>
        /// Only stores the Param. Nothing is computed until Init, so the data fields can still be
        /// assigned after construction.
        /// </summary>
        public SummaryDataTemplate(Param param)
        {
            this.param = param;
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: RoleControl must run before DataHandle, because DataHandle shows a
        /// store, terminal or cashier row only if RoleControl left it visible.
        /// </summary>
        public void Init()
        {
            // Titles are set before DataHandle so that every block, including ones later
            // collapsed, carries its heading.
            wx.Title = "微信"; zfb.Title = "支付宝"; ysf.Title = "云闪付"; other.Title = "其他"; sum.Title = "结算总计";
            wxpre.Title = "微信预授权"; zfbpre.Title = "支付宝预授权"; otherpre.Title = "其他预授权"; sumpre.Title = "预授权汇总";
            member_recharge.Title = "会员充值"; member_balance.Title = "会员余额消费";
            RoleControl();
            DataHandle();
        }

        /// <summary>
        /// Empty until Init has run. Each read builds a new string from the shared builder.
        /// </summary>
        public string Txt => stringbuilder.ToString();
        /// <summary>
        /// Collects the whole receipt text. It is never cleared, so every Init call appends to what
        /// is already there.
        /// </summary>
        System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
        /// <summary>
        /// Separator printed after the header and after each block. On 80 mm tickets DataHandle
        /// appends eight more dashes, giving 23.
        /// </summary>
        private string line = "———————————————";
        /// <summary>
        /// Gap placed after each row label, and the source that padding is cut from. On 80 mm
        /// tickets DataHandle doubles it to 16 spaces before any row is written.
        /// </summary>
        private string space = "        ";
        //宽度80毫米的时候，需要增加八个空格
        private string space80widthadd = "        ";

        /// <summary>
        /// Rows start from role_type, then any empty Param value collapses its row, so a role can
        /// never show a blank store or terminal.
        /// </summary>
        private void RoleControl()
        {
            // Role "1" shows both the store and terminal rows. Roles other than 1, 2, 4 and 5
            // leave them as they are.
            if (GlobalData.loginInfo.role_type == "1")
            {
                store_name.Visibility = Visibility.Visible;
                store_name_txt.Visibility = Visibility.Visible;
                terminal_id.Visibility = Visibility.Visible;
                terminal_id_txt.Visibility = Visibility.Visible;
            }
            else if (GlobalData.loginInfo.role_type == "2")
            {
                // Role "2" shows only the terminal rows. The store rows keep whatever visibility
                // they already had.
                terminal_id.Visibility = Visibility.Visible;
                terminal_id_txt.Visibility = Visibility.Visible;
            }
            else if (GlobalData.loginInfo.role_type == "4")
            {
                // Role "4" hides the store rows and leaves the terminal rows unchanged.
                store_name.Visibility = Visibility.Collapsed;
                store_name_txt.Visibility = Visibility.Collapsed;
            }
            else if (GlobalData.loginInfo.role_type == "5")
            {
                // Role "5" shows the store rows only.
                store_name.Visibility = Visibility.Visible;
                store_name_txt.Visibility = Visibility.Visible;
            }
            // These empty checks run after the role checks, so they win. For example, role "1"
            // with an empty storeName still hides the store rows.
            if (String.IsNullOrEmpty(param.storeName))
            {
                store_name.Visibility = Visibility.Collapsed;
                store_name_txt.Visibility = Visibility.Collapsed;
            }
            if (String.IsNullOrEmpty(param.terminalno))
            {
                terminal_id.Visibility = Visibility.Collapsed;
                terminal_id_txt.Visibility = Visibility.Collapsed;
            }
            // The cashier rows are never made visible here. They only collapse when userName is
            // empty.
            if (String.IsNullOrEmpty(param.userName))
            {
                nick_name.Visibility = Visibility.Collapsed;
                nick_name_txt.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Counts are added, not subtracted, so the total count is collections plus refunds. For
        /// example, "5" and "2" give "7". A null or blank count counts as 0, as in DataHandle.
        /// </summary>
        private string TotalCount(string collection, string refund)
        {
            // int.Parse accepts surrounding whitespace, such as " 5", but throws FormatException
            // on text like "5.0" or "abc".
            int collectionCount = string.IsNullOrWhiteSpace(collection) ? 0 : int.Parse(collection);
            int refundCount = string.IsNullOrWhiteSpace(refund) ? 0 : int.Parse(refund);
            // Both counts are plain ints, so the sum is unchecked and follows int arithmetic.
            return (collectionCount + refundCount).ToString();
        }
        /// <summary>
        /// Amounts arrive in cents and may carry decimals. They are rounded to int before any
        /// arithmetic. The refund is subtracted as an absolute value, so it works whether the
        /// refund string is stored as positive or negative. For example, "1050" and "-250" give
        /// (1050 - 250) / 100 = "8.00". A null or blank amount counts as 0, as in DataHandle.
        /// </summary>
        private string TotalMoney(string collection, string refund)
        {
            // Convert.ToInt32(double) rounds halves to even, so "10.5" becomes 10 and "11.5"
            // becomes 12. The later division therefore never shows fractions of a cent.
            int collectionCents = string.IsNullOrWhiteSpace(collection) ? 0 : Convert.ToInt32(Double.Parse(collection));
            int refundCents = string.IsNullOrWhiteSpace(refund) ? 0 : Convert.ToInt32(Double.Parse(refund));
            // Casting to decimal before dividing keeps the cents: 850 gives 8.50, where int
            // division would give 8.
            decimal decimalResult = (decimal)(collectionCents - Math.Abs(refundCents)) / 100;
            return decimalResult.ToString("0.00");
        }
        /// <summary>
        /// A pre-authorisation amount in cents as yuan text, "1050" giving "10.50". A null or blank
        /// amount counts as 0, as in the channel rows, since a visible block may lack any of its
        /// four sources.
        /// </summary>
        private string ToYuan(string cents)
        {
            // No rounding to int happens before division, so "1050.6" gives 10.506, which the
            // "0.00" format prints as "10.51".
            return ((string.IsNullOrWhiteSpace(cents) ? 0 : Double.Parse(cents)) / 100).ToString("0.00");
        }
        /// <summary>
        /// This returns where to cut the padding string so that the count plus its padding fills
        /// space.Length characters. With an 8-space gap, a count "12" returns 2, which leaves 6
        /// spaces. A count longer than the gap returns space.Length - 2, which always keeps two
        /// spaces before the amount. A null count prints nothing, so it returns 0, as an empty
        /// count does.
        /// </summary>
        private int ComputerSpace(string space, string preStr)
        {
            if (preStr == null)
            {
                return 0;
            }
            // Without this cap, Substring would get an index past the end and throw for counts
            // longer than the gap.
            if (preStr.Length > space.Length)
            {
                return space.Length - 2;
            }
            return preStr.Length;
        }
        private void DataHandle()
        {
            // A block collapses only when both sources agree: both null, or both "0". A null
            // collection with a "0" refund keeps the block visible, showing zero amounts.
            if ((collecData.Wx_Count == null && refundData.Wx_Count == null)
            || (collecData.Wx_Count == "0" && refundData.Wx_Count == "0"))
            {
                wx.Visibility = Visibility.Collapsed;
            }
            if ((collecData.Zfb_Count == null && refundData.Zfb_Count == null)
            || (collecData.Zfb_Count == "0" && refundData.Zfb_Count == "0"))
            {
                zfb.Visibility = Visibility.Collapsed;
            }
            if ((collecData.Ysf_Count == null && refundData.Ysf_Count == null)
            || (collecData.Ysf_Count == "0" && refundData.Ysf_Count == "0"))
            {
                ysf.Visibility = Visibility.Collapsed;
            }
            if ((collecData.Other_Count == null && refundData.Other_Count == null)
            || (collecData.Other_Count == "0" && refundData.Other_Count == "0"))
            {
                other.Visibility = Visibility.Collapsed;
            }

            //预授权是否显示
            var is_pre = new ConfigBLL().OtherConfigQuery().is_pre;
            // Each pre-authorisation block collapses only when all four sources are null for that
            // channel, or all four are "0". Any mix keeps it visible.
            if (is_pre == true)
            {
                //微信预授权
                if ((preData.Wx_Count == null && preFinishData.Wx_Count == null && preCancelData.Wx_Count == null && preFinishCancelData.Wx_Count == null)
                || (preData.Wx_Count == "0" && preFinishData.Wx_Count == "0" && preCancelData.Wx_Count == "0" && preFinishCancelData.Wx_Count == "0"))
                {
                    wxpre.Visibility = Visibility.Collapsed;
                }
                //支付宝预授权
                if ((preData.Zfb_Count == null && preFinishData.Zfb_Count == null && preCancelData.Zfb_Count == null && preFinishCancelData.Zfb_Count == null)
                || (preData.Zfb_Count == "0" && preFinishData.Zfb_Count == "0" && preCancelData.Zfb_Count == "0" && preFinishCancelData.Zfb_Count == "0"))
                {
                    zfbpre.Visibility = Visibility.Collapsed;
                }
                //其他预授权
                if ((preData.Other_Count == null && preFinishData.Other_Count == null && preCancelData.Other_Count == null && preFinishCancelData.Other_Count == null)
                || (preData.Other_Count == "0" && preFinishData.Other_Count == "0" && preCancelData.Other_Count == "0" && preFinishCancelData.Other_Count == "0"))
                {
                    otherpre.Visibility = Visibility.Collapsed;
                }
                //预授权汇总
                if (wxpre.Visibility == Visibility.Collapsed && zfbpre.Visibility == Visibility.Collapsed && otherpre.Visibility == Visibility.Collapsed)
                {
                    // The summary block hides only when all three channel blocks above are hidden.
                    // No 云闪付 pre-authorisation block exists, so that channel never affects this
                    // test.
                    sumpre.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // With the flag off, all four blocks are hidden, so none of them is filled or
                // printed later.
                wxpre.Visibility = Visibility.Collapsed;
                zfbpre.Visibility = Visibility.Collapsed;
                otherpre.Visibility = Visibility.Collapsed;
                sumpre.Visibility = Visibility.Collapsed;
            }
            //会员功能
            if (new ConfigBLL().OtherConfigQuery()?.is_member == true)
            {
                // The member flag is read from a fresh config query. Both member blocks are shown
                // or hidden together.
                member_recharge.Visibility = Visibility.Visible;
                member_balance.Visibility = Visibility.Visible;
            }
            else
            {
                // A null config result also lands here, since ?. yields null and null == true is
                // false.
                member_recharge.Visibility = Visibility.Collapsed;
                member_balance.Visibility = Visibility.Collapsed;
            }

            // Set once here. It later picks the banner, the column header, the extra separator and
            // the doubled padding.
            bool is80WdithPrint = false;

            // The width stored in ticketCenter's ticket config decides the layout.
            TicketInfoModel ticket_models = new TicketConfigBLL().Query(Cash.Model.Enum.PreStyle.ticketCenter);
            if (ticket_models.ticket_print_width == (int)Cash.Model.Enum.PrintPanelWidth.mm80)
            {
                // Window widths are in WPF device-independent units. 280 corresponds to the 80 mm
                // layout and 190 to the 58 mm one.
                this.Width = 280;//宽度80毫米
                is80WdithPrint = true;
                // Widened before the first separator is written, so every separator in the text
                // has the same length.
                line = line + "————————";
            }
            else
            {
                this.Width = 190;//宽度58毫米
            }

            
            // A custom merchant name is used only when the option is enabled and the name is
            // non-empty. Otherwise the logged-in merchant name is used.
            if (ticket_models.merchant_custom == (int)Cash.Model.Enum.QueryMethod.enable)
            {
                merchant_name.Text = string.IsNullOrEmpty(ticket_models.merchant_custom_name) ? GlobalData.loginInfo.merchant_name : ticket_models.merchant_custom_name;
            }
            else
            {
                merchant_name.Text = GlobalData.loginInfo.merchant_name;
            }
            // The merchant number is always the logged-in one, with no custom override.
            merchant_no.Text = GlobalData.loginInfo.merchant_no;





            // The text starts with a blank line before the banner.
            stringbuilder.Append("\n");
            // The longer asterisk banner goes with the wider 80 mm ticket.
            if (is80WdithPrint)
            {
                stringbuilder.Append("******************交易汇总单******************\n\n");
            }
            else
            {
                stringbuilder.Append("*********交易汇总单*********\n\n");
            }
            stringbuilder.Append("商户名称：");
            stringbuilder.Append(merchant_name.Text);
            stringbuilder.Append("\n");
            stringbuilder.Append("商户编号：");
            stringbuilder.Append(merchant_no.Text);
            stringbuilder.Append("\n");
            // A row needs both its RoleControl visibility and a non-empty value. The else branch
            // hides the label and the value together, so neither appears alone.
            if (store_name.Visibility == Visibility.Visible && !String.IsNullOrEmpty(param.storeName))
            {
                store_name_txt.Text = param.storeName;
                stringbuilder.Append("门店名称：");
                stringbuilder.Append(param.storeName);
                stringbuilder.Append("\n");
            }
            else
            {
                store_name.Visibility = Visibility.Collapsed;
                store_name_txt.Visibility = Visibility.Collapsed;
            }
            // The terminal row follows the same two-part rule as the store row.
            if (terminal_id.Visibility == Visibility.Visible && !String.IsNullOrEmpty(param.terminalno))
            {
                terminal_id_txt.Text = param.terminalno;
                stringbuilder.Append("终端编号：");
                stringbuilder.Append(param.terminalno);
                stringbuilder.Append("\n");
            }
            else
            {
                terminal_id.Visibility = Visibility.Collapsed;
                terminal_id_txt.Visibility = Visibility.Collapsed;
            }
            // The cashier row follows the same rule, with visibility coming only from XAML and the
            // userName check.
            if (nick_name.Visibility == Visibility.Visible && !String.IsNullOrEmpty(param.userName))
            {
                nick_name_txt.Text = param.userName;
                stringbuilder.Append("收银员：");
                stringbuilder.Append(param.userName);
                stringbuilder.Append("\n");
            }
            else
            {
                nick_name.Visibility = Visibility.Collapsed;
                nick_name_txt.Visibility = Visibility.Collapsed;
            }
            // Start and end times are always written, even when empty.
            start_time.Text = param.startDate;
            stringbuilder.Append("起始时间：");
            stringbuilder.Append(param.startDate);
            stringbuilder.Append("\n");
            end_time.Text = param.endDate;
            stringbuilder.Append("截止时间：");
            stringbuilder.Append(param.endDate);
            stringbuilder.Append("\n");
            stringbuilder.Append(line);
            stringbuilder.Append("\n");
            // The 80 mm column header is spaced to match the 16-space gap set on the next line.
            // Later rows use the widened gap.
            if (is80WdithPrint)
            {
                stringbuilder.Append("  类型            笔数          金额（元）\n");
                space = space + space80widthadd;
            }
            else
            {
                stringbuilder.Append("  类型    笔数     金额（元）\n");
            }

            // Only the 58 mm layout adds a separator under the column header.
            if (!is80WdithPrint)
            {
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }



            // Collection cents are rounded to int once here, and these values feed both the
            // channel rows and the settlement totals.
            int wx_money_int = string.IsNullOrWhiteSpace(collecData.Wx_Money) ? 0 : Convert.ToInt32(Double.Parse(collecData.Wx_Money));
            int zfb_money_int = string.IsNullOrWhiteSpace(collecData.Zfb_Money) ? 0 : Convert.ToInt32(Double.Parse(collecData.Zfb_Money));
            int ysf_money_int = string.IsNullOrWhiteSpace(collecData.Ysf_Money) ? 0 : Convert.ToInt32(Double.Parse(collecData.Ysf_Money));
            int other_money_int = string.IsNullOrWhiteSpace(collecData.Other_Money) ? 0 : Convert.ToInt32(Double.Parse(collecData.Other_Money));

            // Refund amounts are negated as read, so a stored "250" prints as "-2.50" and a stored
            // "-250" prints as "2.50".
            int refund_wx_money_int = string.IsNullOrWhiteSpace(refundData.Wx_Money) ? 0 : -Convert.ToInt32(Double.Parse(refundData.Wx_Money));
            int refund_zfb_money_int = string.IsNullOrWhiteSpace(refundData.Zfb_Money) ? 0 : -Convert.ToInt32(Double.Parse(refundData.Zfb_Money));
            int refund_ysf_money_int = string.IsNullOrWhiteSpace(refundData.Ysf_Money) ? 0 : -Convert.ToInt32(Double.Parse(refundData.Ysf_Money));
            int refund_other_money_int = string.IsNullOrWhiteSpace(refundData.Other_Money) ? 0 : -Convert.ToInt32(Double.Parse(refundData.Other_Money));


            // Counts are parsed only for the settlement totals. Channel rows print the raw strings
            // instead.
            int wx_count_int = string.IsNullOrWhiteSpace(collecData.Wx_Count) ? 0 : int.Parse(collecData.Wx_Count);
            int zfb_count_int = string.IsNullOrWhiteSpace(collecData.Zfb_Count) ? 0 : int.Parse(collecData.Zfb_Count);
            int ysf_count_int = string.IsNullOrWhiteSpace(collecData.Ysf_Count) ? 0 : int.Parse(collecData.Ysf_Count);
            int other_count_int = string.IsNullOrWhiteSpace(collecData.Other_Count) ? 0 : int.Parse(collecData.Other_Count);

            int refund_wx_count_int = string.IsNullOrWhiteSpace(refundData.Wx_Count) ? 0 : int.Parse(refundData.Wx_Count);
            int refund_zfb_count_int = string.IsNullOrWhiteSpace(refundData.Zfb_Count) ? 0 : int.Parse(refundData.Zfb_Count);
            int refund_ysf_count_int = string.IsNullOrWhiteSpace(refundData.Ysf_Count) ? 0 : int.Parse(refundData.Ysf_Count);
            int refund_other_count_int = string.IsNullOrWhiteSpace(refundData.Other_Count) ? 0 : int.Parse(refundData.Other_Count);

            // Each channel block fills its controls and appends three rows with the same padding
            // scheme. The 支付宝, 云闪付 and 其他 blocks below repeat it with their own fields.
            if (wx.Visibility == Visibility.Visible)
            {
                // The raw string is shown, so a null count prints nothing. ComputerSpace then
                // returns 0, and the full gap follows.
                wx.total_count.Text = collecData.Wx_Count;
                wx.total_fee.Text = ((decimal)wx_money_int / 100).ToString("0.00");
                wx.refund_count.Text = refundData.Wx_Count;
                wx.refund_fee.Text = ((decimal)refund_wx_money_int / 100).ToString("0.00");
                // For example, counts "5" and "2" give a total of "7", since TotalCount adds
                // refunds rather than subtracting them.
                wx.sum_count.Text = TotalCount(collecData.Wx_Count, refundData.Wx_Count).Replace(" ", "");
                // With collection "1000" and refund "300", the rows read 10.00, -3.00 and 7.00,
                // because TotalMoney subtracts the refund's absolute value.
                wx.sum_fee.Text = TotalMoney(collecData.Wx_Money, refundData.Wx_Money).Replace(" ", "");
                stringbuilder.Append("微信：\n");
                stringbuilder.Append("消费");
                stringbuilder.Append(space);
                stringbuilder.Append(collecData.Wx_Count);
                // With the 8-space gap, a count "12" gets 6 spaces after it, so count plus padding
                // always fills 8 characters and amounts line up.
                stringbuilder.Append(space.Substring(ComputerSpace(space, collecData.Wx_Count))); stringbuilder.Append(((decimal)wx_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("退款");
                stringbuilder.Append(space);
                stringbuilder.Append(refundData.Wx_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, refundData.Wx_Count))); stringbuilder.Append(((decimal)refund_wx_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("总计");
                stringbuilder.Append(space);
                stringbuilder.Append(wx.sum_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, wx.sum_count.Text))); stringbuilder.Append(wx.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // 支付宝 block: the same three rows as above, reading the counts back from the controls
            // just filled.
            if (zfb.Visibility == Visibility.Visible)
            {
                zfb.total_count.Text = collecData.Zfb_Count;
                zfb.total_fee.Text = ((decimal)zfb_money_int / 100).ToString("0.00");
                zfb.refund_count.Text = refundData.Zfb_Count;
                zfb.refund_fee.Text = ((decimal)refund_zfb_money_int / 100).ToString("0.00");
                zfb.sum_count.Text = TotalCount(collecData.Zfb_Count, refundData.Zfb_Count).Replace(" ", "");
                zfb.sum_fee.Text = TotalMoney(collecData.Zfb_Money, refundData.Zfb_Money).Replace(" ", "");
                stringbuilder.Append("支付宝：\n");
                stringbuilder.Append("消费");
                stringbuilder.Append(space);
                stringbuilder.Append(zfb.total_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, zfb.total_count.Text))); stringbuilder.Append(((decimal)zfb_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("退款");
                stringbuilder.Append(space);
                stringbuilder.Append(zfb.refund_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, zfb.refund_count.Text))); stringbuilder.Append(((decimal)refund_zfb_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("总计");
                stringbuilder.Append(space);
                stringbuilder.Append(zfb.sum_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, zfb.sum_count.Text))); stringbuilder.Append(zfb.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // 云闪付 block, with the same layout and sources as the other channels.
            if (ysf.Visibility == Visibility.Visible)
            {
                ysf.total_count.Text = collecData.Ysf_Count;
                ysf.total_fee.Text = ((decimal)ysf_money_int / 100).ToString("0.00");
                ysf.refund_count.Text = refundData.Ysf_Count;
                ysf.refund_fee.Text = ((decimal)refund_ysf_money_int / 100).ToString("0.00");
                ysf.sum_count.Text = TotalCount(collecData.Ysf_Count, refundData.Ysf_Count).Replace(" ", "");
                ysf.sum_fee.Text = TotalMoney(collecData.Ysf_Money, refundData.Ysf_Money).Replace(" ", "");

                stringbuilder.Append("云闪付：\n");
                stringbuilder.Append("消费");
                stringbuilder.Append(space);
                stringbuilder.Append(ysf.total_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, ysf.total_count.Text))); stringbuilder.Append(((decimal)ysf_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("退款");
                stringbuilder.Append(space);
                stringbuilder.Append(ysf.refund_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, ysf.refund_count.Text))); stringbuilder.Append(((decimal)refund_ysf_money_int / 100).ToString("0.00")); stringbuilder.Append("\n");
                stringbuilder.Append("总计");
                stringbuilder.Append(space);
                stringbuilder.Append(ysf.sum_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, ysf.sum_count.Text))); stringbuilder.Append(ysf.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // 其他 block. Its amount text is reused from the controls instead of being reformatted,
            // which gives the same string.
            if (other.Visibility == Visibility.Visible)
            {
                other.total_count.Text = collecData.Other_Count;
                other.total_fee.Text = ((decimal)other_money_int / 100).ToString("0.00");
                other.refund_count.Text = refundData.Other_Count;
                other.refund_fee.Text = ((decimal)refund_other_money_int / 100).ToString("0.00");
                other.sum_count.Text = TotalCount(collecData.Other_Count, refundData.Other_Count).Replace(" ", "");
                other.sum_fee.Text = TotalMoney(collecData.Other_Money, refundData.Other_Money).Replace(" ", "");
                stringbuilder.Append("其他：\n");
                stringbuilder.Append("消费");
                stringbuilder.Append(space);
                stringbuilder.Append(other.total_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, other.total_count.Text))); stringbuilder.Append(other.total_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("退款");
                stringbuilder.Append(space);
                stringbuilder.Append(other.refund_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, other.refund_count.Text))); stringbuilder.Append(other.refund_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("总计");
                stringbuilder.Append(space);
                stringbuilder.Append(other.sum_count.Text);
                stringbuilder.Append(space.Substring(ComputerSpace(space, other.sum_count.Text))); stringbuilder.Append(other.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // These sum all four channels whether or not their blocks are shown.
            sum.total_count.Text = (wx_count_int + zfb_count_int + ysf_count_int + other_count_int).ToString();
            sum.total_fee.Text = ((decimal)(wx_money_int + zfb_money_int + ysf_money_int + other_money_int) / 100).ToString("0.00");
            sum.refund_count.Text = (refund_wx_count_int + refund_zfb_count_int + refund_ysf_count_int + refund_other_count_int).ToString();
            // Refund totals add the already negated values, so positive stored refunds give a
            // negative total.
            sum.refund_fee.Text = ((decimal)(refund_wx_money_int + refund_zfb_money_int + refund_ysf_money_int + refund_other_money_int) / 100).ToString("0.00");
            // The settlement total comes from Param, not from the channel sums. Spaces are removed
            // first, but int.Parse still throws on a blank or decimal value. For example, "12345"
            // shows as "123.45".
            var MoneySum = int.Parse(param.moneySum.Replace(" ", ""));
            sum.sum_count.Text = param.countSum.Replace(" ", "");
            sum.sum_fee.Text = ((decimal)MoneySum / 100).ToString("0.00");
            // The settlement block is always appended, regardless of the sum control's visibility.
            stringbuilder.Append("结算总计：\n");
            stringbuilder.Append("消费");
            stringbuilder.Append(space);
            stringbuilder.Append(sum.total_count.Text);
            stringbuilder.Append(space.Substring(ComputerSpace(space, sum.total_count.Text))); stringbuilder.Append(sum.total_fee.Text); stringbuilder.Append("\n");
            stringbuilder.Append("退款");
            stringbuilder.Append(space);
            stringbuilder.Append(sum.refund_count.Text);
            stringbuilder.Append(space.Substring(ComputerSpace(space, sum.refund_count.Text))); stringbuilder.Append(sum.refund_fee.Text); stringbuilder.Append("\n");
            stringbuilder.Append("总计");
            stringbuilder.Append(space);
            // The count and its padding come from the same space-stripped countSum, so the padding
            // is measured on what is printed.
            stringbuilder.Append(param.countSum.Replace(" ", ""));
            stringbuilder.Append(space.Substring(ComputerSpace(space, param.countSum.Replace(" ", ""))));
            // This parses the unstripped moneySum with decimal.Parse. For a value with no inner
            // spaces, it matches sum.sum_fee above.
            stringbuilder.Append((decimal.Parse(param.moneySum) / 100).ToString("0.00"));
            stringbuilder.Append("\n");
            stringbuilder.Append(line);
            stringbuilder.Append("\n");

            // Each pre-authorisation block writes four count and amount pairs. ToYuan turns null
            // amounts into "0.00", but null counts print as empty.
            if (wxpre.Visibility == Visibility.Visible)
            {
                wxpre.total_count.Text = preData.Wx_Count;
                wxpre.total_fee.Text = ToYuan(preData.Wx_Money);
                wxpre.finish_count.Text = preFinishData.Wx_Count;
                wxpre.finish_fee.Text = ToYuan(preFinishData.Wx_Money);
                wxpre.cancel_count.Text = preCancelData.Wx_Count;
                wxpre.cancel_fee.Text = ToYuan(preCancelData.Wx_Money);
                wxpre.finishcancel_count.Text = preFinishCancelData.Wx_Count;
                wxpre.finishcancel_fee.Text = ToYuan(preFinishCancelData.Wx_Money);
                stringbuilder.Append("微信预授权：\n");
                // The two-character label takes the full gap.
                stringbuilder.Append("完成"); stringbuilder.Append(space); stringbuilder.Append(preData.Wx_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preData.Wx_Count))); stringbuilder.Append(wxpre.total_fee.Text); stringbuilder.Append("\n");
                // Every extra label character removes two padding spaces: two-, four- and
                // six-character labels get 8, 4 and 0 spaces at 58 mm, or 16, 12 and 8 at 80 mm.
                // This lines up the counts if each Chinese character prints two columns wide.
                stringbuilder.Append("完成成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preFinishData.Wx_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishData.Wx_Count))); stringbuilder.Append(wxpre.finish_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("撤销成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preCancelData.Wx_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preCancelData.Wx_Count))); stringbuilder.Append(wxpre.cancel_fee.Text); stringbuilder.Append("\n");
                // Substring(8) cuts four spaces more than the four-character labels, for the
                // six-character label.
                stringbuilder.Append("完成撤销成功"); stringbuilder.Append(space.Substring(8)); stringbuilder.Append(preFinishCancelData.Wx_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishCancelData.Wx_Count))); stringbuilder.Append(wxpre.finishcancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // 支付宝 pre-authorisation block, with the same four rows and label padding as above.
            if (zfbpre.Visibility == Visibility.Visible)
            {
                zfbpre.total_count.Text = preData.Zfb_Count;
                zfbpre.total_fee.Text = ToYuan(preData.Zfb_Money);
                zfbpre.finish_count.Text = preFinishData.Zfb_Count;
                zfbpre.finish_fee.Text = ToYuan(preFinishData.Zfb_Money);
                zfbpre.cancel_count.Text = preCancelData.Zfb_Count;
                zfbpre.cancel_fee.Text = ToYuan(preCancelData.Zfb_Money);
                zfbpre.finishcancel_count.Text = preFinishCancelData.Zfb_Count;
                zfbpre.finishcancel_fee.Text = ToYuan(preFinishCancelData.Zfb_Money);
                stringbuilder.Append("支付宝预授权：\n");
                stringbuilder.Append("完成"); stringbuilder.Append(space); stringbuilder.Append(preData.Zfb_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preData.Zfb_Count))); stringbuilder.Append(zfbpre.total_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preFinishData.Zfb_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishData.Zfb_Count))); stringbuilder.Append(zfbpre.finish_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("撤销成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preCancelData.Zfb_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preCancelData.Zfb_Count))); stringbuilder.Append(zfbpre.cancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成撤销成功"); stringbuilder.Append(space.Substring(8)); stringbuilder.Append(preFinishCancelData.Zfb_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishCancelData.Zfb_Count))); stringbuilder.Append(zfbpre.finishcancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // 其他 pre-authorisation block, with the same layout.
            if (otherpre.Visibility == Visibility.Visible)
            {
                otherpre.total_count.Text = preData.Other_Count;
                otherpre.total_fee.Text = ToYuan(preData.Other_Money);
                otherpre.finish_count.Text = preFinishData.Other_Count;
                otherpre.finish_fee.Text = ToYuan(preFinishData.Other_Money);
                otherpre.cancel_count.Text = preCancelData.Other_Count;
                otherpre.cancel_fee.Text = ToYuan(preCancelData.Other_Money);
                otherpre.finishcancel_count.Text = preFinishCancelData.Other_Count;
                otherpre.finishcancel_fee.Text = ToYuan(preFinishCancelData.Other_Money);
                stringbuilder.Append("其他预授权：\n");
                stringbuilder.Append("完成"); stringbuilder.Append(space); stringbuilder.Append(preData.Other_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preData.Other_Count))); stringbuilder.Append(otherpre.total_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preFinishData.Other_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishData.Other_Count))); stringbuilder.Append(otherpre.finish_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("撤销成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preCancelData.Other_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preCancelData.Other_Count))); stringbuilder.Append(otherpre.cancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成撤销成功"); stringbuilder.Append(space.Substring(8)); stringbuilder.Append(preFinishCancelData.Other_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishCancelData.Other_Count))); stringbuilder.Append(otherpre.finishcancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // The summary reads the Total fields of each source, not sums of the channel blocks
            // above.
            if (sumpre.Visibility == Visibility.Visible)
            {
                sumpre.total_count.Text = preData.Total_Count;
                sumpre.total_fee.Text = ToYuan(preData.Total_Money);
                sumpre.finish_count.Text = preFinishData.Total_Count;
                sumpre.finish_fee.Text = ToYuan(preFinishData.Total_Money);
                sumpre.cancel_count.Text = preCancelData.Total_Count;
                sumpre.cancel_fee.Text = ToYuan(preCancelData.Total_Money);
                sumpre.finishcancel_count.Text = preFinishCancelData.Total_Count;
                sumpre.finishcancel_fee.Text = ToYuan(preFinishCancelData.Total_Money);
                stringbuilder.Append("预授权汇总：\n");
                stringbuilder.Append("完成"); stringbuilder.Append(space); stringbuilder.Append(preData.Total_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preData.Total_Count))); stringbuilder.Append(sumpre.total_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preFinishData.Total_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishData.Total_Count))); stringbuilder.Append(sumpre.finish_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("撤销成功"); stringbuilder.Append(space.Substring(4)); stringbuilder.Append(preCancelData.Total_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preCancelData.Total_Count))); stringbuilder.Append(sumpre.cancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("完成撤销成功"); stringbuilder.Append(space.Substring(8)); stringbuilder.Append(preFinishCancelData.Total_Count);
                stringbuilder.Append(space.Substring(ComputerSpace(space, preFinishCancelData.Total_Count))); stringbuilder.Append(sumpre.finishcancel_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // Convert.ToDecimal returns 0 for a null string but throws FormatException for an
            // empty one, unlike the blank checks used for the channel rows.
            if (member_recharge.Visibility == Visibility.Visible)
            {
                member_recharge.wx_count.Text = MemberRechargeData.Wx_Count;
                member_recharge.wx_fee.Text = (Convert.ToDecimal(
                    MemberRechargeData.Wx_Money) / 100).ToString("0.00");
                member_recharge.zfb_count.Text = MemberRechargeData.Zfb_Count;
                member_recharge.zfb_fee.Text = (Convert.ToDecimal(MemberRechargeData.Zfb_Money) / 100).ToString("0.00");
                member_recharge.ysf_count.Text = MemberRechargeData.Ysf_Count;
                member_recharge.ysf_fee.Text = (Convert.ToDecimal(MemberRechargeData.Ysf_Money) / 100).ToString("0.00");
                member_recharge.qt_count.Text = MemberRechargeData.Other_Count;
                member_recharge.qt_fee.Text = (Convert.ToDecimal(MemberRechargeData.Other_Money) / 100).ToString("0.00");
                member_recharge.sum_count.Text = MemberRechargeData.Total_Count;
                member_recharge.sum_fee.Text = (Convert.ToDecimal(MemberRechargeData.Total_Money) / 100).ToString("0.00");
                stringbuilder.Append("会员充值："); stringbuilder.Append("\n");
                // Member rows put the full gap after the count as well, not ComputerSpace padding,
                // so the amount column shifts with the count's length.
                stringbuilder.Append("微信"); stringbuilder.Append(space); stringbuilder.Append(member_recharge.wx_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_recharge.wx_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("支付宝"); stringbuilder.Append(space); stringbuilder.Append(member_recharge.zfb_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_recharge.zfb_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("云闪付"); stringbuilder.Append(space); stringbuilder.Append(member_recharge.ysf_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_recharge.ysf_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("其他"); stringbuilder.Append(space); stringbuilder.Append(member_recharge.qt_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_recharge.qt_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("总计"); stringbuilder.Append(space); stringbuilder.Append(member_recharge.sum_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_recharge.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // Member balance rows come from MemberBalanceData, which must be set when the member
            // flag is on.
            if (member_balance.Visibility == Visibility.Visible)
            {
                member_balance.total_count.Text = MemberBalanceData.Total_balance_pay_num;
                member_balance.total_fee.Text = (Convert.ToDecimal(MemberBalanceData.Total_balance_pay_fee) / 100).ToString("0.00");
                member_balance.refund_count.Text = MemberBalanceData.Total_balance_refund_num;
                // The refund is negated like channel refunds, so a stored "500" prints as "-5.00".
                member_balance.refund_fee.Text = ((-Convert.ToDecimal(MemberBalanceData.Total_balance_refund_fee)) / 100).ToString("0.00");
                member_balance.sum_count.Text = MemberBalanceData.Total_balance_num;
                member_balance.sum_fee.Text = (Convert.ToDecimal(MemberBalanceData.Total_balance_fee) / 100).ToString("0.00");
                stringbuilder.Append("会员余额消费："); stringbuilder.Append("\n");
                // These rows use the same unpadded layout as the member recharge rows.
                stringbuilder.Append("消费"); stringbuilder.Append(space); stringbuilder.Append(member_balance.total_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_balance.total_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("退款"); stringbuilder.Append(space); stringbuilder.Append(member_balance.refund_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_balance.refund_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append("总计"); stringbuilder.Append(space); stringbuilder.Append(member_balance.sum_count.Text); stringbuilder.Append(space); stringbuilder.Append(member_balance.sum_fee.Text); stringbuilder.Append("\n");
                stringbuilder.Append(line);
                stringbuilder.Append("\n");
            }
            // The text ends with four blank lines after the last separator.
            stringbuilder.Append("\n\n\n\n");
        }
    }
}
