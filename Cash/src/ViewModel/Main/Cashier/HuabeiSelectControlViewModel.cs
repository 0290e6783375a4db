/*
 * Loads the Huabei instalment options for the current amount and hands the chosen one to the
 * payment page. On load it fetches the staged activity on a background task. When activity_status
 * is "1" and fenqi_range holds a "min-max" pair, business pricing is used, but only if the amount,
 * compared in fen, lies in that range; otherwise consumer pricing is used. The rate list is then
 * fetched and built on the UI thread without the 3-period entry. SetRate gives each entry a
 * per-period amount and fee. SelectOKMethod stores the chosen periods where
 * HuaBeiPageControlViewModel reads them on load, and passes on the amount and note.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.PayModel.Huabei;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cash.ViewModel.Main.Cashier
{
    /// <summary>
    /// 花呗分期选择页面控制
    /// </summary>
    public class HuabeiSelectControlViewModel:ViewModelBase
    {
        /// <summary>
        /// 服务器实例化
        /// </summary>
        private ServerManager Server;

        public HuabeiSelectControlViewModel()
        {

        }

        #region 属性
        private string _totalMoney;
        public string TotalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; RaisePropertyChanged(() => TotalMoney); }
        }

        //备注信息
        private string _noteInfo;
        /// <summary>
        /// Raises no PropertyChanged. SelectOKMethod forwards it to the payment page.
        /// </summary>
        public string NoteInfo
        {
            get { return _noteInfo; }
            set
            {
                _noteInfo = value;
            }
        }

        private ObservableCollection<RateModel> _rateList;
        public ObservableCollection<RateModel> RateList
        {
            get => _rateList;
            set
            {
                _rateList = value;
                RaisePropertyChanged(() => RateList);
            }
        }

        private RateModel _selectRateItem;
        public RateModel SelectRateItem
        {
            get => _selectRateItem;
            set
            {
                _selectRateItem = value;
                RaisePropertyChanged(() => SelectRateItem);
            }
        }

        private RelayCommand _loadedCmd;
        private RelayCommand _selectOKCmd;
       
        public RelayCommand LoadedCmd
        {
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                       {
                           LoadedMethod();

                       }));
            set => _loadedCmd = value;
        }

        public RelayCommand SelectOKCmd
        {
            get => _selectOKCmd ?? (_selectOKCmd = new RelayCommand(() =>
                       {
                           SelectOKMethod();

                       }));
            set => _selectOKCmd = value;
        }
        #endregion

        

        private void LoadedMethod()
        {
            // Clears the previous list and selection before the background fetch, so old rates
            // cannot be chosen while it runs.
            SelectRateItem = null;
            RateList = null;
            Server = ViewModelLocator.Instance.Login.ServerInterface;
            GetHuabeiActivity();
        }


        /// <summary>
        /// 花呗活动量，用于是否有贴息活动
        /// </summary>
        private void GetHuabeiActivity()
        {
            TaskExHelper.Run(() =>
            {
                // Runs on the task thread. This call and GetHuabeiRateList below block that
                // thread, not the UI.
                var resp = Server.Pay_HuabeiStagedActivities();
                if (string.IsNullOrEmpty(resp))
                {
                    MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.HuabeiSelectToken);
                    return;
                }

                // The response is first checked for success and then deserialized again to read
                // the activity fields.
                var systemVal = RequestHelper.ResponseCheck<HuabeiActivityModel>(resp);
                if (!systemVal.success)
                {
                    MessageControlManager.Show(systemVal.return_msg, GlobalData.HuabeiSelectToken);
                    return;
                }
                var actModel = JsonConvert.DeserializeObject<HuabeiActivityModel>(resp);
                //贴息
                if (actModel.activity_status == "1" && !string.IsNullOrEmpty(actModel.fenqi_range) && actModel.fenqi_range.Contains("-"))
                {
                    // Bounds are converted to fen. For range "10-50", min is 1000 and max is 5000,
                    // and TotalMoney "12.34" becomes 1234, which is inside the range, so business
                    // pricing applies.
                    var min = Convert.ToInt32(actModel.fenqi_range.Split('-')[0]) * 100;
                    var max = Convert.ToInt32(actModel.fenqi_range.Split('-')[1]) * 100;
                    var totalMoney = Convert.ToInt32((Convert.ToDouble(TotalMoney) * 100).ToString());
                    // An amount outside the range fetches no list at all; it does not fall back to
                    // consumer pricing.
                    if (totalMoney < min || totalMoney > max)
                    {
                        MessageControlManager.Show("超出商贴免息范围,无法获取费率", GlobalData.HuabeiSelectToken);
                        return;
                    }
                    GetHuabeiRateList(DiscountinterestStyle.business);
                    return;
                }
                else
                {
                    GetHuabeiRateList(DiscountinterestStyle.consumer);
                }
            });
        }

        /// <summary>
        /// 获取费率
        /// </summary>
        private void GetHuabeiRateList(DiscountinterestStyle style)
        {
            var resp = Server.Pay_HuabeiRateList();
            if (string.IsNullOrEmpty(resp))
            {
                MessageControlManager.Show("网络异常,请检查网络是否正常", GlobalData.HuabeiSelectToken);
                return;
            }

            // The rates arrive as a JSON string inside the response, so they are deserialized a
            // second time below. An empty inner string shows return_msg instead.
            var data = JsonConvert.DeserializeObject<HuabeiRateModel>(resp);
            if (string.IsNullOrEmpty(data?.rate_list_json))
            {
                MessageControlManager.Show(data?.return_msg, GlobalData.HuabeiSelectToken);
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() => 
            {
                // The bound collection is created and edited inside the dispatcher call, so every
                // change happens on the UI thread.
                RateList = JsonConvert.DeserializeObject<ObservableCollection<RateModel>>(data.rate_list_json);
                //删除3期
                if (RateList == null || RateList.Count <= 0) return;
                // When no entry has periods "3", Remove(null) returns false and the list is
                // unchanged.
                RateList.Remove(RateList.FirstOrDefault(p => p.periods == "3"));
                foreach (var item in RateList)
                {
                    SetRate(item, style);
                }
            }));
        }

        /// <summary>
        /// 设置手续费和月还金额
        /// </summary>
        /// <param name="model"></param>
        /// <param name="style"></param>
        private void SetRate(RateModel model,DiscountinterestStyle style)
        {
            var per = Convert.ToDouble(model?.periods);
            // Dividing by 10000 below means rate is given in hundredths of a percent: 230 means
            // 2.30%.
            var rate = Convert.ToDouble(model?.rate);
            var totalMoney = Convert.ToDouble(TotalMoney);
            string money = null, poundage = null; //计算
            if (style == DiscountinterestStyle.consumer)
            {
                // Total 1000, rate 230 and 6 periods give a fee of 23.00, so monthPrice is 1023
                // and price is 170.5. Money is "170.50" and poundage is round(23/6, 2), which is
                // 3.83. The two factors of 100 cancel, and Math.Floor cuts the result down to
                // whole fen.
                var monthPrice = Math.Round(totalMoney * (rate / 10000), 2) + totalMoney;
                var price = (monthPrice * 100) / (100 * per);
                money = (Math.Floor(price * 100) / 100).ToString("0.00");
                //产生的手续费 元
                poundage = Math.Round(totalMoney * (rate / 10000) / per, 2).ToString();
            }
            else if (style == DiscountinterestStyle.business)
            {
                // Business pricing splits only the principal: 1000 over 6 periods floors to
                // "166.66". Poundage is computed the same way as for consumer pricing.
                money = (Math.Floor((totalMoney / per) * 100) / 100).ToString("0.00");
                poundage = Math.Round(totalMoney * (rate / 10000) / per, 2).ToString();
            }
            model.money = money;
            model.poundage = poundage;
        }

        private void SelectOKMethod()
        {
            if (SelectRateItem == null) return;
            // HuaBeiPageControlViewModel.LoadedMethod reads this value into InstallmentStr, and
            // its PaymentMethod refuses to pay while it is empty.
            ViewModelLocator.Instance.CashierPageVM.HuaBeiResult = SelectRateItem.periods;
            ViewModelLocator.Instance.NavService.NavigateTo("MainWindow", "Huabei");
            ViewModelLocator.Instance.HuabeiPageVM.TotalMoney = TotalMoney;
            ViewModelLocator.Instance.HuabeiPageVM.NoteInfo = NoteInfo;
            ViewModelLocator.Instance.MainVM.CloseCashierPageMethod();
        }
    }
}
