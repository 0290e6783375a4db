/*
 * Lets the user place a floating OCRArea overlay over an amount and double-click it to capture and
 * recognise that region. The cleaned text is shown in the money field. Check passes only after a
 * result that ValidatorHelper.ValidateMoney accepts. Read and Save do nothing, because any storing
 * of the region happens inside the double-click handler.
 */
using Cash.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Model.PCModel;
using Cash.Common;
using Cash.LogManager;
using Cash.Common.Win32;
using static Cash.Model.Struct.StructModel;
using Cash.Helper;
using Cash.Core;
using System.Drawing;
using Cash.Hook;
using Cash.Core.Database.BLL;
using Cash.Discern;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// OcrModel.xaml 的交互逻辑
    /// </summary>
    public partial class OcrModel : UserControl, IDiscern
    {
        /// <summary>
        /// Set to false each time the overlay opens, and set to true only after a recognised value
        /// passes money validation; Check reads it.
        /// </summary>
        private bool isSuccess;
        private Rectangle rectangle;
        OCRArea ocrArea;
        private int discernType;
        public Rectangle Rectangle { get => rectangle; }

        /// <summary>
        /// A discernType of 1 is the only value that lets a successful recognition write the region
        /// through DiscernBLL.UpdateOcrInfo.
        /// </summary>
        public OcrModel(int discernType=1)
        {
            this.discernType = discernType;
            InitializeComponent();
        }

        public string Msg { get; set; }

        public bool Check()
        {
            if (!isSuccess)
            {
                Msg = "请先完成识别";
                return false;
            }
            return true;
        }

        public void Read()
        {

        }

        public void Save()
        {
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The overlay is created once and its double-click handler is attached once; later
            // clicks reuse it until Unloaded discards it.
            if (ocrArea == null)
            {
                ocrArea = new OCRArea();
                ocrArea.MouseDoubleClick += OcrArea_MouseDoubleClick;
            }
            // Clicking again while the overlay is showing changes nothing, so an open selection
            // keeps its place.
            if (ocrArea.Visibility == Visibility.Visible)
                return;

            isSuccess = false;
            ocrArea.Show();
            ocrArea.Topmost = true;

            OCRTools.InitOcrLocation(ocrArea);
        }

        private void OcrArea_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OCRTools.SetCashType(); // 检测机型
            WINDOWINFO windowInfo = default(WINDOWINFO);
            Win32Func.GetWindowInfo(ocrArea.Hwnd, ref windowInfo);

            // The bounds come from the overlay's outer frame (rcWindow, in screen coordinates, not
            // rcClient) and are read before the overlay is hidden.
            rectangle = windowInfo.rcWindow.ToRectangle();
            ocrArea.Hide();

            ImageDiscern imagediscern = new ImageDiscern(rectangle);
            if (!Cash.Common.Discern.IsScreenStyle())
                imagediscern.CreateImage(rectangle);
            else
                imagediscern.FullScreen(rectangle);

            var str = imagediscern.ImageToTxt(imagediscern.GetPath());
            str=imagediscern.DataPurify(str);
            Log4NetManager.WriteLog($"测试识别结果为{str}");

            // When the text is not a valid amount, the overlay is shown again so the user can
            // adjust it and double-click once more; isSuccess stays false.
            if (!ValidatorHelper.ValidateMoney(str))
            {
                ocrArea.Show();
                return;
            }
            isSuccess = true;
            money.Text = str;
            
            // 只有属于收币场景时，才能保存当前OCR区域的配置
            if (discernType == 1)
            {
                new DiscernBLL().UpdateOcrInfo(rectangle);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Closing and dropping the overlay means the next click after a reload builds a fresh
            // one.
            ocrArea?.Close();
            ocrArea = null;
        }

        private void TextBlock_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            OCRTools.InstallRuntimeEnvironment();
        }
    }
}
