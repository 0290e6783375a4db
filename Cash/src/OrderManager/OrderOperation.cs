/*
 * Records an order once per order number and then drives the receipt, the popup notice and the
 * voice announcement for it. OrderWarehousing does the duplicate check, the insert and the
 * configuration reads under a lock shared by all instances, and decides there whether to print or
 * show a popup. The slower steps run afterwards on a background task: fetching details from the
 * server, showing the notice on the UI thread, printing and speaking. Play and PrePlay build the
 * list of spoken items for SoundPlay. Play's wording depends on the OEM flag read when the
 * instance is created.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Sound;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.NoticeModel;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using static Cash.Model.Struct.StructModel;
using Cash.Service;
using Cash.ViewModel;
using Cash.ViewModel.Setting.Print;
using GalaSoft.MvvmLight.Threading;

namespace Cash.OrderManager
{
    public class OrderOperation
    {
        /// <summary>
        /// Static so that every instance shares it, including those created per MQTT message.
        /// Without it, two pushes of the same order could both pass the existence check and both
        /// insert.
        /// </summary>
        private static readonly object locker = new object();

        NoticeInfoModel infoModel;
        /// <summary>
        /// Set from the merchant record's is_oem being "1". It only changes how Play words its
        /// announcement.
        /// </summary>
        bool isOem = false;
        public OrderOperation()
        {
            var merchantInfoBLL = new MerchantInfoBLL().Query();
            isOem = merchantInfoBLL.is_oem == "1";
        }
        /// <summary>
        /// Captured when the instance is created. The order-details call below goes through ?., so
        /// a null service skips the call itself.
        /// </summary>
        ServerManager server = ViewModelLocator.Instance.Login.ServerInterface;
        ConfigBLL configBLL = new ConfigBLL();
        PayMentBLL payMentBLL = new PayMentBLL();
        OrderInfoBLL orderInfoBLL = new OrderInfoBLL();
        /// <summary>
        /// 扫码接收到消息处理
        /// </summary>
        /// <param name="model"></param>
        public void OrderWarehousing(OrderModel model, PayQueryModel payQueryModel = null)
        {

            var print = false;
            var popup = false;

            FlowingWaterDetail singelDetail = new FlowingWaterDetail();
            PreStyle tradeStyle = PreStyle.Pay;
            lock (locker)
            {
                //查询数据库,如果已存在则不再处理
                var exists = orderInfoBLL.OrderIsExists(model.out_trade_no);
                if (exists)
                {
                    return;
                }
                else
                {
                    // The order is stamped with the logged-in merchant number before the insert.
                    // An unknown order_type is still stored; it is only logged below.
                    model.merchant_no = GlobalData.loginInfo.merchant_no;
                    orderInfoBLL.Insert(model);
                }
                var payConfig = payMentBLL.Query();
                // Each branch sets print from its own payment-config switch: receivable printing,
                // refund printing or pre-auth printing.
                if (model.order_type == (int)OrderType.Normal_pay_flowWater)//支付
                {
                    #region 支付
                    if (payConfig.receivable_printer)
                    {
                        print = true;
                    }
                    if (payQueryModel != null)
                    {
                        tradeStyle = PreStyle.Pay;
                        singelDetail.order_type = "1";
                        // The query's return_msg is used when present; otherwise pay_status_msg is
                        // used.
                        singelDetail.pay_status_msg = !string.IsNullOrEmpty(payQueryModel.return_msg) ? payQueryModel.return_msg : payQueryModel.pay_status_msg;
                        singelDetail.total_fee = payQueryModel.total_fee;
                    }
                    #endregion
                }
                else if (model.order_type == (int)OrderType.Normal_refund_flowWater)//退款
                {
                    #region 退款
                    if (payConfig.refund_printer)
                    {
                        print = true;
                    }
                    if (payQueryModel != null)
                    {
                        tradeStyle = PreStyle.Refund;
                        singelDetail.order_type = "2";
                        singelDetail.pay_status_msg = !string.IsNullOrEmpty(payQueryModel.return_msg) ? payQueryModel.return_msg : payQueryModel.pay_status_msg;
                        // For refunds total_fee is preferred, and refund_fee is the fallback.
                        singelDetail.total_fee = !string.IsNullOrEmpty(payQueryModel.total_fee) ? payQueryModel.total_fee : payQueryModel.refund_fee;
                    }
                    #endregion
                }
                else if (model.order_type == (int)OrderType.PrePay)//预授权
                {
                    #region 预授权
                    if (payConfig.pre_print)
                    {
                        print = true;
                    }
                    if (payQueryModel != null)
                    {

                        if (!string.IsNullOrEmpty(payQueryModel.pay_status_code))
                        {
                            // Status codes map to receipt styles: 7 is authorised, 1 completed, 4
                            // completion cancelled and 5 cancelled. Any other code keeps the
                            // default Pay style, though the code and message are still copied.
                            switch (payQueryModel.pay_status_code)
                            {
                                case "7":
                                    tradeStyle = PreStyle.preAuthBar;
                                    singelDetail.order_amount = !string.IsNullOrEmpty(payQueryModel.total_fee) ? payQueryModel.total_fee : payQueryModel.order_amount;
                                    singelDetail.total_fee = payQueryModel.total_fee;
                                    break;
                                case "1":
                                    tradeStyle = PreStyle.preAuthFinish;
                                    // Completion prefers order_amount, falls back to total_fee and
                                    // also records final_amount; the other codes prefer total_fee.
                                    singelDetail.order_amount = !string.IsNullOrEmpty(payQueryModel.order_amount) ? payQueryModel.order_amount : payQueryModel.total_fee;
                                    singelDetail.total_fee = payQueryModel.total_fee;
                                    singelDetail.final_amount = payQueryModel.final_amount;
                                    break;
                                case "4":
                                    tradeStyle = PreStyle.preAuthFinishCancel;
                                    singelDetail.order_amount = !string.IsNullOrEmpty(payQueryModel.total_fee) ? payQueryModel.total_fee : payQueryModel.order_amount;
                                    singelDetail.total_fee = payQueryModel.total_fee;
                                    break;
                                case "5":
                                    tradeStyle = PreStyle.preAuthCancel;
                                    singelDetail.order_amount = !string.IsNullOrEmpty(payQueryModel.total_fee) ? payQueryModel.total_fee : payQueryModel.order_amount;
                                    singelDetail.total_fee = payQueryModel.total_fee;
                                    break;
                            }
                            singelDetail.pay_status_code = payQueryModel.pay_status_code;
                            singelDetail.pay_status_msg = payQueryModel.pay_status_msg;
                        }
                        // order_type "3" is set even when pay_status_code is empty.
                        singelDetail.order_type = "3";
                    }
                    #endregion
                }
                else
                {
                    Log4NetManager.WriteLog("其他订单类型：order_type=" + model.order_type);
                }
                // The popup decision comes from the message-window setting, whatever the order
                // type.
                var configInfo = configBLL.OtherConfigQuery();
                if (configInfo.msg_window)
                {
                    popup = true;
                }
            }
            // Everything after this runs outside the lock on a background task, so the caller
            // returns as soon as the order is stored.
            TaskExHelper.Run(() =>
            {
                if (payQueryModel != null)
                {
                    singelDetail.settle_time = payQueryModel.terminal_time;
                    singelDetail.merchant_name = payQueryModel.merchant_name;
                    singelDetail.merchant_no = payQueryModel.merchant_no;
                    singelDetail.terminal_no = payQueryModel.terminal_id;
                    // For refunds the refund number replaces the order number on the receipt, and
                    // refund_fee falls back to total_fee.
                    singelDetail.out_trade_no = !string.IsNullOrEmpty(payQueryModel.out_refund_no) ? payQueryModel.out_refund_no : payQueryModel.out_trade_no;
                    singelDetail.refund_fee = !string.IsNullOrEmpty(payQueryModel.refund_fee) ? payQueryModel.refund_fee : payQueryModel.total_fee;
                    singelDetail.pay_type = payQueryModel.pay_type;
                    singelDetail.attach = payQueryModel.attach;
                    singelDetail.operator_name = GlobalData.loginInfo.nick_name;
                    singelDetail.terminal_trace = payQueryModel.terminal_trace;
                    singelDetail.terminal_time = payQueryModel.terminal_time;
                    singelDetail.end_time = payQueryModel.end_time;
                    singelDetail.balance = payQueryModel.receipt_fee;
                    singelDetail.out_refund_no = payQueryModel.out_refund_no;
                }
                // Pushed orders that need a popup or a receipt drop the local detail and wait for
                // the server. There are up to four tries, each after a 2-second sleep, so about 8
                // seconds at most before giving up. Without popup or print, or for orders that
                // were not pushed, the local detail is used as it is.
                if ((popup || print) && model.is_push)
                {
                    singelDetail = null;
                    for (int i = 0; i <= 3; i++)
                    {
                        Thread.Sleep(2000);
                        var ownerInfo = server?.PC_OrderDetails(model.out_trade_no);
                        var resp = RequestHelper.ResponseCheck<SingleOrderInfoModel>(ownerInfo);
                        if (resp.success)
                        {
                            singelDetail = resp.singel_detail;
                            // The server detail's order type is overwritten with the local one and
                            // the style is worked out again. Type "2" gives refund; type "3" maps
                            // status 1, 4 and 5 as above and treats any other code as authorised.
                            singelDetail.order_type = model.order_type.ToString();
                            if (singelDetail.order_type == "2")
                            {
                                tradeStyle = PreStyle.Refund;
                            }
                            else if (singelDetail.order_type == "3")
                            {
                                switch (singelDetail.pay_status_code)
                                {
                                    case "1":
                                        tradeStyle = PreStyle.preAuthFinish;
                                        break;
                                    case "4":
                                        tradeStyle = PreStyle.preAuthFinishCancel;
                                        break;
                                    case "5":
                                        tradeStyle = PreStyle.preAuthCancel;
                                        break;
                                    default:
                                        tradeStyle = PreStyle.preAuthBar;
                                        break;
                                }
                            }
                            break;
                        }
                    }

                }
                // Null only when every server try failed; popup, print and voice are then all
                // skipped.
                if (singelDetail == null)
                {
                    Log4NetManager.WriteLog("查询订单失败");
                    return;
                }

                if (popup)
                {
                    // Created on the background thread and filled on the UI thread. Only the three
                    // known order types get a status text, and pre-auth takes its text from the
                    // description of PreauthStatus.
                    infoModel = new NoticeInfoModel();
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        switch (model.order_type)
                        {
                            case (int)OrderType.Normal_pay_flowWater:
                                infoModel.PayStatusStr = "收款";
                                break;
                            case (int)OrderType.Normal_refund_flowWater:
                                infoModel.PayStatusStr = "退款";
                                break;
                            case (int)OrderType.PrePay:
                                infoModel.PayStatusStr = StringHelper.GetEnumDesc(model.PreauthStatus);
                                break;
                        }
                        infoModel.OrderNumber = model.out_trade_no;
                        infoModel.PayTime = model.terminal_time;
                        infoModel.TotalMoney = model.total_fee;
                        infoModel.SingelDetail = singelDetail;
                        infoModel.TradeStyle = tradeStyle;
                        var ctrlInfo = new ControlBLL();
                        // The display time comes from the control settings, read when the notice
                        // is built.
                        infoModel.WaitTime = ctrlInfo.Query().msg_show_time;
                        Notice.Show(infoModel);
                    });
                }
                //打印
                if (print)
                {
                    var printProvider = new PrintProvider();
                    // Prints automatically in the style worked out above.
                    printProvider.StartPrint(singelDetail, tradeStyle, PrintMode.Auto);
                }

                // Voice follows the global voice switch, not the payment config read inside the
                // lock. Pre-auth orders use PrePlay and all others use Play.
                if (GlobalData.PayConfigModel.voice_status)
                {
                    if (model.order_type != (int)OrderType.PrePay)
                        Play(model);
                    else
                        PrePlay(model);
                }
            });
        }
        /// <summary>
        /// 预授权播报
        /// </summary>
        /// <param name="model"></param>
        private void PrePlay(OrderModel model)
        {
            var play = new List<PlayStruct>();
            switch (model.PreauthStatus)
            {
                case PreauthStatus.Preauth:
                    play.Add(new PlayStruct() { msg = "预授权成功" });
                    break;
                case PreauthStatus.Complete:
                    play.Add(new PlayStruct() { msg = "预授权完成成功" });
                    break;
                case PreauthStatus.Cancel:
                    play.Add(new PlayStruct() { msg = "预授权撤销成功" });
                    break;
                case PreauthStatus.CompleteCancel:
                    play.Add(new PlayStruct() { msg = "预授权完成撤销成功" });
                    break;
            }
            play.Add(new PlayStruct() { msg = model.total_fee, is_money = true });
            SoundPlay.Play(play, model.out_trade_no, "");
        }
        /// <summary>
        /// 播报订单处理
        /// </summary>
        /// <param name="model"></param>
        private void Play(OrderModel model)
        {
            var play = new List<PlayStruct>();
            if (!isOem)
            {
                if (model.order_type == (int)OrderType.Normal_pay_flowWater)
                {
                    play.Add(new PlayStruct() { msg = "扫呗到账" });
                    play.Add(new PlayStruct() { msg = model.total_fee, is_money = true });
                }
                else if (model.order_type == (int)OrderType.Normal_refund_flowWater)
                {
                    play.Add(new PlayStruct() { msg = "扫呗退款成功" });
                }
            }
            else
            {
                if (model.order_type == (int)OrderType.Normal_pay_flowWater)
                {
                    if (File.Exists(PathHelper.BrandDownLoadPath))
                    {
                        play.Add(new PlayStruct() { external_file = PathHelper.BrandDownLoadPath });
                    }
                    
                    play.Add(new PlayStruct() { msg = "收款" });
                    play.Add(new PlayStruct() { msg = model.total_fee, is_money = true });
                }
                else if (model.order_type == (int)OrderType.Normal_refund_flowWater)
                {

                    if (File.Exists(PathHelper.BrandDownLoadPath))
                    {
                        play.Add(new PlayStruct() { external_file = PathHelper.BrandDownLoadPath });
                    }
                    play.Add(new PlayStruct() { msg = "退款成功" });
                }
            }
            SoundPlay.Play(play, model.out_trade_no, "");
        }

    }
}
