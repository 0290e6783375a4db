using System;
using System.Collections.Generic;
using Cash.Model;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.PCModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Cash.ViewModel.Detail
{
    /// <summary>
    /// 明细 - 汇总：today's trades of the logged-in cashier by pay type (PC_AggregationQuery), as the shift handover
    /// reads them.
    /// </summary>
    public class DetailCollectPageControlViewModel : ViewModelBase
    {
        private List<SummaryRecord> _dataList;
        public List<SummaryRecord> DataList
        {
            get => _dataList;
            set
            {
                _dataList = value;
                RaisePropertyChanged(() => DataList);
            }
        }

        private string _tipStr;
        public string TipStr
        {
            get => _tipStr;
            set
            {
                _tipStr = value;
                RaisePropertyChanged(() => TipStr);
            }
        }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd => _loadedCmd ?? (_loadedCmd = new RelayCommand(QueryMethod));

        private RelayCommand _queryCmd;
        public RelayCommand QueryCmd => _queryCmd ?? (_queryCmd = new RelayCommand(QueryMethod));

        private void QueryMethod()
        {
            var request = new StatisticsModel
            {
                begin_time = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"),
                end_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                user_id = GlobalData.loginInfo?.user_id
            };
            TaskExHelper.Run(() =>
            {
                string json = ViewModelLocator.Instance.Login.ServerInterface.PC_AggregationQuery(request);
                var summary = RequestHelper.ResponseCheck<CashierTransactionSummaryModel>(json);
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    DataList = summary.success ? summary.datalist : null;
                    TipStr = summary.success ? string.Empty : summary.return_msg;
                });
            });
        }
    }
}
