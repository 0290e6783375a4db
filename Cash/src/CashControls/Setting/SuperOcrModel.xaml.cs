/*
 * Settings panel for the SuperOCR pipeline. The user places an OCRArea overlay and double-clicks
 * it to fix the region; after that, any change to the blur, reverse or Chinese switches or to the
 * four sliders reruns a test recognition. SuperOcrHandle copies every control value into the
 * shared superOcrInfo and runs SuperOCR.Test. It then shows the original and processed images from
 * fixed PathHelper paths and fills superOcrMoney only when the result is a valid amount. Check
 * needs a region of positive size and a non-empty result, and Save stores superOcrInfo as
 * SuperOcrHandle last filled it.
 */
using Cash.Discern;
using Cash.Helper;
using Cash.Interfaces;
using Cash.LogManager;
using Cash.Model.PCModel;
using static Cash.Model.Struct.StructModel;
using Cash.Common.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Core.Database.BLL;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// SuperOcrModel.xaml 的交互逻辑
    /// </summary>
    public partial class SuperOcrModel : UserControl, IDiscern
    {
        OCRArea ocrArea;
        /// <summary>
        /// Shared between SuperOcrHandle, which fills it, and Check and Save, which read it; Read
        /// does not load it from storage.
        /// </summary>
        SuperOcrInfo superOcrInfo = new SuperOcrInfo();

        public SuperOcrModel()
        {
            InitializeComponent();
        }

        public string Msg { get; set; }

        public bool Check()
        {
            // A region counts as set only when both width and height are above zero; for example,
            // a 0x40 area fails here.
            if(superOcrInfo.AreaInfo.Width <= 0 || superOcrInfo.AreaInfo.Height <= 0)
            {
                Msg = "请设置识别区域";
                return false;
            }

            if(string.IsNullOrWhiteSpace(superOcrMoney.Text))
            {
                Msg = "请先完成识别";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting a slider's value here raises its ValueChanged handler whenever the value
        /// differs, so each such change runs SuperOcrHandle; setting IsChecked in code does not
        /// raise Click.
        /// </summary>
        public void Read()
        {
            DiscernModel discernModel = new DiscernBLL().QueryDiscernInfo();
            blur.IsChecked = discernModel.SuperOcrInfo.blurSwitch;
            reverse.IsChecked = discernModel.SuperOcrInfo.reverseSwitch;
            chinese.IsChecked = discernModel.SuperOcrInfo.IdentifyChinese;
            ThresholdSlider.Value = discernModel.SuperOcrInfo.thresholdValue;
            DilateSlider.Value = discernModel.SuperOcrInfo.dilateValue;
            ErodeSlider.Value = discernModel.SuperOcrInfo.erodeValue;
            InterfereSlider.Value = discernModel.SuperOcrInfo.interfereValue;
        }

        public void Save()
        {
            new DiscernBLL().UpdateSuperOcrInfo(superOcrInfo);
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ocrArea == null)
            {
                ocrArea = new OCRArea();
                ocrArea.MouseDoubleClick += OcrArea_MouseDoubleClick;
            }
            if (ocrArea.Visibility == Visibility.Visible)
                return;

            ocrArea.Show();
            ocrArea.Topmost = true;

            OCRTools.InitOcrLocation(ocrArea);
        }

        private void OcrArea_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OCRTools.SetCashType(); // 检测机型
            WINDOWINFO windowInfo = default(WINDOWINFO);
            Win32Func.GetWindowInfo(ocrArea.Hwnd, ref windowInfo);
            ocrArea.Hide();
            // The region is kept in superOcrInfo for Save and is also written at once through the
            // rectangle overload of UpdateSuperOcrInfo.
            superOcrInfo.AreaInfo = windowInfo.rcWindow.ToRectangle();
            new DiscernBLL().UpdateSuperOcrInfo(windowInfo.rcWindow.ToRectangle());

            SuperOcrHandle();
        }

        /// <summary>
        /// Reads IsChecked.Value on each switch, so all three must hold true or false, not null,
        /// when this runs.
        /// </summary>
        private void SuperOcrHandle()
        {
            SuperOCR superOCR = new SuperOCR();
            superOcrInfo.blurSwitch = blur.IsChecked.Value;
            superOcrInfo.reverseSwitch = reverse.IsChecked.Value;
            superOcrInfo.IdentifyChinese = chinese.IsChecked.Value;
            superOcrInfo.thresholdValue = (int)ThresholdSlider.Value;
            superOcrInfo.dilateValue = (int)DilateSlider.Value;
            superOcrInfo.erodeValue = (int)ErodeSlider.Value;
            superOcrInfo.interfereValue = (int)InterfereSlider.Value;

            var str = superOCR.Test(superOcrInfo);
            oldImg.Source = ImageHelper.GetImageSource(PathHelper.SuperOCRImgOriginalPath);
            newImg.Source = ImageHelper.GetImageSource(PathHelper.SuperOCRPath);

            Log4NetManager.WriteLog($"超级OCR测试识别:{str}");

            // A failed or invalid result clears the field, so Check then reports that recognition
            // is not done.
            if (ValidatorHelper.ValidateMoney(str))
            {
                superOcrMoney.Text = str;
                return;
            }
            superOcrMoney.Text = "";
        }

        private void reverse_Click(object sender, RoutedEventArgs e)
        {
            SuperOcrHandle();
        }

        private void blur_Click(object sender, RoutedEventArgs e)
        {
            SuperOcrHandle();
        }

        private void chinese_Click(object sender, RoutedEventArgs e)
        {
            SuperOcrHandle();
        }

        private void ThresholdSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SuperOcrHandle();
        }

        private void DilateSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SuperOcrHandle();
        }

        private void ErodeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SuperOcrHandle();
        }

        private void InterfereSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SuperOcrHandle();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The handler is detached before closing, so the closed overlay keeps no reference
            // back to this control.
            if (ocrArea != null)
            {
                ocrArea.MouseDoubleClick -= OcrArea_MouseDoubleClick;
                ocrArea.Close();
                ocrArea = null;
            }
        }

        private void TextBlock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            OCRTools.InstallRuntimeEnvironment();
        }
        /// <summary>
        /// The stored switch and slider values are applied each time the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Read();
        }
    }
}
