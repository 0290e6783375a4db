/*
 * Backs the table-clearing settings page. It loads the stored clearing rules and shows one
 * RecordingControl per pay type inside a stack panel. It saves the rules together with a shared
 * interval and an auto-clear switch. LoadedMethod must run first, because it supplies the panel
 * that every other method searches or changes. Adding and removing controls goes through the two
 * event handlers, which keep the buttons in step through UpdateBtn. Save runs CheckData, writes
 * the auto-clear flag through ControlBLL, and replaces the stored rules through CleartPlatBLL with
 * rows built from each control's recorded data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cash.Core.Database.BLL;
using Cash.CashControls.Setting;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using Cash.Views.Setting.ClearPlat;

namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// 清台机制
    /// </summary>
    public class ClearPlatViewModel : ViewModelBase
    {
        /// <summary>
        /// 默认的间隔时间
        /// </summary>
        public string intervalTime;

        /// <summary>
        /// 间隔时间
        /// </summary>
        public string IntervalTime
        {
            get { return _currentPayStyleText; }
            set { _currentPayStyleText = value; this.RaisePropertyChanged(() => IntervalTime); }
        }

        /// <summary>
        /// Reads the auto-clear switch in Init and writes it in Save. One instance is created with
        /// the view model and reused.
        /// </summary>
        private ControlBLL controlBLL = new ControlBLL();

        /// <summary>
        /// 收款方式(显示文字)
        /// </summary>
        public string CurrentPayStyleText
        {
            get { return _currentPayStyleText; }
            set { _currentPayStyleText = value; this.RaisePropertyChanged(() => CurrentPayStyleText); }
        }
        string _currentPayStyleText;


        /// <summary>
        /// 收款方式索引
        /// </summary>
        public int CurrentPayStyleIndex
        {
            get { return _currentPayStyleIndex; }
            set { _currentPayStyleIndex = value; this.RaisePropertyChanged(() => CurrentPayStyleIndex); }
        }
        int _currentPayStyleIndex;

        /// <summary>
        /// 支付方式的内容
        /// </summary>
        SimpleStackPanel mainWork;

        /// <summary>
        /// 收款方式(显示界面+值)
        /// </summary>
        public ComboboxModel CurrentPayStyleItem
        {
            get { return _currentPayStyleItem; }
            set { _currentPayStyleItem = value; this.RaisePropertyChanged(() => CurrentPayStyleItem); }
        }
        ComboboxModel _currentPayStyleItem;


        /// <summary>
        /// 收款条码下拉框内容
        /// </summary>
        public List<ComboboxModel> PayStyleCombox
        {
            get { return _payStyleCombox; }
            set { _payStyleCombox = value; this.RaisePropertyChanged(() => PayStyleCombox); }
        }
        List<ComboboxModel> _payStyleCombox;


        /// <summary>
        /// 清台机制界面内容
        /// </summary>
        public object ClearPlatContent
        {
            get { return _clearPlatContent; }
            set { _clearPlatContent = value; this.RaisePropertyChanged(() => ClearPlatContent); }
        }
        object _clearPlatContent;

        /// <summary>
        /// 自动清台开关
        /// </summary>
        public bool IsAutoClearPlatform
        {
            get { return isAutoClearPlatform; }
            set { isAutoClearPlatform = value; RaisePropertyChanged(() => IsAutoClearPlatform); }
        }
        bool isAutoClearPlatform;


        #region 绑定命令

        /// <summary>
        /// 加载界面
        /// </summary>
        private RelayCommand<SimpleStackPanel> _loadedCmd;
        public RelayCommand<SimpleStackPanel> LoadedCmd
        {
            get
            {
                // The command parameter is the stack panel that holds the RecordingControls.
                // LoadedMethod keeps it as mainWork.
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand<SimpleStackPanel>(
                        (p) =>
                        {
                            LoadedMethod(p);
                        });
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private RelayCommand saveCmd;
        public RelayCommand SaveCmd
        {
            get
            {
                if (saveCmd == null)
                    saveCmd = new RelayCommand(
                        () =>
                        {
                            Save();
                        });
                return saveCmd;
            }
            set
            {
                saveCmd = value;
            }
        }
        #endregion

        void Save()
        {
            // Validation runs before anything is written, so a failed check leaves both the
            // auto-clear flag and the stored rules unchanged.
            ValidateResult result = CheckData();
            if (!result.result)
            {
                MessageControlManager.Show(result.msg, GlobalData.MinorToken);
                return;
            }
            //保存是否自动清台
            controlBLL.SetAutoClearPlat(isAutoClearPlatform);
            List<ClearPlatModel> lisData = new List<ClearPlatModel>();
            // Rows come from the controls in the panel at save time, in visual-tree order. Each
            // control adds one row per entry in its RecordData.
            List<RecordingControl> allControl = mainWork.FindVisualChildren<RecordingControl>().ToList();
            foreach (RecordingControl item in allControl)
            {
                item.RecordData.ForEach(p =>
                {
                    ClearPlatModel model = new ClearPlatModel();
                    model = p;
                    model.pay_type = item.PayType;
                    // int.Parse throws on non-numeric input. CheckData rejects an empty or
                    // non-numeric value before this point.
                    model.time = int.Parse(IntervalTime);
                    // The write-back count and point are set only when write-back is on. Otherwise
                    // they keep whatever the recorded entry already held.
                    model.write_back = item.IsWriteBack;
                    if (item.IsWriteBack)
                    {
                        // The backfill count is parsed from the control's text box at save time.
                        model.write_back_number = int.Parse(item.backfill_number.Text);
                        model.write_back_x = item.WriteBackPint.X;
                        model.write_back_y = item.WriteBackPint.Y;
                    }
                    lisData.Add(model);
                });

            }
            // Stored rules are cleared and replaced as a whole, and only when at least one row was
            // built. For example, two controls holding 2 and 3 entries produce 5 rows.
            if (lisData.Count > 0)
            {
                CleartPlatBLL clearPlatBLL = new CleartPlatBLL();
                clearPlatBLL.Clear();
                clearPlatBLL.Insert(lisData);
            }
            MessageControlManager.Show("保存成功！", GlobalData.MinorToken);
        }

        #region 命令
        /// <summary>
        /// Returns the first failure found, in this order: empty or non-numeric interval, pay type
        /// "000" together with other controls, a control's own validation, a duplicate pay type,
        /// and a control with no steps. Exceptions thrown during these checks are returned as a
        /// failed result with the exception message.
        /// </summary>
        private ValidateResult CheckData()
        {
            //验证
            ValidateResult validateResult = new ValidateResult();
            // Starts as a success result and is returned unchanged if no check fails.
            validateResult.msg = string.Empty;
            validateResult.result = true;
            try
            {
                if (string.IsNullOrEmpty(IntervalTime))
                {
                    validateResult.msg = "间隔时间不能为空！";
                    validateResult.result = false;
                    return validateResult;
                }
                int intervalValue;
                // Example: "300" passes, while "5m" or "3.5" fail TryParse and return the
                // numeric-message result. Any value int accepts, including negatives, passes.
                if (!int.TryParse(IntervalTime, out intervalValue))
                {
                    validateResult.msg = "间隔时间必须为数字！";
                    validateResult.result = false;
                    return validateResult;
                }
                var recordingContols = mainWork.FindVisualChildren<RecordingControl>();
                //验证步骤是否通过
                if (recordingContols.Count() > 0)
                {
                    // The "000" pay-type rule applies only when there is more than one control. A
                    // single control with "000" is allowed.
                    if (recordingContols.Count() > 1)
                    {
                        //判断所有的支付方式，如果已经增加了第一个，则后续的步骤都不能再显示
                        if (recordingContols.ToList().FindIndex(a => a.PayType == "000") > -1)
                        {
                            validateResult.msg = "已经设置过全部类型，添加新的步骤！";
                            validateResult.result = false;
                            return validateResult;
                        }
                    }
                    var validateResults = recordingContols.Select(a => a.DataVerification).ToList();
                    if (validateResults.FindIndex(a => !a.result) > -1)
                    {
                        // Returns the first failing control's own result, so its message is shown
                        // unchanged.
                        return validateResults.Find(a => !a.result);
                    }
                    var validatePaytype = recordingContols.Select(a => a.PayType).ToList();
                    // Example: pay types "01", "02", "01" group into two keys with "01" counted
                    // twice, so the save is rejected.
                    if (validatePaytype.AsEnumerable().GroupBy(i => i).Any(g => g.Count() > 1))
                    {
                        validateResult.msg = "设置失败,清台类型重复！";
                        validateResult.result = false;
                        return validateResult;
                    }
                }
                // The panel is searched again here. With no controls the loop does nothing and the
                // result stays successful.
                var allMethod = mainWork.FindVisualChildren<RecordingControl>();
                foreach (var item in allMethod)
                {
                    if (item.RecordData.Count == 0)
                    {
                        validateResult.msg = "清台数据不能为空！";
                        validateResult.result = false;
                        return validateResult;
                    }
                }
                return validateResult;
            }
            catch (Exception e)
            {
                // An exception in any of the checks above becomes a failed result instead of
                // reaching Save.
                validateResult.msg = e.Message;
                validateResult.result = false;
                return validateResult;
            }
        }


        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="obj"></param>
        public void LoadedMethod(SimpleStackPanel obj)
        {
            // Kept before Init, because Init and every handler add to or search this panel.
            this.mainWork = obj;
            CurrentPayStyleIndex = 0;
            Init();
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void Init()
        {
            IsAutoClearPlatform = controlBLL.Query().auto_clear_plat;
            CleartPlatBLL clearPlatBLL = new CleartPlatBLL();
            //查询之前存储的配置
            List<ClearPlatModel> lis = clearPlatBLL.Query();
            //如果没有数据之前没有存储
            if (lis.Count == 0)
            {
                //默认显示第一个
                RecordingControl recordingControl = new RecordingControl();
                // With no stored rules, one empty control is shown with the Add button and the
                // interval defaults to 300. This control gets only the add handler, not the remove
                // handler.
                recordingControl.BtnStyle = ActionBtnStyle.Add;
                recordingControl.AddItemEvent += Control_AddItemEvent;
                mainWork.Children.Add(recordingControl);
                IntervalTime = "300";
            }
            else
            {
                //根据之前存储的数据显示
                var resGroup = lis.GroupBy(i => i.pay_type);
                // One control per distinct pay_type, loaded with every stored row of that type.
                foreach (var item in resGroup)
                {
                    List<ClearPlatModel> list = lis.Where(d => d.pay_type == item.Key).ToList();
                    //显示第一次的
                    RecordingControl recordingControl = new RecordingControl();
                    recordingControl.AddItemEvent += Control_AddItemEvent;
                    recordingControl.RemoveItemEvent += Control_RemoveItemEvent;
                    recordingControl.LoadClearPlatData(list);
                    // Each group overwrites the interval, so the value shown comes from the last
                    // group's first row. Save writes the same interval to every row, so stored
                    // groups normally agree.
                    IntervalTime = list[0].time.ToString();
                    mainWork.Children.Add(recordingControl);
                }
            }
            //控制按钮的可见性
            UpdateBtn();
        }

        /// <summary>
        /// 增加新项
        /// </summary>
        /// <param name="sender"></param>
        void Control_AddItemEvent(object sender)
        {
            //增加新项
            RecordingControl recordingControl = new RecordingControl();
            // New controls subscribe to both events, so they can later add further controls or
            // remove themselves.
            recordingControl.AddItemEvent += Control_AddItemEvent;
            recordingControl.RemoveItemEvent += Control_RemoveItemEvent;
            mainWork.Children.Add(recordingControl);
            //控制按钮的可见性
            UpdateBtn();
        }

        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="sender"></param>
        private void Control_RemoveItemEvent(object sender)
        {
            //删除项
            RecordingControl recordingControl = sender as RecordingControl;
            if (recordingControl == null)
                return;
            // Handlers are detached before removal, so the removed control no longer calls into
            // this view model.
            recordingControl.AddItemEvent -= Control_AddItemEvent;
            recordingControl.RemoveItemEvent -= Control_RemoveItemEvent;
            mainWork.Children.Remove(recordingControl);
            //控制按钮的可见性
            UpdateBtn();
        }

        /// <summary>
        /// 按钮显示更新
        /// </summary>
        private void UpdateBtn()
        {
            // A single control gets the Add button. With several controls, the first hides its
            // button, the middle ones get Reduce, and the loop stops at the last one, leaving its
            // button as it was. Example: with three controls, index 0 hides, index 1 becomes
            // Reduce and index 2 is untouched.
            var recordingContols = mainWork.FindVisualChildren<RecordingControl>().ToList();
            if (recordingContols.Count == 1)
                recordingContols[0].BtnStyle = ActionBtnStyle.Add;
            else if (recordingContols.Count > 1)
            {
                for (int i = 0; i < recordingContols.Count; i++)
                {
                    if (i == 0)
                    {
                        //如果是第一项的话，后面项会全部显示，所以自己隐藏
                        recordingContols[0].HideBtn();
                    }
                    else if (i == recordingContols.Count - 1)
                    {
                        break;
                    }
                    else
                    {
                        recordingContols[i].BtnStyle = ActionBtnStyle.Reduce;
                    }
                }
            }
        }
        #endregion
    }
}
