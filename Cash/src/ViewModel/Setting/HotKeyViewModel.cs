/*
 * Backs a settings view where fifteen shortcut strings, one per action, are edited, checked,
 * registered through HotKeyProvider.Instance and stored through HotKeyBLL. LoadedCmd hides every
 * tip and copies the stored HotKeyModel into the bound string properties. SaveCmd rejects
 * duplicate values and any clash with the multi-area recognition shortcut. It then unregisters the
 * old keys, registers the current ones, and writes the record back only if every registration
 * succeeded. Each string property has a paired Visibility: it is shown when registering that key
 * fails and hidden when the key is cleared, and clearing a property unregisters its old key at
 * once. UnloadedCmd re-registers the on-screen values when they differ from storage, and contnet,
 * _mk and _key are scratch state that every parse overwrites.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Setting;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cash.ViewModel.Setting
{
    public class HotKeyViewModel : ViewModelBase
    {
        #region
     
        /// <summary>
        /// Current shortcut text for each action, bound to the editor; an empty value means the
        /// action has no shortcut. GetList, RegisterHotKey and UnloadedMethod read these fields
        /// directly, bypassing the setters, so they see exactly what the view last wrote.
        /// </summary>
        string _showPay = "";
        string _refund = "";
        string _detail = "";
        string _worksettlement = "";
        string _printeragain = "";
        string _prelicensing = "";
        string _handoverout = "";
        string _printstatic = "";
        string _printdetail = "";
        string _printlasthand = "";
        string _simpleCash = "";
        /// <summary>
        /// The four member shortcut fields have no initializer, unlike the fields above; they are
        /// first filled when InitData copies the stored record.
        /// </summary>
        string _memberPay; 
        string _memberPayDetail; 
        string _memberRecharge;
        string _memberRechargeDetail;
        /// <summary>
        /// Scratch text holding the last shortcut with its trailing '+' removed; every unregister
        /// and register step overwrites it just before parsing.
        /// </summary>
        string contnet = "";
        /// <summary>
        /// _mk and _key receive the modifier and key parsed by HotKeyHelper.GetKey and are passed
        /// straight to HotKeyProvider.Instance; like contnet, each parse replaces the previous
        /// values.
        /// </summary>
        private ModifierKeys _mk;
        private Key _key;

        //快捷键提示框
        private Visibility simpleCashVisibility;
        /// <summary>
        /// One tip per shortcut. RegisterHotKey sets it Visible when registering that shortcut
        /// fails, while the setters and HiddenTips set it Hidden, which keeps the tip's layout
        /// space. The fields start at the enum default, Visible, until HiddenTips runs.
        /// </summary>
        private Visibility showPayVisibility;
        private Visibility refundVisibility;
        private Visibility detailVisibility;
        private Visibility repeatPrintVisibility;
        private Visibility workHandoverVisibility;
        private Visibility prelicensingVisibility;
        private Visibility handOveroutVisibility;
        private Visibility printStaticVisibility;
        private Visibility printDetailVisibility;
        private Visibility printLasthandVisibility;

        /// <summary>
        /// Starts Visible. The Worksettlement setter and HiddenTips switch it to Collapsed when
        /// that shortcut is empty, so the bound element takes no layout space. The setter restores
        /// Visible as soon as any text is entered.
        /// </summary>
        private Visibility handOvervis = Visibility.Visible;
        #region
        /// <summary>
        /// Each tip property stores the value and raises PropertyChanged so the bound view updates;
        /// there is no equality check, so assigning the same value notifies again.
        /// </summary>
        public Visibility ShowPayVisibility
        {
            get { return showPayVisibility; }
            set
            {
                showPayVisibility = value;
                RaisePropertyChanged("ShowPayVisibility");
            }
        }
        public Visibility PrelicensingVisibility
        {
            get { return  prelicensingVisibility; }
            set
            {
                prelicensingVisibility = value;
                RaisePropertyChanged("PrelicensingVisibility");
            }
        }
        public Visibility RefundVisibility
        {
            get { return refundVisibility; }
            set
            {
                refundVisibility = value;
                RaisePropertyChanged("RefundVisibility");
            }
        }
        public Visibility DetailVisibility
        {
            get { return detailVisibility; }
            set
            {
                detailVisibility = value;
                RaisePropertyChanged("DetailVisibility");
            }
        }
        public Visibility RepeatPrintVisibility
        {
            get { return repeatPrintVisibility; }
            set
            {
                repeatPrintVisibility = value;
                RaisePropertyChanged("RepeatPrintVisibility");
            }
        }

        /// <summary>
        /// The member tip properties raise change notification through MVVM Light's expression
        /// overload, which takes the property name from the lambda instead of a string literal, so
        /// a rename keeps the notification in step.
        /// </summary>
        public Visibility MemberPayDetailVisibility
        {
            get { return memberPayDetailVisibility; }
            set
            {
                memberPayDetailVisibility = value;
                RaisePropertyChanged(() => MemberPayDetailVisibility);
            }
        }
        public Visibility MemberPayVisibility
        {
            get { return memberPayVisibility; }
            set
            {
                memberPayVisibility = value;
                RaisePropertyChanged(() => MemberPayVisibility);
            }
        }
        public Visibility MemberRechargeVisibility
        {
            get { return memberRechargeVisibility; }
            set
            {
                memberRechargeVisibility = value;
                RaisePropertyChanged(() => MemberRechargeVisibility);
            }
        }
        public Visibility MemberRechargeDetailVisibility
        {
            get { return memberRechargeDetailVisibility; }
            set
            {
                memberRechargeDetailVisibility = value;
                RaisePropertyChanged(() => MemberRechargeDetailVisibility);
            }
        }
        /// <summary>
        /// Backing fields for the four member tip properties above; like the other tip fields they
        /// begin as Visible.
        /// </summary>
        private Visibility memberPayDetailVisibility;
        private Visibility memberRechargeDetailVisibility;
        private Visibility memberPayVisibility;
        private Visibility memberRechargeVisibility;
        public Visibility SimpleCashVisibility
        {
            get { return simpleCashVisibility; }
            set
            {
                simpleCashVisibility = value;
                RaisePropertyChanged("SimpleCashVisibility");
            }
        }
        public Visibility WorkHandoverVisibility
        {
            get { return workHandoverVisibility; }
            set
            {
                workHandoverVisibility = value;
                RaisePropertyChanged("WorkHandoverVisibility");
            }
        }
        public Visibility HandOverOutVisibility
        {
            get { return handOveroutVisibility; }
            set
            {
                handOveroutVisibility = value;
                RaisePropertyChanged("HandOverOutVisibility");
            }
        }
        public Visibility PrintStaticVisibility
        {
            get { return printStaticVisibility; }
            set
            {
                printStaticVisibility = value;
                RaisePropertyChanged("PrintStaticVisibility");
            }
        }
        public Visibility PrintDetailVisibility
        {
            get { return printDetailVisibility; }
            set
            {
                printDetailVisibility = value;
                RaisePropertyChanged("PrintDetailVisibility");
            }
        }
        public Visibility PrintLastHandVisibility
        {
            get { return printLasthandVisibility; }
            set
            {
                printLasthandVisibility = value;
                RaisePropertyChanged("PrintLastHandVisibility");
            }
        }

        public Visibility HandOverVis
        {
            get { return handOvervis; }
            set
            {
                handOvervis = value;
                RaisePropertyChanged("HandOverVis");
            }
        }
        #endregion
        /// <summary>
        /// 查看余额快捷键
        /// </summary>
        public string ShowPay
        {
            get { return _showPay; }
            set
            {
                // Clearing the shortcut hides its tip and unregisters the old key right away.
                // CancellationSingle runs before the field is overwritten, so it still sees the
                // old value, both as its argument and inside GetList. Non-empty values are only
                // stored here; registration waits for save or unload.
                if (string.IsNullOrEmpty(value))
                {
                    ShowPayVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_showPay);
                }
              
                _showPay = value;
                RaisePropertyChanged(() => ShowPay);
            }
        }
        /// <summary>
        /// 预授权快捷键
        /// </summary>
        public string Prelicensing
        {
            get { return _prelicensing; }
            set
            {
                // Same clear-and-unregister rule as ShowPay: an empty value hides the tip and
                // drops the key held until now, while new text is kept without registering it.
                if (string.IsNullOrEmpty(value))
                {
                    PrelicensingVisibility=System.Windows.Visibility.Hidden;
                    CancellationSingle(_prelicensing);
                }
                _prelicensing = value;
                RaisePropertyChanged("Prelicensing");
            }
        }
        public string Refund
        {
            get { return _refund; }
            set
            {
                // Refund, Detail, SimpleCash and Printeragain follow the same pattern, each hiding
                // its own tip when emptied.
                if (string.IsNullOrEmpty(value))
                {
                    RefundVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_refund);
                }
                _refund = value;
                RaisePropertyChanged("Refund");
            }
        }
        public string Detail
        {
            get { return _detail; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    DetailVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_detail);
                }
                _detail = value;
                RaisePropertyChanged("Detail");
            }
        }
        public string SimpleCash
        {
            get { return _simpleCash; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SimpleCashVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_simpleCash);
                }
                _simpleCash = value;
                RaisePropertyChanged("SimpleCash");
            }
        }
        public string Worksettlement
        {
            get { return _worksettlement; }
            set
            {
                // Emptying the work-settlement shortcut also empties the four shortcuts tied to it
                // through their own setters. Each of those hides its tip and unregisters its old
                // key before this one is unregistered. Example: with Worksettlement 'F8' and
                // PrintStatic 'F9', clearing Worksettlement sets PrintStatic to empty, which
                // unregisters F9, and then F8 is unregistered.
                if (string.IsNullOrEmpty(value))
                {
                    WorkHandoverVisibility =Visibility.Hidden;
                    HandOverVis = System.Windows.Visibility.Collapsed;
                    HandOverOut = string.Empty;
                    PrintStatic = string.Empty;
                    PrintDetail = string.Empty;
                    PrintLastHand = string.Empty;
                    CancellationSingle(_worksettlement);
                }
                else
                {
                    // Any non-empty value shows the HandOverVis element again; the four dependent
                    // shortcuts stay empty until re-entered.
                    HandOverVis = System.Windows.Visibility.Visible;
                }
                _worksettlement = value;
                RaisePropertyChanged("Worksettlement");
            }
        }
        public string Printeragain
        {
            get { return _printeragain; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    RepeatPrintVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_printeragain);
                }
                _printeragain = value;
                RaisePropertyChanged("Printeragain");
            }
        }

        public string MemberPayDetail
        {
            get { return _memberPayDetail; }
            set
            {
                // Member shortcuts follow the same clear-and-unregister pattern but notify through
                // the lambda overload.
                if (string.IsNullOrEmpty(value))
                {
                    MemberPayDetailVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_memberPayDetail);
                }
                _memberPayDetail = value;
                RaisePropertyChanged(() => MemberPayDetail);
            }
        }
        public string MemberPay
        {
            get { return _memberPay; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    MemberPayVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_memberPay);
                }
                _memberPay = value;
                RaisePropertyChanged(() => MemberPay);
            }
        }

        public string MemberRecharge
        {
            get { return _memberRecharge; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    MemberRechargeVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_memberRecharge);
                }
                _memberRecharge = value;
                RaisePropertyChanged(() => MemberRecharge);
            }
        }
        public string MemberRechargeDetail
        {
            get { return _memberRechargeDetail; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    MemberRechargeDetailVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_memberRechargeDetail);
                }
                _memberRechargeDetail = value;
                RaisePropertyChanged(() => MemberRechargeDetail);
            }
        }

        public string HandOverOut
        {
            get { return _handoverout; }
            set
            {
                // This setter also runs when Worksettlement is cleared, so a cleared
                // work-settlement shortcut removes this one as well; PrintStatic, PrintDetail and
                // PrintLastHand behave the same way.
                if (string.IsNullOrEmpty(value))
                {
                    HandOverOutVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_handoverout);
                }
                _handoverout = value;
                RaisePropertyChanged("HandOverOut");
            }
        }
        public string PrintStatic
        {
            get { return _printstatic; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    PrintStaticVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_printstatic);
                }
                _printstatic = value;
                RaisePropertyChanged("PrintStatic");
            }
        }
        public string PrintDetail
        {
            get { return _printdetail; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    PrintDetailVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_printdetail);
                }
                _printdetail = value;
                RaisePropertyChanged("PrintDetail");
            }
        }
        public string PrintLastHand
        {
            get { return _printlasthand; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    PrintLastHandVisibility = System.Windows.Visibility.Hidden;
                    CancellationSingle(_printlasthand);
                }
                _printlasthand = value;
                RaisePropertyChanged("PrintLastHand");
            }
        }

        #endregion
        #region
        /// <summary>
        /// 加载命令
        /// </summary>
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                // Created lazily on first read, so every binding shares one instance; the public
                // setter can replace it.
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedHotKeyMethod();
                    });
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        /// <summary>
        /// 卸载命令
        /// </summary>
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                // Same lazy creation as LoadedCmd; the command only forwards to UnloadedMethod.
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    });
                }
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }
        /// <summary>
        /// 保存命令
        /// </summary>
        private RelayCommand _saveCmd;
        public RelayCommand SaveCmd
        {
            get
            {
                // Same lazy creation; the command forwards to SaveHotKeyCmd, which validates
                // before anything is registered.
                if (_saveCmd == null)
                {
                    _saveCmd = new RelayCommand(() =>
                    {
                        SaveHotKeyCmd();
                    });
                }
                return _saveCmd;
            }
            set { _saveCmd = value; }
        }
        #endregion

        # region

        /// <summary>
        /// 构造函数
        /// </summary>
        public HotKeyViewModel()
        {
        }

        /// <summary>
        /// 窗体隐藏事件
        /// </summary>
        private void UnloadedMethod()
        {
            // Snapshot of the on-screen values in the HotKeyModel shape used by storage. Unlike
            // RegisterHotKey, the values are copied without trimming a trailing '+'.
            HotKeyModel hk = new HotKeyModel();
            hk.visual = _showPay;
            hk.refund = _refund;
            hk.detail = _detail;
            hk.work_sett = _worksettlement;
            hk.print_last_ticket = _printeragain;
            hk.prelicensing = _prelicensing;
            hk.handover_quit = _handoverout;
            hk.print_static = _printstatic;
            hk.print_detail = _printdetail;
            hk.print_last_hand = _printlasthand;
            hk.simple_cash = _simpleCash;
            hk.member_pay=_memberPay;
            hk.member_pay_detail=_memberPayDetail;
            hk.member_recharge=_memberRecharge;
            hk.member_recharge_detail =_memberRechargeDetail;
            // The on-screen values can differ from storage when the user edited without saving or
            // a save did not complete; Command.CompareType decides whether they match.
            HotKeyModel hotKeyData = new HotKeyBLL().GetHotKey();
            bool isEqual = Command.CompareType(hk, hotKeyData);
            if (!isEqual)
            {
                // When they differ, every stored key is unregistered and the on-screen values are
                // registered instead. The model filled by RegisterHotKey is discarded, so storage
                // keeps the old record while the keys registered now follow the screen.
                CancellationHotkey();
                HotKeyModel hkSave;
                RegisterHotKey(out hkSave);
            }
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void LoadedHotKeyMethod()
        {
            // Tips are hidden first so no failure marker from a previous visit remains; InitData
            // then copies storage into the properties.
            HiddenTips();
            InitData();
        }
        private void HiddenTips()
        {
            ShowPayVisibility = System.Windows.Visibility.Hidden;
            PrelicensingVisibility = System.Windows.Visibility.Hidden;
            RefundVisibility = System.Windows.Visibility.Hidden;
            DetailVisibility = System.Windows.Visibility.Hidden;
            RepeatPrintVisibility = System.Windows.Visibility.Hidden;
            WorkHandoverVisibility = System.Windows.Visibility.Hidden;
            HandOverOutVisibility = System.Windows.Visibility.Hidden;
            PrintStaticVisibility = System.Windows.Visibility.Hidden;
            PrintDetailVisibility = System.Windows.Visibility.Hidden;
            PrintLastHandVisibility = System.Windows.Visibility.Hidden;
            // Checked before InitData runs, so on a first load Worksettlement is still empty and
            // the element collapses. InitData's Worksettlement assignment then sets HandOverVis to
            // match the stored value. When called from SaveHotKeyCmd, the current value decides
            // instead.
            if (string.IsNullOrEmpty(Worksettlement))
            {
                HandOverVis = System.Windows.Visibility.Collapsed;
            }
            SimpleCashVisibility = System.Windows.Visibility.Hidden;
            MemberPayVisibility = System.Windows.Visibility.Hidden;
            MemberRechargeVisibility = System.Windows.Visibility.Hidden;
            MemberPayDetailVisibility = System.Windows.Visibility.Hidden;
            MemberRechargeDetailVisibility = System.Windows.Visibility.Hidden;

        }
        private void InitData()
        {
            // Values go through the setters, so a stored empty value hides the tip and unregisters
            // whatever the property held from an earlier load of this view model.
            HotKeyModel hk = new HotKeyBLL().GetHotKey();
            ShowPay = hk.visual;
            Refund = hk.refund;
            Detail = hk.detail;
            Printeragain = hk.print_last_ticket;
            Prelicensing = hk.prelicensing;
            SimpleCash = hk.simple_cash;
            // Worksettlement is assigned before its four dependents. If it is empty, its setter
            // clears them, and the following lines then load their stored values, so the stored
            // dependents are what remain.
            Worksettlement = hk.work_sett;
            HandOverOut = hk.handover_quit;
            PrintStatic = hk.print_static;
            PrintDetail = hk.print_detail;
            PrintLastHand = hk.print_last_hand;
            MemberPay = hk.member_pay;
            MemberRecharge = hk.member_recharge;
            MemberPayDetail = hk.member_pay_detail;
            MemberRechargeDetail = hk.member_recharge_detail;
        }
         
        private List<string> GetList()
        {
            // Fixed order of the fifteen in-memory shortcut strings, used for duplicate checks and
            // bulk unregistering. It reads fields, not storage, and may contain empty or null
            // entries that callers filter out.
            return new List<string>() { _showPay, _refund, _detail, _worksettlement, _printeragain, _prelicensing, _handoverout, _printstatic, _printdetail, _printlasthand, _simpleCash, _memberPay, _memberRecharge, _memberPayDetail, _memberRechargeDetail };
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        private void SaveHotKeyCmd()
        {
            // Rejects the save when any non-empty value occurs twice. Example: Refund 'F3' and
            // Detail 'F3' form one group of count 2, so repeatItems.Count is 1 and the message is
            // shown. The comparison is on raw strings, before the trailing '+' is trimmed.
            List<IGrouping<string, string>> repeatItems = GetList().Where(x => !string.IsNullOrEmpty(x)).GroupBy(x => x).Where(x => x.Count() > 1).ToList();
            if (repeatItems.Count > 0)
            {
                Win.MessageControlManager.Show("快捷键重复,请修正后再保存", GlobalData.MinorToken);
                return;
            }
            //判断快捷键是否多区域识别占用
            DiscernModel model = new DiscernBLL().QueryDiscernInfo();
            // All four conditions must hold: recognition is enabled, its type is
            // DiscernType.MultipleArea, its shortcut is non-blank, and that exact string appears
            // among the current values. A match names the clashing key in the message and stops
            // the save.
            if (model.is_discern && model.discern_type == DiscernType.MultipleArea && !string.IsNullOrWhiteSpace(model.MultipleAreaInfo.shortcut_key)
                    && GetList().Contains(model.MultipleAreaInfo.shortcut_key))
            {
                Win.MessageControlManager.Show("快捷键" + model.MultipleAreaInfo.shortcut_key + "被多区域识别占用", GlobalData.MinorToken);
                return;
            }
            // Tips are cleared only after validation passes, so a rejected save leaves the
            // previous tips on screen; RegisterHotKey then re-shows the tip of each key that
            // fails.
            HiddenTips();
            SaveHotKeyData();
        }


        /// <summary>
        /// 保存快捷键
        /// </summary>
        private bool SaveHotKeyData()
        {
            // Returns true only when every non-empty shortcut registered and the record was
            // stored; any exception is logged and reported, and false is returned.
            try {
                //先将全部快捷键全部取消注册
                CancellationHotkey();
                // A second pass unregisters the current on-screen keys, which may already be
                // registered when UnloadedMethod applied unsaved edits. Keys that were never
                // registered make Unregister return false, which only produces a log line.
                List<string> aList =GetList();
                foreach (string a in aList)
                {
                    if (!string.IsNullOrEmpty(a))
                    {
                        contnet = a.TrimEnd('+');
                        HotKeyHelper.GetKey(out _mk, out _key, contnet);
                        bool unRegister = HotKeyProvider.Instance.Unregister(_mk, _key);
                        if (!unRegister)
                        {
                            Log4NetManager.WriteLog(string.Format("{0} +{1}快捷键注销失败", _mk,  _key));
                        }
                    }
                }

                HotKeyModel hk = new HotKeyModel();
                // RegisterHotKey keeps going past failures, so every failing tip becomes visible
                // in one pass.
                bool isRegister = RegisterHotKey(out hk);
                if (isRegister)
                {
                    // Storage is written only after a fully successful registration, so a partial
                    // failure leaves the stored record unchanged.
                    new HotKeyBLL().SetHotKey(hk);
                    MessageControlManager.Show("快捷键保存成功", GlobalData.MinorToken);
                    return true;
                 
                }
                //如果存在失败的快捷键
                CancellationHotkey();
                // CancellationHotkey above reads the stored record, which this method has not
                // changed, and false is returned with the failing tips left visible.
                return false;
            }
            catch (Exception e)
            {
                Log4NetManager.WriteLog("快捷键保存异常"+e);
                MessageControlManager.Show("快捷键保存异常", GlobalData.MinorToken);
            }
            return false;
        }

        /// <summary>
        /// 注销快捷键
        /// </summary>
        private void CancellationHotkey()
        {
            // Works from storage, not the on-screen fields. Each non-empty stored shortcut is
            // trimmed, parsed and unregistered, and a false result is logged without stopping the
            // loop. The list holds the same fifteen entries, in the same order, as GetList.
            HotKeyModel hk = new HotKeyBLL().GetHotKey();
            List<string> aList = new List<string>() { hk.visual, hk.refund, hk.detail, hk.work_sett, hk.print_last_ticket, hk.prelicensing, hk.handover_quit, hk.print_static, hk.print_detail, hk.print_last_hand, hk.simple_cash , hk.member_pay, hk.member_recharge, hk.member_pay_detail, hk.member_recharge_detail };
            foreach (string a in aList)
            {
                if (!string.IsNullOrEmpty(a))
                {
                    contnet = a.TrimEnd('+');
                    HotKeyHelper.GetKey(out _mk, out _key, contnet);
                    bool unRegister = HotKeyProvider.Instance.Unregister(_mk, _key);
                    if (!unRegister)
                    {
                        Log4NetManager.WriteLog(string.Format("{0} +{1}快捷键注销失败", _mk, _key));
                    }
                }
            }
        }
        /// <summary>
        /// 注销单个快捷键 
        /// </summary>
        private void CancellationSingle(string keys)
        {
            // An empty old value has nothing to unregister, as on the first assignment from
            // InitData while the field is still empty.
            if (string.IsNullOrEmpty(keys))
            {
                return;
            }
            // The check spans the whole list, so a duplicate pair anywhere skips the unregister.
            // The old value is still in its field here: clearing one of two 'F5' entries finds F5
            // twice and leaves it registered for the other entry.
            List<IGrouping<string, string>> repeatItems = GetList().Where(x => !string.IsNullOrEmpty(x)).GroupBy(x => x).Where(x => x.Count() > 1).ToList();
            if (repeatItems.Count > 0)
            {
                return;
            }

            // Trailing '+' is removed before parsing, the same as in every other register and
            // unregister path.
            contnet = keys.TrimEnd('+');
            HotKeyHelper.GetKey(out _mk, out _key, contnet);
            bool unRegister = HotKeyProvider.Instance.Unregister(_mk, _key);
            if (!unRegister)
            {
                Log4NetManager.WriteLog(string.Format("{0} +{1}快捷键注销失败", _mk, _key));
            }
        }

        /// <summary>
        /// 注册快捷键
        /// </summary>
        /// <returns></returns>
        private bool RegisterHotKey(out HotKeyModel hk)
        {
            // Starts true and only ever turns false. Each shortcut is processed in a fixed order:
            // a non-empty trimmed value is parsed and registered, and a failure clears this flag
            // and shows that shortcut's tip. Processing continues to the next shortcut either way.
            bool isRegister = true;
            // The stored record supplies the old key to unregister when a shortcut is now empty.
            HotKeyModel hotKeyModel = new HotKeyBLL().GetHotKey();
            hk = new HotKeyModel();
            // Trimming turns a value such as 'Ctrl+F2+' into 'Ctrl+F2' before parsing, and the
            // trimmed text is what goes into hk and, after a full success, into storage.
            contnet = _showPay.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    ShowPayVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                // An empty shortcut unregisters the stored key for the same action; the return
                // value is not checked here, unlike in CancellationHotkey.
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.visual);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            // hk receives the value whether or not registration succeeded; the caller decides from
            // the returned flag whether to store it.
            hk.visual = _showPay.TrimEnd('+');

            // The blocks below repeat the same steps. Each uses its own tip property for failures
            // and its own field of the stored record when the shortcut is empty.
            contnet = _refund.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    RefundVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.refund);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.refund = _refund.TrimEnd('+');

            contnet = _detail.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    DetailVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.detail);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.detail = _detail.TrimEnd('+');


            contnet = _prelicensing.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    PrelicensingVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.prelicensing);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.prelicensing = _prelicensing.TrimEnd('+');

            contnet = _printeragain.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    RepeatPrintVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.print_last_ticket);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.print_last_ticket = _printeragain.TrimEnd('+');

            contnet = _simpleCash.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    SimpleCashVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.simple_cash);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.simple_cash = _simpleCash.TrimEnd('+');

            // Work settlement is registered after SimpleCash and before its four dependent
            // shortcuts; a failure here shows WorkHandoverVisibility.
            contnet = _worksettlement.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    WorkHandoverVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.work_sett);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.work_sett = _worksettlement.TrimEnd('+');

            contnet = _handoverout.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    HandOverOutVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.handover_quit);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.handover_quit = _handoverout.TrimEnd('+');


            contnet = _printstatic.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    PrintStaticVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.print_static);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.print_static = _printstatic.TrimEnd('+');

            contnet = _printdetail.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    PrintDetailVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.print_detail);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.print_detail = _printdetail.TrimEnd('+');

            contnet = _printlasthand.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    PrintLastHandVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.print_last_hand);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.print_last_hand = _printlasthand.TrimEnd('+');
            //会员充值快捷键
            contnet = _memberRecharge.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    MemberRechargeVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.member_recharge);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            // The member shortcuts run in the order recharge, pay, recharge detail, pay detail,
            // which differs from GetList; the outcome is the same because every block runs and
            // only sets its own tip and field of hk.
            hk.member_recharge = _memberRecharge.TrimEnd('+');
            //会员消费快捷键
            contnet = _memberPay.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    MemberPayVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.member_pay);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.member_pay = _memberPay.TrimEnd('+');
            //会员充值明细快捷键
            contnet = _memberRechargeDetail.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    MemberRechargeDetailVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.member_recharge_detail);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.member_recharge_detail = _memberRechargeDetail.TrimEnd('+');
            //会员消费明细快捷键
            contnet = _memberPayDetail.TrimEnd('+');
            if (!string.IsNullOrEmpty(contnet))
            {
                HotKeyHelper.GetKey(out _mk, out _key, contnet);
                bool register = HotKeyProvider.Instance.Register(_mk, _key);
                if (!register)
                {
                    isRegister = false;
                    MemberPayDetailVisibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                HotKeyHelper.GetKey(out _mk, out _key, hotKeyModel.member_pay_detail);
                HotKeyProvider.Instance.Unregister(_mk, _key);
            }
            hk.member_pay_detail = _memberPayDetail.TrimEnd('+');

            // True only if no Register call in this method returned false; shortcuts left empty
            // never make it false.
            return isRegister;
        }
        #endregion
    }
}
