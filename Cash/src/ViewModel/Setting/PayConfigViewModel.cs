/*
 * Backs a payment settings screen. LoadedCmd fills the choice lists and copies a stored
 * PayConfigModel from PayMentBLL.Query into bindable properties, using defaults where stored text
 * is empty. SaveCmd runs DataValidation, builds a new model from the properties and writes it with
 * PayMentBLL.Update. A successful save replaces GlobalData.PayConfigModel and, if the scan-code
 * time differs from the value captured earlier, restarts the main view model's scan-code routine.
 * TryListenCmd plays a sample through SoundPlay at the slider volume, and all results are shown
 * through MessageControlManager with GlobalData.MinorToken.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Sound;
using Cash.Model;
using Cash.Model.Combobox;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cash.Model.PCModel;

namespace Cash.ViewModel.Setting
{
    public class PayConfigViewModel : ViewModelBase
    {
        /// <summary>
        /// Choices for the pay-success close setting. They are kept as strings so the stored
        /// pay_success_time text can be matched and saved directly; LoadedMethod defaults to "3000"
        /// when nothing is stored.
        /// </summary>
        ObservableCollection<string> cbSource = new ObservableCollection<string>
        {
             "500",
             "1000",
             "1500",
             "2000",
             "2500",
             "3000",
             "3500",
             "4000",
             "4500",
             "5000"
        };

        /// <summary>
        /// Choices for the scan-code time. LoadedMethod matches scan_code_time against these by
        /// exact string comparison and defaults to "60" when the stored text is empty.
        /// </summary>
        ObservableCollection<string> paycodetimeSource = new ObservableCollection<string>
        {
             "30",
             "60",
             "80",
             "120",
             "200",
             "300",
             "400",
             "500"
        };

        /// <summary>
        /// One data-access instance serves both the load query and the save update.
        /// </summary>
        PayMentBLL payMentBLL = new PayMentBLL();

        private bool receivablesPrinter;
        public bool ReceivablesPrinter
        {
            get { return receivablesPrinter; }
            set
            {
                receivablesPrinter = value;
                RaisePropertyChanged(() => ReceivablesPrinter);
            }
        }

        private bool refundPrinter;
        public bool RefundPrinter
        {
            get { return refundPrinter; }
            set
            {
                refundPrinter = value;
                RaisePropertyChanged(() => RefundPrinter);
            }
        }

        private bool prePayPrinter;
        public bool PrePayPrinter
        {
            get { return prePayPrinter; }
            set
            {
                prePayPrinter = value;
                RaisePropertyChanged(() => PrePayPrinter);
            }
        }

        private bool outputPayCode;
        public bool OutputPayCode
        {
            get { return outputPayCode; }
            set
            {
                outputPayCode = value;
                RaisePropertyChanged(() => OutputPayCode);
            }
        }

        private bool scanOpenSimple;
        public bool ScanOpenSimple
        {
            get { return scanOpenSimple; }
            set
            {
                scanOpenSimple = value;
                RaisePropertyChanged(() => ScanOpenSimple);
            }
        }

        private bool nomoneyOpenSimple;
        public bool NomoneyOpenSimple
        {
            get { return nomoneyOpenSimple; }
            set
            {
                nomoneyOpenSimple = value;
                RaisePropertyChanged(() => NomoneyOpenSimple);
            }
        }

        private bool paySuccessClose;
        public bool PaySuccessClose
        {
            get { return paySuccessClose; }
            set
            {
                paySuccessClose = value;
                RaisePropertyChanged(() => PaySuccessClose);
            }
        }

        private bool voiceStatus;
        public bool VoiceStatus
        {
            get { return voiceStatus; }
            set
            {
                voiceStatus = value;
                RaisePropertyChanged(() => VoiceStatus);
            }
        }

        private bool bigPay;
        public bool BigPay
        {
            get { return bigPay; }
            set
            {
                bigPay = value;
                RaisePropertyChanged(() => BigPay);
            }
        }

        /// <summary>
        /// Large-payment threshold as the user types it, in whole units. The database holds
        /// hundredths in big_pay_fee, so loading divides by 100 and saving multiplies by 100.
        /// </summary>
        private string moneyText;
        public string MoneyText
        {
            get { return moneyText; }
            set
            {
                moneyText = value;
                RaisePropertyChanged(() => MoneyText);
            }
        }

        /// <summary>
        /// Slider value. LoadedMethod parses voice_size into it and falls back to 50; SaveMethod
        /// truncates it to an integer string.
        /// </summary>
        private double voiceSize;
        public double VoiceSize
        {
            get { return voiceSize; }
            set
            {
                voiceSize = value;
                RaisePropertyChanged(() => VoiceSize);
            }
        }

        /// <summary>
        /// Must equal one of PayCodeTimeItemSource's strings to show as selected. A stored value
        /// that is not in the list makes Find return null, and that null is what a later save
        /// writes.
        /// </summary>
        private string payCodeTimeSelectedItem;
        public string PayCodeTimeSelectedItem
        {
            get
            {
                return payCodeTimeSelectedItem;
            }

            set
            {
                payCodeTimeSelectedItem = value;
                RaisePropertyChanged(() => PayCodeTimeSelectedItem);
            }
        }

        private ObservableCollection<string> paycodetimeItemSource;
        public ObservableCollection<string> PayCodeTimeItemSource
        {
            get
            {
                return paycodetimeItemSource;
            }

            set
            {
                paycodetimeItemSource = value;
                RaisePropertyChanged(() => PayCodeTimeItemSource);
            }
        }

        /// <summary>
        /// Follows the same matching rule as PayCodeTimeSelectedItem, but against cbSource.
        /// </summary>
        private string paySuccessCloseSelectedItem;
        public string PaySuccessCloseSelectedItem
        {
            get
            {
                return paySuccessCloseSelectedItem;
            }

            set
            {
                paySuccessCloseSelectedItem = value;
                RaisePropertyChanged(() => PaySuccessCloseSelectedItem);
            }
        }

        private ObservableCollection<string> paySuccessCloseItemsSource;
        public ObservableCollection<string> PaySuccessCloseItemsSource
        {
            get
            {
                return paySuccessCloseItemsSource;
            }

            set
            {
                paySuccessCloseItemsSource = value;
                RaisePropertyChanged(() => PaySuccessCloseItemsSource);
            }
        }

        private List<ComboboxModel> roundItemSource;
        public List<ComboboxModel> RoundItemSource
        {
            get { return roundItemSource; }
            set
            {
                roundItemSource = value;
                RaisePropertyChanged(() => RoundItemSource);
            }
        }

        /// <summary>
        /// Holds an element of GlobalData.RoundList; its value field is what gets stored as
        /// round_set.
        /// </summary>
        private ComboboxModel roundSelectedItem;
        public ComboboxModel RoundSelectedItem
        {
            get { return roundSelectedItem; }
            set
            {
                roundSelectedItem = value;
                RaisePropertyChanged(() => RoundSelectedItem);
            }
        }

        private RelayCommand loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                // Created on first read and cached, so later reads return the same instance until
                // the setter replaces it.
                return loadedCmd == null ? loadedCmd = new RelayCommand(() => { LoadedMethod(); }) : loadedCmd;
            }
            set
            {
                loadedCmd = value;
            }
        }

        private RelayCommand unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return unloadedCmd == null ? unloadedCmd = new RelayCommand(() => { UnloadedMethod(); }) : unloadedCmd;
            }
            set
            {
                unloadedCmd = value;
            }
        }

        private RelayCommand saveCmd;
        public RelayCommand SaveCmd
        {
            get
            {
                return saveCmd == null ? saveCmd = new RelayCommand(() => { SaveMethod(); }) : saveCmd;
            }
            set
            {
                saveCmd = value;
            }
        }

        private RelayCommand tryListenCmd;
        public RelayCommand TryListenCmd
        {
            get
            {
                return tryListenCmd == null ? tryListenCmd = new RelayCommand(() => { TryListenMethod(); }) : tryListenCmd;
            }
            set
            {
                tryListenCmd = value;
            }
        }
        /// <summary>
        /// Scales the slider value to the integer that SoundPlay.Audition takes, e.g. 50 becomes
        /// 500. Convert.ToInt32 rounds rather than truncates, so 4.56 gives 45.6, which becomes 46.
        /// </summary>
        private void TryListenMethod()
        {
            int voice_sizeTmp = Convert.ToInt32(VoiceSize * 10);
            SoundPlay.Audition(voice_sizeTmp);
        }

        /// <summary>
        /// Item sources are assigned before the query, so the combo boxes have lists even when no
        /// stored configuration exists. If the model is null, every other property keeps its
        /// current value.
        /// </summary>
        private void LoadedMethod()
        {
            PaySuccessCloseItemsSource = cbSource;
            PayCodeTimeItemSource = paycodetimeSource;
            RoundItemSource = GlobalData.RoundList;
            PayConfigModel model = payMentBLL.Query();
            if (model == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(model.round_set))
            {
                // Picks the rounding entry whose value equals round_set. If nothing matches, the
                // result is null and the next check falls back to the first entry.
                RoundSelectedItem = GlobalData.RoundList.Where(x => x.value.Equals(model.round_set)).FirstOrDefault();
            }
            // Also covers an empty round_set, where RoundSelectedItem still holds its previous
            // value, which is null on a first load.
            if (RoundSelectedItem == null)
            {
                RoundSelectedItem = GlobalData.RoundList[0];
            }

            if (!string.IsNullOrEmpty(model.scan_code_time))
            {
                PayCodeTimeSelectedItem = paycodetimeSource.ToList().Find(a => a.Equals(model.scan_code_time));
            }
            else
            {
                PayCodeTimeSelectedItem = paycodetimeSource.ToList().Find(a => a.Equals("60"));
            }
            // Snapshot of the selected scan-code time. SaveMethod compares against it to decide
            // whether scanning must be restarted.
            pay_success_time_old = PayCodeTimeSelectedItem;


            if (!string.IsNullOrEmpty(model.pay_success_time))
            {
                PaySuccessCloseSelectedItem = cbSource.ToList().Find(a => a.Equals(model.pay_success_time));
            }
            else
            {
                PaySuccessCloseSelectedItem = cbSource.ToList().Find(a => a.Equals("3000"));
            }
            // Flags are copied with no defaults, so each checkbox shows exactly the stored value.
            ReceivablesPrinter = model.receivable_printer;
            RefundPrinter = model.refund_printer;
            PrePayPrinter = model.pre_print;
            OutputPayCode = model.output_paycode;
            NomoneyOpenSimple = model.nomoney_open_simple;
            PaySuccessClose = model.pay_close_success;
            VoiceStatus = model.voice_status;
            if (!string.IsNullOrEmpty(model.voice_size))
            {
                VoiceSize = double.Parse(model.voice_size);
            }
            else
            {
                VoiceSize = 50;
            }

            BigPay = model.big_pay;
            // big_pay_fee holds hundredths, so "50000" gives a MoneyText of "500". An empty, zero
            // or negative stored value shows the default "500". int.Parse requires the stored text
            // to be an integer.
            if (!string.IsNullOrEmpty(model.big_pay_fee) && int.Parse(model.big_pay_fee) > 0)
            {
                MoneyText = (double.Parse(model.big_pay_fee) * 0.01).ToString();
            }
            else
            {
                MoneyText = "500";
            }
        }

        /// <summary>
        /// Scan-code time as last loaded or successfully saved; it is used only to detect a change
        /// when saving.
        /// </summary>
        string pay_success_time_old;
        private void SaveMethod()
        {
            // DataValidation shows its own message, so a failed check returns here with nothing
            // written.
            if (!DataValidation())
            {
                return;
            }
            // A new model is built rather than editing the loaded one. Fields not assigned below,
            // such as voice_size when voice is off or big_pay_fee when the large-payment check is
            // off, keep the new model's defaults in the update.
            PayConfigModel model = new PayConfigModel();
            model.receivable_printer = ReceivablesPrinter;
            model.refund_printer = RefundPrinter;
            model.pre_print = PrePayPrinter;
            model.output_paycode = OutputPayCode;
            model.nomoney_open_simple = NomoneyOpenSimple;
            model.pay_close_success = PaySuccessClose;
            model.voice_status = VoiceStatus;
            // Relies on LoadedMethod having set a rounding item; if Query returned null, nothing
            // was selected and the first rounding mode is used.
            model.round_set = RoundSelectedItem != null ? RoundSelectedItem.value : GlobalData.RoundList[0].value;
            if (VoiceStatus)
            {
                model.voice_size = ((int)VoiceSize).ToString();
            }

            model.big_pay = BigPay;
            if (BigPay)
            {
                // Converts the whole-unit entry to hundredths, e.g. "500" becomes "50000".
                // DataValidation has already required MoneyText to be a positive integer.
                model.big_pay_fee = (double.Parse(MoneyText) * 100).ToString();
            }
            model.pay_success_time = PaySuccessCloseSelectedItem;
            model.scan_code_time = PayCodeTimeSelectedItem;

            // The result of Update decides the rest. On success the global copy is replaced; on
            // failure only the message is shown.
            bool flag = payMentBLL.Update(model);
            if (flag)
            {
                GlobalData.PayConfigModel = model;
                // Only a changed scan-code time restarts scanning. The snapshot is updated first,
                // so saving the same value again does not restart it, and stop is called before
                // start.
                if (!string.Equals(pay_success_time_old, model.scan_code_time))
                {
                    pay_success_time_old = model.scan_code_time;
                    ViewModelLocator.Instance.MainVM.StopScanCodeMethod();
                    ViewModelLocator.Instance.MainVM.StartScanCodeMethod();
                }

                MessageControlManager.Show("保存成功", GlobalData.MinorToken);
            }
            else
            {
                MessageControlManager.Show("保存失败", GlobalData.MinorToken);
            }
        }

        /// <summary>
        /// Checks the amount only when BigPay is on, and accepts only a positive whole number.
        /// "500" passes, "0" and "-5" are rejected as not positive, and "12.5" or "abc" fail
        /// int.TryParse and get the general error message. Every rejection shows a message before
        /// returning false.
        /// </summary>
        private bool DataValidation()
        {
            if (BigPay)
            {
                int result;
                if (string.IsNullOrEmpty(MoneyText))
                {
                    MessageControlManager.Show("防大额金额不能为空", GlobalData.MinorToken);
                    return false;
                }
                else if (int.TryParse(MoneyText, out result))
                {
                    if (result <= 0)
                    {
                        MessageControlManager.Show("防大额金额不能小于或等于0", GlobalData.MinorToken);
                        return false;
                    }
                }
                else
                {
                    MessageControlManager.Show("防大额金额错误", GlobalData.MinorToken);
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Bound to UnloadedCmd; it takes no action when the view unloads.
        /// </summary>
        private void UnloadedMethod()
        {

        }
    }
}
