/*
 * A settings row for recording a sequence of clear steps. It holds a chosen type, the recorded
 * steps and an optional write-back step count. Recording opens a separate window; speech
 * recognition is suspended and the main window is hidden until that window calls back with the
 * steps or closes. The returned steps fill a numbered panel. A second window records a write-back
 * point the same way. A parent collects rows through the add and remove events and reads PayType,
 * RecordData and DataVerification.
 */
using Cash.Common.Global;
using Cash.CashControls.Setting;
using Cash.Discern;
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel;
using HandyControl.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Cash.Views.Setting.ClearPlat
{
    /// <summary>
    /// Interaction logic for RecordingControl.xaml
    /// </summary>
    public partial class RecordingControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Handlers get the row asking for removal, or null when a new row should be added.
        /// </summary>
        public delegate void OperationItemEventHandler(object sender);

        public object Data;
        /// <summary>
        /// Non-null only while the write-back recording window is open, so clicking again does not
        /// open a second one.
        /// </summary>
        private RecordingClearPlatform platform;
        private ActionBtnStyle btnStyle;//按钮样式
        public event OperationItemEventHandler AddItemEvent;
        public event OperationItemEventHandler RemoveItemEvent;
        /// <summary>
        /// IsChecked is a nullable bool, and .Value assumes the checkbox never sits in the
        /// indeterminate state.
        /// </summary>
        public bool IsWriteBack
        {
            get { return this.backfill.IsChecked.Value; }
            set { backfill.IsChecked = value; }
        }

        /// <summary>
        /// 按钮样式
        /// </summary>
        public ActionBtnStyle BtnStyle
        {
            get { return btnStyle; }
            // Exactly one of the add and reduce buttons is shown: add for ActionBtnStyle.Add,
            // reduce for every other value.
            set
            {
                btnStyle = value;
                if (value == ActionBtnStyle.Add)
                {
                    this.add.Visibility = Visibility.Visible;
                    this.reduce.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.reduce.Visibility = Visibility.Visible;
                    this.add.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// 隐藏添加减少按钮
        /// </summary>
        public void HideBtn()
        {
            this.reduce.Visibility = Visibility.Hidden;
            this.add.Visibility = Visibility.Hidden;
        }
        private List<ClearPlatModel> recordData = new List<ClearPlatModel>();
        public List<ClearPlatModel> RecordData
        {
            get { return recordData; }
            set { recordData = value; }
        }
        public System.Drawing.Point WriteBackPint { get; set; }
        public RecordingControl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The combobox uses the shared global list, which must hold at least one item, because
            // index 0 is selected by default.
            this.combobox.ItemsSource = GlobalData.ClearPlatCbModels;
            this.combobox.SelectedItem = GlobalData.ClearPlatCbModels[0];
            SetRecordState(false);
        }

        /// <summary>
        /// 只允许输入数字
        /// </summary>
        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
        /// <summary>
        /// Non-null only while the step recording window is open; ClosePlat resets it.
        /// </summary>
        private ClearPlatDisplay cpd;





        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (cpd == null)
            {
                // Recognition is paused before the recording window opens; both CompleteCallBack
                // and ClosePlat start it again.
                DiscernManager.Suspend();
                ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                cpd = new ClearPlatDisplay();
                cpd.CloseCallBack = ClosePlat;
                cpd.CompleteCallBack = CompleteCallBack;
                cpd.Show();
                if (ViewModelLocator.Instance.MinorVM.CurrentWin != null) ViewModelLocator.Instance.MinorVM.CurrentWin.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 录制清台完毕回调
        /// </summary>
        /// <param name="clearPlatModels"></param>
        private void CompleteCallBack(List<ClearPlatModel> clearPlatModels)
        {
            if (ViewModelLocator.Instance.MinorVM.CurrentWin != null) ViewModelLocator.Instance.MinorVM.CurrentWin.Visibility = Visibility.Visible;
            recordData.Clear();
            // The recording window's list replaces the field outright, so later edits to that list
            // show up here too.
            recordData = clearPlatModels;
            LoadClearPlatData(recordData);
            DiscernManager.Start();
        }
        /// <summary>
        /// 不同意录制点击修改按钮时初始化文字
        /// </summary>
        /// <param name="result"></param>
        private void SetRecordState(bool result)
        {
            if (result)
            {
                isComplete.Visibility = Visibility.Visible;
                recordTxt.Text = "重新录制";
            }
            else
            {
                isComplete.Visibility = Visibility.Hidden;
                recordTxt.Text = "录制";
            }
        }

        /// <summary>
        /// 加载用户清台设置数据
        /// </summary>
        /// <param name="data"></param>
        public void LoadClearPlatData(List<ClearPlatModel> data)
        {
            // An empty list returns before anything changes, leaving the current panel and state
            // untouched.
            if (data.Count <= 0) return;
            recordData = data;
            if(!string.IsNullOrEmpty( data[0].pay_type))
            {
                // The type and the write-back settings come only from the first step; the other
                // steps just supply display text.
                PayType = data[0].pay_type;
            }
            
            SetRecordState(true);
            displayPanel.Children.Clear();
            for (int i = 0; i < data.Count; i++)
            {
                displayPanel.Children.Add(new RecordBorder()
                {
                    RecordNo = (i + 1).ToString(),
                    RecordText = data[i].clear_type == 1 ? $"X{data[i].mouse_x_axis},Y{data[i].mouse_y_axis}" : data[i].key_msg
                });
            }
            backfill.IsChecked = data[0].write_back;
            if (data[0].write_back)
            {
                backfill_number.Text = data[0].write_back_number.ToString();
            }
        }

        /// <summary>
        /// 关闭录制清台内容
        /// </summary>
        private void ClosePlat()
        {
            // Closes and forgets the recording window, then brings back the minor window and
            // restarts recognition.
            if (cpd != null)
            {
                cpd.Close();
                cpd = null;
            }
            if (ViewModelLocator.Instance.MinorVM.CurrentWin != null) ViewModelLocator.Instance.MinorVM.CurrentWin.Visibility = Visibility.Visible;
            DiscernManager.Start();
        }
        /// <summary>
        /// 录制回填坐标回调
        /// </summary>
        /// <param name="p"></param>
        private void MoneyFill(System.Drawing.Point p)
        {
            WriteBackPint = p;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Removal passes this row so the parent knows which one to drop. Adding passes null.
            RemoveItemEvent?.Invoke(this);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemEvent?.Invoke(null);
        }
        public string PayType
        {
            get { return combobox.SelectedValue.ToString(); }
            set
            {
                // FindIndex gives -1 when no item has that value, which clears the selection.
                // Verification then rejects the row.
                combobox.SelectedIndex = GlobalData.ClearPlatCbModels.FindIndex(a => a.value == value);
            }
        }

        public ValidateResult DataVerification
        {
            // Each read runs the checks again against the current controls.
            get { return Verification(); }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        private ValidateResult Verification()
        {
            // Checks run in order and the first failure returns: a type must be selected, at least
            // one step must be recorded, and if write-back is on, its count must be given and must
            // not exceed the steps. For example, 3 steps with a count of 5 fails.
            ValidateResult result;
            result.result = true;
            result.msg = string.Empty;

            if (combobox.SelectedIndex == -1)
            {
                result.result = false;
                result.msg = "清台类型不能为空";
                return result;
            }

            if (recordData.Count == 0)
            {
                result.result = false;
                result.msg = "未设置清台";
                return result;
            }

            if (backfill.IsChecked.Value)
            {
                if (string.IsNullOrEmpty(backfill_number.Text))
                {
                    result.result = false;
                    result.msg = "回填步数不能为空";
                    return result;
                }
                // The count must parse as an integer here; TextBox_TextInput only lets digits be
                // typed.
                if (int.Parse(backfill_number.Text) > recordData.Count)
                {
                    result.result = false;
                    result.msg = "回填步数不能大于清台步骤总数";
                    return result;
                }
            }
            return result;
        }

        private void TextBlock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            if (platform == null)
            {
                platform = new RecordingClearPlatform();
                platform.CloseCallBack = CloseWriteBack;
                // MoneyFill stores the recorded point in WriteBackPint; CloseWriteBack closes the
                // window and resets the field so it can be opened again.
                platform.MoneyFill = MoneyFill;
                ViewModelLocator.Instance.MainVM.HideMainWindowMethod();
                platform.Show();
            }
        }

        /// <summary>
        /// 关闭录制回填窗体
        /// </summary>
        private void CloseWriteBack()
        {
            if (platform != null)
            {
                platform.Close();
                platform = null;
            }
        }
    }
}
