/*
 * Drives the payment-recognition settings page. It loads the stored recognition settings and lets
 * the user pick a recognition mode. It puts that mode's settings control into the window and
 * starts or stops recognition. LoadedMethod must run first, because it keeps the window and the
 * stored DiscernModel that SelectChangeMethod and the start path read. Changing the selection
 * builds a new IDiscern for the mode and puts it in the window's settings host. Starting validates
 * and saves that control, writes the mode and flags through DiscernBLL, and calls
 * DiscernManager.Start. ElementIsEnabled and the Visibility properties switch the page between its
 * running and stopped layouts.
 */
using System.Timers;
using System.Windows;
using Cash.Common.Global;
using Cash.CashControls.Setting;
using Cash.Core.Database.BLL;
using Cash.Discern;
using Cash.Helper;
using Cash.Interfaces;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;


namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// 收款速度
    /// </summary>
    public class CashSpeedViewModel : ViewModelBase
    {
        /// <summary>
        /// 区域识别
        /// </summary>
        private IDiscern discern;

        /// <summary>
        /// 之前设置的识别参数数据
        /// </summary>
        DiscernModel discernModel;

        /// <summary>
        /// 元素是否可用
        /// </summary>
        private bool elementIsEnabled;

        /// <summary>
        /// bll
        /// </summary>
        private DiscernBLL discernBLL = new DiscernBLL();

        /// <summary>
        /// curwin
        /// </summary>
        private Views.Setting.SettingPaySpeed curWin;

        /// <summary>
        /// 是否启动
        /// </summary>
        public bool ElementIsEnabled
        {
            // False while recognition is running, which locks the mode choice and options.
            // LoadedMethod, StartIdentifyMethod and CloseIdentifyMethod set it.
            get { return elementIsEnabled; }
            set { elementIsEnabled = value; this.RaisePropertyChanged(() => ElementIsEnabled); }
        }

        /// <summary>
        /// 选择项
        /// </summary>
        public int SelectIndex
        {
            // Setting the index only notifies the view. The mode's settings control is rebuilt
            // only when SelectionChangeCommand runs or LoadedMethod calls SelectChangeMethod. A
            // value of -1 means nothing is selected, and StartIdentifyMethod rejects it.
            get { return _selectIndex; }
            set { _selectIndex = value; RaisePropertyChanged(() => this.SelectIndex); }
        }
        /// <summary>
        /// 识别类型
        /// </summary>
        public DiscernType DiscernType
        {
            // Casts the index straight to the enum, so the order of items in the selector must
            // match the DiscernType values. This property raises no change notification of its
            // own.
            get { return (DiscernType)SelectIndex; }
        }
        /// <summary>
        /// 快捷收款确认
        /// </summary>
        public bool FastPayConfirm
        {
            get { return fastPayConfirm; }
            set { fastPayConfirm = value; this.RaisePropertyChanged(() => FastPayConfirm); }
        }
        /// <summary>
        /// 识别中文
        /// </summary>
        public bool IdentifyChinese
        {
            get { return identifyChinese; }
            set { identifyChinese = value; this.RaisePropertyChanged(() => IdentifyChinese); }
        }
        /// <summary>
        /// 防干扰
        /// </summary>
        public bool PreventDisturb
        {
            get { return preventDisturb; }
            set { preventDisturb = value; this.RaisePropertyChanged(() => PreventDisturb); }
        }
        /// <summary>
        /// 识别开启可见性
        /// </summary>
        public Visibility IsStartVisual
        {
            get { return isStartVisual; }
            set { isStartVisual = value; this.RaisePropertyChanged(() => IsStartVisual); }
        }
        /// <summary>
        /// 提示框的可见性
        /// </summary>
        public Visibility TipVisual
        {
            get { return tipVisual; }
            set { tipVisual = value; this.RaisePropertyChanged(() => TipVisual); }
        }
        /// <summary>
        /// 按钮的可见性
        /// </summary>
        public Visibility BtnViusal
        {
            get { return btnViusal; }
            set { btnViusal = value; this.RaisePropertyChanged(() => BtnViusal); }
        }
        /// <summary>
        /// 快捷确认页面可见性
        /// </summary>
        public Visibility FastPayConfirmVisual
        {
            get { return fastPayConfirmVisual; }
            set { fastPayConfirmVisual = value; this.RaisePropertyChanged(() => FastPayConfirmVisual); }
        }
        /// <summary>
        /// 识别中文可见性
        /// </summary>
        public Visibility IdentifyChineseVisual
        {
            get { return identifyChineseVisual; }
            set { identifyChineseVisual = value; this.RaisePropertyChanged(() => IdentifyChineseVisual); }
        }
        /// <summary>
        /// 防干扰可见性
        /// </summary>
        public Visibility PreventDisturbVisual
        {
            get { return preventDisturbVisual; }
            set { preventDisturbVisual = value; this.RaisePropertyChanged(() => PreventDisturbVisual); }
        }
        /// <summary>
        /// Shown only for the OCR and Feature modes. SelectChangeMethod collapses it first on every
        /// selection change.
        /// </summary>
        public Visibility EnlargeVisual
        {
            get { return enlargeVisual; }
            set { enlargeVisual = value; this.RaisePropertyChanged(() => EnlargeVisual); }
        }
        /// <summary>
        /// 显示区域
        /// </summary>
        public object DisplayArea
        {
            get { return displayArea; }
            set { displayArea = value; this.RaisePropertyChanged(() => DisplayArea); }
        }
        #region 绑定命令
        /// <summary>
        /// Backing fields for the bindable properties above. Each setter raises PropertyChanged on
        /// every assignment, even when the value has not changed.
        /// </summary>
        int _selectIndex;
        bool fastPayConfirm;
        bool identifyChinese;
        bool preventDisturb;
        Visibility isStartVisual;
        Visibility tipVisual;
        Visibility btnViusal;
        Visibility fastPayConfirmVisual;
        Visibility identifyChineseVisual;
        Visibility preventDisturbVisual;
        Visibility enlargeVisual;
        object displayArea;

        /// <summary>
        /// 加载页面
        /// </summary>
        private RelayCommand<Views.Setting.SettingPaySpeed> _loadedCmd;
        public RelayCommand<Views.Setting.SettingPaySpeed> LoadedCmd
        {
            get
            {
                // Created on first read and reused afterwards. The command parameter is the
                // SettingPaySpeed window, which LoadedMethod keeps for later use.
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand<Views.Setting.SettingPaySpeed>(
                        o =>
                        {
                            LoadedMethod(o);

                        });
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }

        /// <summary>
        /// 卸载页面
        /// </summary>
        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                    _unloadedCmd = new RelayCommand(
                        () =>
                        {
                            UnloadedMethod();

                        });
                return _unloadedCmd;
            }
            set
            {
                _unloadedCmd = value;
            }
        }

        /// <summary>
        /// 选择项改变
        /// </summary>
        private RelayCommand _selectionChangeCommand;
        public RelayCommand SelectionChangeCommand
        {
            get
            {
                if (_selectionChangeCommand == null)
                    _selectionChangeCommand = new RelayCommand(
                        () =>
                        {
                            // Rebuilds the settings control for the newly selected mode, which the
                            // SelectIndex setter alone does not do.
                            SelectChangeMethod();
                        });
                return _selectionChangeCommand;
            }
            set
            {
                _selectionChangeCommand = value;
            }
        }

        /// <summary>
        /// 开始识别
        /// </summary>
        private RelayCommand startIdentifyCmd;
        public RelayCommand StartIdentifyCmd
        {
            get
            {
                if (startIdentifyCmd == null)
                    startIdentifyCmd = new RelayCommand(
                        () =>
                        {
                            StartIdentifyMethod();
                        });
                return startIdentifyCmd;
            }
            set
            {
                startIdentifyCmd = value;
            }
        }
        /// <summary>
        /// 停止识别
        /// </summary>
        private RelayCommand closeIdentifyCmd;
        public RelayCommand CloseIdentifyCmd
        {
            get
            {
                if (closeIdentifyCmd == null)
                    closeIdentifyCmd = new RelayCommand(
                        () =>
                        {
                            CloseIdentifyMethod();
                        });
                return closeIdentifyCmd;
            }
            set
            {
                closeIdentifyCmd = value;
            }
        }
        #endregion

        #region 命令方法
        private void LoadedMethod(Views.Setting.SettingPaySpeed win)
        {
            // Stored first, because SelectChangeMethod (called at the end) writes to the window's
            // confirmation switch and settings host.
            curWin = win;
            //查询之前存储的配置
            discernModel = discernBLL.QueryDiscernInfo();
            // If recognition is already running, the page opens locked on the stored mode with the
            // start button hidden. Otherwise it opens editable at index 0.
            if (discernModel.is_discern)
            {
                ElementIsEnabled = false;
                IsStartVisual = Visibility.Collapsed;
                SelectIndex = (int)discernModel.discern_type;
            }
            else
            {
                ElementIsEnabled = true;
                SelectIndex = 0;
            }
            // Must come after the query above, since SelectChangeMethod reads
            // discernModel.is_discern.
            SelectChangeMethod();
        }
        private void UnloadedMethod()
        {
            // Drops the window's settings host when the page unloads. curWin must already have
            // been set by LoadedMethod.
            curWin.discernSettingCtr = null;
        }
        private void SelectChangeMethod()
        {
            // Resets every option to its baseline on each call, so options shown by the previous
            // mode do not carry over. The switch below then turns on only what the selected mode
            // uses.
            BtnViusal = Visibility.Visible;
            TipVisual = Visibility.Collapsed;
            EnlargeVisual = Visibility.Collapsed;
            IdentifyChineseVisual = Visibility.Collapsed;
            PreventDisturbVisual = Visibility.Collapsed;
            FastPayConfirmVisual = Visibility.Visible;
            //关闭时进入页面显示未开启的状态，此时无状态可显示，手动隐藏
            if (!discernModel.is_discern)
            {
                // When recognition is off, the confirmation switch is cleared here and turned back
                // on only for OCR and SuperOCR, so only those modes default to payment
                // confirmation. While recognition runs, the switch keeps its current state.
                curWin.imageDiscernSwitch.PayConfirmIsChecked = false;
            }
            switch (DiscernType)
            {
                case DiscernType.Default:
                    TipVisual = Visibility.Visible;
                    BtnViusal = Visibility.Collapsed;
                    FastPayConfirmVisual = Visibility.Collapsed;
                    // Default has no settings control, so the host is emptied. StartIdentifyMethod
                    // returns before calling Check or Save for this mode.
                    discern = null;
                    break;
                case DiscernType.OCR:
                    //通用模式
                    discern = new OcrModel(1);
                    IdentifyChineseVisual = Visibility.Visible;
                    PreventDisturbVisual = Visibility.Visible;
                    EnlargeVisual = Visibility.Visible;
                    if (!discernModel.is_discern)
                    {
                        curWin.imageDiscernSwitch.PayConfirmIsChecked = true;
                    }
                    break;
                case DiscernType.Window:
                    //Win
                    discern = new WinModel();
                    break;
                case DiscernType.VirtualSerialPort:
                    //虚拟串口
                    discern = new VirtualSerialPortModel();
                    break;
                case DiscernType.Feature:
                    //识别并快速匹配图像
                    IdentifyChineseVisual = Visibility.Visible;
                    PreventDisturbVisual = Visibility.Visible;
                    EnlargeVisual = Visibility.Visible;
                    discern = new FeatureModel();
                    break;
                case DiscernType.SerialPort:
                    //读取串口数据
                    discern = new SerialPortModel();
                    break;
                case DiscernType.SuperOCR:
                    //OCR超级模式
                    discern = new SuperOcrModel();
                    if (!discernModel.is_discern)
                    {
                        curWin.imageDiscernSwitch.PayConfirmIsChecked = true;
                    }
                    break;
                case DiscernType.MultipleArea:
                    discern = new MultipleArea();
                    // MultipleArea hides the fast-confirmation option that the baseline shows.
                    FastPayConfirmVisual = Visibility.Collapsed;
                    break;
                default:
                    // An index outside the listed modes leaves discern unchanged, so the previous
                    // mode's control is put back in the host.
                    break;
            }
            // Each selection change assigns a newly built control, so edits made in the previous
            // mode's control are not carried over.
            curWin.discernSettingCtr.Content = discern;
        }
        private void CloseIdentifyMethod()
        {
            IsStartVisual = Visibility.Visible;
            //关闭识别并调整界面
            discernBLL.UpdateDisCernInfo<bool>(DisCernInfo.IsDiscern, false);
            ElementIsEnabled = true;
            DiscernManager.Stop();
            //显示默认的0.00。以保证下一次进入可正常显示为已停止的状态
            Timer timer = new Timer(1000);
            timer.AutoReset = false;
            timer.Elapsed += (sender, e) =>
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the update to the
                // SuspensionVM total is marshalled to the UI thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
                    //销毁定时器
                    if (timer != null)
                    {
                        // The timer is stopped and disposed after its single tick, so each stop
                        // creates and releases its own timer.
                        timer.Stop();
                        timer.Dispose();
                    }
                });
            };
            timer.Start();
        }
        private void StartIdentifyMethod()
        {
            // A WPF selector reports -1 when nothing is selected. Without this check, the cast in
            // DiscernType would yield a value outside the listed modes.
            if (_selectIndex == -1)
            {
                MessageControlManager.Show("请选择模式", GlobalData.MinorToken);
                return;
            }
            // discern is null for Default, so this branch only clears the stored flag. It returns
            // without starting recognition or changing the page layout.
            if (DiscernType == DiscernType.Default)
            {
                discernBLL.UpdateDisCernInfo<bool>(DisCernInfo.IsDiscern, false);
                return;
            }
            // Check validates the mode's settings. On failure its Msg is shown, and nothing is
            // saved or started.
            if (!discern.Check())
            {
                MessageControlManager.Show(discern.Msg, GlobalData.MinorToken);
                return;
            }
            //保存数据
            discernBLL.UpdateDisCernInfo<bool>(DisCernInfo.IsMoneyConfirm, curWin.imageDiscernSwitch.PayConfirmIsChecked);
            GlobalData.discernParam.moneyConfirm = curWin.imageDiscernSwitch.PayConfirmIsChecked;
            discern.Save();
            //启动识别并调整界面
            ElementIsEnabled = false;
            IsStartVisual = Visibility.Collapsed;
            // The mode is stored as the raw index. LoadedMethod casts it back when the page
            // reopens while recognition is running.
            discernBLL.UpdateDisCernInfo<int>(DisCernInfo.DiscernType, SelectIndex);
            //开启识别并调整界面
            discernBLL.UpdateDisCernInfo<bool>(DisCernInfo.IsDiscern, true);
            // Started only after the confirmation flag, the mode's settings, the mode and the
            // IsDiscern flag have all been stored.
            DiscernManager.Start();
        }
        #endregion
    }
}
