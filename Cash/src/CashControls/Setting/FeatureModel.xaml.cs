/*
 * Lets the user mark two screen areas, one for a feature and one for an amount, by placing two
 * floating windows over them. It then recognises the marked area and stores both rectangles.
 * Clicking the text block opens both windows, sized and placed from the saved rectangles when they
 * exist. A double-click on either window reads both screen rectangles, hides the windows, captures
 * the feature area and runs recognition on it. A result that passes money validation sets
 * isSuccess and the text, saves the rectangles and closes the windows; a result that fails shows
 * the windows again. Check fails until a run succeeds, and unloading the control closes any open
 * windows.
 */
using Cash.CashControls;
using Cash.CashControls.Setting;
using Cash.Common;
using Cash.Common.Win32;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Discern;
using Cash.Helper;
using Cash.Interfaces;
using Cash.LogManager;
using Cash.Model.PCModel;
using Cash.Model.Struct;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace Cash.CashControls.Setting
{
    /// <summary>
    /// FeatureModel.xaml 的交互逻辑
    /// </summary>
    public partial class FeatureModel : UserControl,IDiscern
    {
        /// <summary>
        /// Created on the first click and set back to null by CloseFeaturesWin, so the next click
        /// builds fresh windows and applies the saved rectangles again.
        /// </summary>
        private FeaturesArea featureArea;
        private MoneyArea moneyArea;
        /// <summary>
        /// True only after a recognition whose text passed ValidateMoney; each new click clears it,
        /// and Check reads it.
        /// </summary>
        private bool isSuccess = false;
        /// <summary>
        /// Holds the rectangles read at the last double-click; it is replaced on every attempt,
        /// even one that fails validation.
        /// </summary>
        private FeaturesInfo featuresInfo = null;
        public FeaturesInfo FeaturesInfo
        {
            get => featuresInfo;
        }
        public FeatureModel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Saved rectangles are applied only when a window is newly created and the saved width is
        /// positive; a window that already exists keeps its current place and size.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new attempt cancels any earlier success until the next double-click passes
            // validation.
            isSuccess = false;
            bool moveFeatureWin = false ;
            bool moveMoneyWin = false;
            DiscernModel discernModel = new DiscernBLL().QueryDiscernInfo();
            if (featureArea == null)
            {
                featureArea = new FeaturesArea();
                featureArea.MouseDoubleClick += Comple_MouseDoubleClick;
                if (discernModel!=null&&discernModel.FeatureInfo!=null&&discernModel.FeatureInfo.FeatureRect.Width > 0)
                {
                    moveFeatureWin = true;
                    featureArea.Width = discernModel.FeatureInfo.FeatureRect.Width;
                    featureArea.Height = discernModel.FeatureInfo.FeatureRect.Height;
                    featureArea.Left = discernModel.FeatureInfo.FeatureRect.X;
                    featureArea.Top = discernModel.FeatureInfo.FeatureRect.Y;
                }
            }

            if (!featureArea.IsVisible)
            {
                featureArea.Show();
            }

          
            if (moneyArea == null)
            {
                moneyArea = new MoneyArea();
                if (discernModel != null&&discernModel.FeatureInfo!=null && discernModel.FeatureInfo.MoneyRect.Width > 0)
                {
                    moveMoneyWin = true;
                    moneyArea.Width = discernModel.FeatureInfo.MoneyRect.Width;
                    moneyArea.Height = discernModel.FeatureInfo.MoneyRect.Height;
                    moneyArea.Left = discernModel.FeatureInfo.MoneyRect.X;
                    moneyArea.Top = discernModel.FeatureInfo.MoneyRect.Y;
                }
                else
                {
                    // With no saved amount rectangle, the amount window sits to the right of the
                    // feature window with a 30-unit gap. For example, a feature window at Left 100
                    // with Width 200 puts the amount window at Left 330, at the same Top.
                    moneyArea.Top = featureArea.Top;
                    moneyArea.Left = featureArea.Left + featureArea.Width + 30;

                }
                moneyArea.MouseDoubleClick += Comple_MouseDoubleClick;
            }
            if (!moneyArea.IsVisible)
            {
                moneyArea.Show();
            }

            // The native move runs only after both windows have been shown, and it reuses the
            // saved rectangle as screen coordinates for the window handle.
            if (moveFeatureWin)
            {
                Win32Func.MoveWindow(featureArea.Hwnd, discernModel.FeatureInfo.FeatureRect.X, discernModel.FeatureInfo.FeatureRect.Y, discernModel.FeatureInfo.FeatureRect.Width, discernModel.FeatureInfo.FeatureRect.Height, true);

            }
            if (moveMoneyWin)
            {
                Win32Func.MoveWindow(moneyArea.Hwnd, discernModel.FeatureInfo.MoneyRect.X, discernModel.FeatureInfo.MoneyRect.Y, discernModel.FeatureInfo.MoneyRect.Width, discernModel.FeatureInfo.MoneyRect.Height, true);

            }

        }


        /// <summary>
        /// Both windows share this handler. It reads both rectangles before hiding the windows, so
        /// the stored positions are where the user left them.
        /// </summary>
        void Comple_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            StructModel.WINDOWINFO featureWindowInfo = new StructModel.WINDOWINFO();
            StructModel.WINDOWINFO moneyWindowInfo = new StructModel.WINDOWINFO();
            Win32Func.GetWindowInfo(featureArea.Hwnd, ref featureWindowInfo);
            Win32Func.GetWindowInfo(moneyArea.Hwnd, ref moneyWindowInfo);
            featuresInfo = new FeaturesInfo() { FeatureRect = featureWindowInfo.rcWindow.ToRectangle(), MoneyRect = moneyWindowInfo.rcWindow.ToRectangle() };
            featureArea.Hide();
            moneyArea.Hide();

            OCRTools.SetCashType();

            // The screenshot is taken after both windows are hidden, so the selection window does
            // not appear in the captured feature area.
            ImageHelper.CreateScreenImg(featureWindowInfo.rcWindow.ToRectangle(), false, PathHelper.FeatureImg, 0d);
            Features featuresCalculation = new Features(featuresInfo);
            string resultText = featuresCalculation.CalculationFeatures();
            Log4NetManager.WriteLog("测试识别结果为" + resultText);
            // When validation fails, isSuccess stays false, the text is cleared and both windows
            // are shown again where they were, so the user can adjust them and retry; nothing is
            // saved.
            if (!ValidatorHelper.ValidateMoney(resultText))
            {
                featureArea.Show();
                moneyArea.Show();
                featureTb.Text = string.Empty;
                return;
            }
            isSuccess = true;
            featureTb.Text = resultText;
            // Only a validated result stores the rectangles; the windows are then closed and
            // released.
            DiscernBLL discernBLL = new DiscernBLL();
  
            discernBLL.UpdateFeatureInfo(featuresInfo);
            CloseFeaturesWin();
        }


    
        /// <summary>
        /// Unhooks the handler before closing each window, skips any window that was never created,
        /// and nulls both fields so the next click starts fresh.
        /// </summary>
        private void CloseFeaturesWin()
        {
            if (featureArea != null)
            {
                featureArea.MouseDoubleClick -= Comple_MouseDoubleClick;
                featureArea.Close();
            }
            if (moneyArea != null)
            {
                moneyArea.MouseDoubleClick -= Comple_MouseDoubleClick;
                moneyArea.Close();
            }
            featureArea = null;
            moneyArea = null;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            //移除选择的特征窗
            CloseFeaturesWin();
        }

        /// <summary>
        /// Fails and sets Msg until a recognition has succeeded since the last click on the text
        /// block.
        /// </summary>
        public bool Check()
        {
            if (!isSuccess)
            {
                Msg = "请先完成识别";
                return false;
            }

            return true;

        }
        public string Msg { get; set; }

        public void Read()
        {
        }

        public void Save()
        {
        }

        /// <summary>
        /// Only installs the recognition runtime; it does not touch the selection state.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            OCRTools.InstallRuntimeEnvironment();
        }
    }
}
