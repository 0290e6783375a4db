using System;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using Cash.Common;
using Cash.Common.Global;
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Threading;
using Cash.ViewModel;

namespace Cash.Discern
{
    /// <summary>
    /// Shared lifecycle for every amount source: Start, Suspend and Restore (pause and resume),
    /// Stop, and OnSuccess, which delivers the amount as the sender.
    /// </summary>
    public abstract class Discern
    {
        /// <summary>
        /// 启动 开始识别
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// 还原识别
        /// </summary>
        public abstract void Restore();


        /// <summary>
        /// 停止识别
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// 暂停
        /// </summary>
        public abstract void Suspend();

        /// <summary>
        /// 成功结果返回
        /// </summary>
        public abstract event EventHandler OnSuccess;
    }

    /// <summary>
    /// Locates a feature image on the primary screen, then reads the amount from a rectangle placed
    /// at the configured offset from that match.
    /// </summary>
    public class Features : ImageDiscern
    {
        /// <summary>
        /// 阻塞时间的类型
        /// </summary>
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(true);
        /// <summary>
        /// 特征点坐标
        /// </summary>
        private OpenCvSharp.Point point;
        /// <summary>
        /// 该线程是否停止
        /// </summary>
        private bool cancel;

        /// <summary>
        /// 识别特征配置
        /// </summary>
        private FeaturesInfo feature;
        /// <summary>
        /// 容器错误日志打印数量
        /// </summary>
        private readonly int MAX_LOG_COUNT = 10;

        private int logCount = 0;

        public Features(FeaturesInfo featuresInfo) : base(new Rectangle())
        {
            feature = featuresInfo;
        }



        public override event EventHandler OnSuccess;

        public override void Start()
        {
            cancel = false;
            // The loop checks cancel only before WaitOne. After Stop, the thread stays blocked
            // until the event is set again.
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    if (cancel)
                    {
                        return;
                    }
                    resetEvent.WaitOne();

                    // While a payment is in progress the loop skips recognition and only sleeps.
                    if (!GlobalData.isPay)
                    {
                        var money = CalculationFeatures();

                        if (ValidatorHelper.ValidateMoney(money))
                        {
                            OnSuccess?.Invoke(money, null);
                        }
                        else
                        {
                            // An unreadable amount is still reported, as "0.00", so the panel
                            // clears instead of keeping a stale value.
                            OnSuccess?.Invoke("0.00", null);
                        }
                    }

                    Thread.Sleep(50);
                }
            });

            t.IsBackground = true;
            t.Start();
        }

        public override void Stop()
        {
            resetEvent.Reset();
            cancel = true;
        }

        public override void Suspend()
        {
            resetEvent.Reset();
        }

        /// <summary>
        /// 计算特征
        /// </summary>
        /// <returns></returns>
        public string CalculationFeatures()
        {
            if (feature == null)
            {
                return string.Empty;
            }
            // Captures the whole primary screen. Other monitors are not searched.
            Rectangle rectangle = new Rectangle(0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            ImageHelper.CreateScreenImg(rectangle, false, PathHelper.ScreenImg, 0);
            // The Bitmaps passed in are disposed inside FindPicFromImage.
            FindPicFromImage(new Bitmap(PathHelper.ScreenImg), new Bitmap(PathHelper.FeatureImg), 0.96);

            // (-1,-1) means no match. A match exactly at the screen origin is treated as no match
            // as well.
            if (point.X == -1 || point.Y == -1 || (point.X == 0 && point.Y == 0))
            {
                return string.Empty;
            }
            int money_x;
            // Shifts the saved money rectangle by its saved offset from the feature. Example:
            // feature saved at X 100, money at 250, match found at 400 gives money_x 550. Both
            // branches give point + (Money − Feature).
            if (feature.MoneyRect.X > feature.FeatureRect.X)
            {
                money_x = point.X + (feature.MoneyRect.X - feature.FeatureRect.X);
            }
            else
            {
                money_x = point.X - (feature.FeatureRect.X - feature.MoneyRect.X);
            }
            int money_y;
            if (feature.MoneyRect.Y > feature.FeatureRect.Y)
            {
                money_y = point.Y + (feature.MoneyRect.Y - feature.FeatureRect.Y);
            }
            else
            {
                money_y = point.Y - (feature.FeatureRect.Y - feature.MoneyRect.Y);
            }

            Rectangle moneyRect = new Rectangle(money_x, money_y, feature.MoneyRect.Width, feature.MoneyRect.Height);

            CreateImage(moneyRect);

            string img = ImageToTxt(GetPath());
            //数据纯化
            img = DataPurify(img);
            return img;
        }

        /// <summary>
        /// Sets point to the top-left of the best normalized cross-correlation match when its score
        /// is at least threshold, otherwise to (-1,-1). Errors also yield (-1,-1).
        /// </summary>
        private void FindPicFromImage(System.Drawing.Bitmap imgSrc, System.Drawing.Bitmap imgSub, double threshold = 0.96)
        {
            Mat _imgSrc = null;
            Mat _imgSub = null;
            OutputArray _imgResult = null;
            try
            {
                _imgSrc = BitmapConverter.ToMat(imgSrc);
                _imgSub = BitmapConverter.ToMat(imgSub);
                _imgResult = OutputArray.Create(_imgSrc);
                Cv2.MatchTemplate(_imgSrc, _imgSub, _imgResult, TemplateMatchModes.CCorrNormed);
                Cv2.MinMaxLoc(InputArray.Create(_imgResult.GetMat()), out double minVal, out double maxVal, out OpenCvSharp.Point minLoc, out OpenCvSharp.Point maxLoc);
                if (maxVal >= threshold)
                {
                    point.X = maxLoc.X;
                    point.Y = maxLoc.Y;
                }
                else
                {
                    point.X = -1;
                    point.Y = -1;
                }
            }
            catch (Exception e)
            {
                // Logs only the first MAX_LOG_COUNT errors, so a failure on every 50 ms cycle does
                // not flood the log.
                if (logCount < MAX_LOG_COUNT)
                {
                    Log4NetManager.ErrorLog("特征查找异常", e);
                    logCount++;
                }
                point.X = -1;
                point.Y = -1;
            }
            finally
            {
                _imgSrc?.Dispose();
                _imgSub?.Dispose();
                _imgResult?.Dispose();
                imgSrc?.Dispose();
                imgSub?.Dispose();
            }
        }

        public override void Restore()
        {
            resetEvent.Set();
        }
    }


    /// <summary>
    /// Owns the single active recognizer and turns its raw results into the rounded amount shown on
    /// the floating panel.
    /// </summary>
    public class DiscernManager
    {
        private static Discern discern;

        private static DiscernModel discernData;

        /// <summary>
        /// 开始识别
        /// </summary>
        public static void Start()
        {

            if (GlobalData.IsWinChanging)
            {
                return;
            }

            // 不可以识别 is set below after a successful start, so a second Start call does not create
            // a second recognizer.
            if (GlobalData.OcrStatus == OcrStatus.OFF)
            {
                return;
            }
            // A paused recognizer is resumed, not rebuilt.
            if (GlobalData.OcrStatus == OcrStatus.PAUSE)
            {
                discern?.Restore();
                return;
            }


            discernData = new DiscernBLL().QueryDiscernInfo();
            if (!discernData.is_discern)//识别是否开启
            {
                return;
            }

            //打开识别
            switch (discernData.discern_type)
            {
                case DiscernType.OCR:
                    discern = new ImageDiscern(new DiscernBLL().QueryDiscernInfo().OcrInfo);
                    break;
                case DiscernType.Window:
                    discern = new Cash.Discern.Window();
                    break;
                case DiscernType.VirtualSerialPort:
                    discern = new VirtualSerialPort();
                    break;
                case DiscernType.Feature:
                    discern = new Features(new DiscernBLL().QueryDiscernInfo().FeatureInfo);
                    break;
                case DiscernType.SerialPort:
                    discern = new PhysicsSerialPort();
                    break;
                case DiscernType.SuperOCR:
                    discern = new SuperOCR();
                    break;
                case DiscernType.MultipleArea:
                    discern = new MultiRegion();
                    break;

                // With type 无 the recognizer stays null (or keeps its last value), and the lines
                // below rely on it being set.
                case DiscernType.Default:
                    break;
            }
            discern.OnSuccess += Discern_OnSuccess;
            discern.Start();

            GlobalData.OcrStatus = OcrStatus.OFF;
        }

        private static void Discern_OnSuccess(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // Strips the currency sign and thousands separators. Example: " ￥1,234.50" becomes
                // "1234.50".
                string money = sender.ToString().Trim().Replace("￥", "").Replace(",", "");

                if (GlobalData.isPay)
                {
                    return;
                }

                if (!ValidatorHelper.ValidateDecimal(money))
                {
                    money = "0.00";
                }
                else
                {
                    RoundSetting round_set = RoundSetting.RoundPercent;
                    int m;
                    if (GlobalData.PayConfigModel == null)
                    {
                       // Payment settings are loaded lazily on the first result and then cached
                       // globally.
                       GlobalData.PayConfigModel= new PayMentBLL().Query();
                    }
                    if (int.TryParse(GlobalData.PayConfigModel.round_set, out m))
                    {
                        // Only 0–4 are mapped to RoundSetting. Any other or non-numeric value
                        // keeps 四舍五入.
                        if (m >= 0 && m <= 4)
                        {
                            round_set = (RoundSetting)m;
                        }
                    }
                    money = StringHelper.RoundMoney(money, round_set);
                }

                // Runs on the UI thread because recognizers raise results from background threads.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // All zero spellings, and empty text, are shown the same way, as "0.00".
                    if (string.IsNullOrWhiteSpace(money) ||"0".Equals(money) || "0.0".Equals(money) || "0.00".Equals(money))
                    {
                        ViewModelLocator.Instance.SuspensionVM.TotalMoney = "0.00";
                    }
                    else
                    {
                        ViewModelLocator.Instance.SuspensionVM.TotalMoney = money;
                    }
                });
            }
        }

        /// <summary>
        /// 关闭识别
        /// </summary>
        public static void Stop()
        {
            if (discern != null)
            {
                discern.Stop();
                discern.OnSuccess -= Discern_OnSuccess;
                discern = null;
            }

            // Dereferences discernData, so Stop relies on a prior Start having queried it.
            discernData.discern_type = DiscernType.Default;
            GlobalData.OcrStatus = OcrStatus.ON;
        }

        public static void Suspend()
        {
            if (discern != null)
            {
                discern.Suspend();
                GlobalData.OcrStatus = OcrStatus.PAUSE;
            }
        }
    }

    /// <summary>
    /// Screen-region OCR recognizer. Also the base for Features, which reuses CreateImage,
    /// ImageToTxt, DataPurify and GetPath.
    /// </summary>
    public class ImageDiscern : Discern
    {
        private readonly ManualResetEvent resetEvent = new ManualResetEvent(true);

        private Rectangle imageRect;

        /// <summary>
        /// All zeros, so the morphology step in Openvc_Run uses enum value 0 for both shape and
        /// operation.
        /// </summary>
        int[,] myOPENCV_runlist = new int[20, 5];

        private bool cancel;

        private bool writelog = false;

        public override event EventHandler OnSuccess;

        public ImageDiscern(Rectangle imageRect)
        {
            this.imageRect = imageRect;
        }

        public override void Restore()
        {
            resetEvent.Set();
        }

        int Sleepinterval = 300;

        /// <summary>
        /// 开始
        /// </summary>
        public override void Start()//启动图像识别方法
        {
            cancel = false;
            Thread t = new Thread(() =>
            {
                while (true)
                {
                    if (cancel)
                    {
                        return;
                    }
                    resetEvent.WaitOne();

                    if (!GlobalData.isPay)
                    {
                        if (!Cash.Common.Discern.IsScreenStyle())
                        {
                            CreateImage(imageRect);//创建图片 
                        }
                        else
                        {
                            FullScreen(imageRect);
                        }
                      
                        ImagePurify();//图片纯化

                        string img = ImageToTxt(GetPath());
                        //数据纯化
                        img = DataPurify(img);
                        if (ValidatorHelper.ValidateMoney(img))
                        {
                            OnSuccess?.Invoke(img, null);
                        }
                        else
                        {
                            OnSuccess?.Invoke("0.00", null);
                        }
                    }
                    Thread.Sleep(Sleepinterval);//默认每300ms 截图一次
                }
            });
            // STA is needed because FullScreen reads the clipboard, which requires a
            // single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }

        public virtual void CreateImage(Rectangle rect)
        {
            Mat image = null;  //实例化一个Mat、
            Mat element = null;

            try
            {
                // Writes the capture to OcrImgPath. The style-specific steps below read that file
                // and may write OcrImgPath2, which GetPath selects.
                ImageHelper.CreateScreenImg(rect, GlobalData.discernParam.preventDisturb, PathHelper.OcrImgPath, GlobalData.discernParam.multiple);

                ImagePurify();

                if (GlobalData.discernParam.cashStyle == CashStyle.CaiMoMo ||
                    GlobalData.discernParam.cashStyle == CashStyle.ChaoYing)
                {
                    ImageHelper.CashMoImage(PathHelper.OcrImgPath, GlobalData.discernParam.preventDisturb);
                }
                else if (GlobalData.discernParam.cashStyle == CashStyle.TianCai)
                {
                    ImageHelper.CashTcslImage(PathHelper.OcrImgPath, GlobalData.discernParam.preventDisturb, 5);

                    image = new Mat(PathHelper.OcrImgPath2);
                    // A 2x2 elliptical dilation thickens thin digit strokes before OCR, then
                    // overwrites OcrImgPath.
                    element = Cv2.GetStructuringElement(MorphShapes.Ellipse, new OpenCvSharp.Size(2, 2), new OpenCvSharp.Point(-1, -1));
                    Cv2.Dilate(image, image, element);
                    image.SaveImage(PathHelper.OcrImgPath);
                }
            }
            catch
            {

            }
            finally
            {
                image?.Dispose();
                element?.Dispose();
            }
        }

        //图片纯化
        private void ImagePurify()
        {
            // Runs only when preventDisturb is on, and filters the saved image in place.
            if (!GlobalData.discernParam.preventDisturb)//没有选中数据纯化，不往下运行。
            {
                return;
            }
            Mat image = new Mat(PathHelper.OcrImgPath);
            Mat image1 = new Mat();
            try
            {
                image1 = Openvc_Run(image, image1);
                image1.ToBitmap().Save(PathHelper.OcrImgPath);
            }
            catch
            {

            }
            finally
            {
                image?.Dispose();
                image1?.Dispose();
            }
        }


        private Mat Openvc_Run(Mat image_in, Mat image_out)
        {
            // Replaces image_out with image_in, so the morphology runs in place on the input Mat
            // and the passed Mat is not used.
            image_out = image_in;
            Mat kernel = new Mat();
            kernel = Cv2.GetStructuringElement((MorphShapes)myOPENCV_runlist[0, 2], new OpenCvSharp.Size(2, 2));
            Cv2.MorphologyEx(image_out, image_out, (MorphTypes)myOPENCV_runlist[0, 1], kernel, new OpenCvSharp.Point(-1, -1), 1);
            return image_out;
        }

        //识别图片，获取金额，这里获取到的金额字符串。
        public string ImageToTxt(string path)
        {
            string result = string.Empty;
            try
            {
                WinVersion winversion = Cash.Helper.WindowHelper.GetVersionOS();
                // On Windows 8 and 10 OcrEnglish is always used. The chi_sim path (OcrChinese) applies only on
                // other versions when chiDisturb is set.
                if (winversion == WinVersion.WIN10 || winversion == WinVersion.WIN8)
                {
                    result = OcrEnglish(path);
                }
                else
                {
                    if (GlobalData.discernParam.chiDisturb)
                    {
                        result = OcrChinese(path);
                    }
                    else
                    {
                        result = OcrEnglish(path);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs only the first failure per instance, because this runs on every capture
                // cycle.
                if (!writelog)
                {
                    Log4NetManager.ErrorLog("ImgToTxt转换异常", ex);
                    writelog = true;
                }
            }
            return result;
        }


        //数据纯化，这里对获取到的金额进行处理，因为截图的过程中有可能对一个微信号码，巴拉巴拉等，这里进行过滤。
        public string DataPurify(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return txt;
            }
            // With chiDisturb, common misreads are mapped ("_"→".", "O"→"0") and every other
            // character is dropped. Example: "¥12_5O" becomes "12.50".
            txt = txt.Replace(" ", "").Replace("\n", "").Replace("¥", "");
            if (GlobalData.discernParam.chiDisturb)
            {
                txt = txt.Replace("_", ".").Replace("O", "0");
                txt = Regex.Replace(txt, @"[^0-9.]+", "");
            }
            var cash_style = GlobalData.discernParam.cashStyle;
            if (cash_style == CashStyle.SISS) 
            {
                // In the blinking style, a single comma is taken as the decimal point. Example:
                // "12,50" becomes "12.50".
                if (txt.Contains(",") && txt.Split(',').Length == 2) 
                {
                    txt = txt.Replace(",", ".");
                }
            }
            if (cash_style == CashStyle.CaiMoMo || cash_style == CashStyle.ChaoYing)
            {
                // These styles treat the last two characters as cents and drop the one before
                // them. Example: "12345" becomes "12.45". Text shorter than four characters is
                // returned unchanged.
                if (txt.Length >= 4)
                {
                    string yuan = txt.Substring(0, txt.Length - 3);
                    string cents = txt.Substring(yuan.Length + 1, 2);
                    return yuan + "." + cents;
                }
            }
            return txt;
        }

        public string GetPath()
        {
            if (GlobalData.discernParam.cashStyle == CashStyle.Default)
            {
                return PathHelper.OcrImgPath;
            }
            else if (GlobalData.discernParam.cashStyle == CashStyle.SISS)
            {
                return PathHelper.OcrImgPath;
            }
            else
            {
                return PathHelper.OcrImgPath2;
            }
        }

        public override void Stop()
        {
            resetEvent.Reset();
            cancel = true;
        }

        public override void Suspend()
        {
            resetEvent.Reset();
        }

        /// <summary>
        /// If the full-page pass returns nothing, it retries in single-character mode with only
        /// digits and "." allowed.
        /// </summary>
        private string OcrChinese(string path)
        {
            string result = string.Empty;
            using (var engine = new Tesseract.TesseractEngine(Application.StartupPath, "chi_sim",Tesseract.EngineMode.Default))
            {
                using (var img = Tesseract.Pix.LoadFromFile(path))
                {
                    using (var page = engine.Process(img))
                    {
                        result = page.GetText();
                    }
                }
            }
            if (string.IsNullOrEmpty(result))
            {
                using (var engine = new Tesseract.TesseractEngine(Application.StartupPath, "chi_sim", Tesseract.EngineMode.Default))
                {
                    engine.DefaultPageSegMode = Tesseract.PageSegMode.SingleChar;
                    engine.SetVariable("tessedit_char_whitelist", "0123456789.");
                    using (var img = Tesseract.Pix.LoadFromFile(path))
                    {
                        using (var page = engine.Process(img))
                        {
                            result = page.GetText();
                        }
                    }
                }
            }
            return result;
        }

        private string OcrEnglish(string path)
        {
            string result = MELVANOR.Tesseract.XPTesseract.GetText(Application.StartupPath, path);
            if (string.IsNullOrEmpty(result))
            {
                result = MELVANOR.Tesseract.XPTesseract.GetText2(Application.StartupPath, path);
            }
            return result;
        }


        #region 全屏识别
        public void PrintScreen()
        {
            // Presses and releases Print Screen so Windows puts the screen image on the clipboard.
            // DoEvents lets that key event be processed.
            Common.Win32.Win32Func.keybd_event(System.Windows.Forms.Keys.Snapshot, 0, 0, 0);
            Application.DoEvents();
            Common.Win32.Win32Func.keybd_event(System.Windows.Forms.Keys.Snapshot, 0, Win32Event.KEYEVENTF_KEYUP, 0);
            Application.DoEvents();
        }

        public void FullScreen(Rectangle rect)
        {
            PrintScreen();//截图
            System.Drawing.Image img = Clipboard.GetImage();//将剪切板上的图形保存在变量中

            Bitmap cloneBitmap = ImageHelper.TailoringImage(img, rect);//这里对图片进行裁剪
            if (cloneBitmap != null)
            {
                //这里对图片进行缩放处理
                ImageHelper.ScreenImg(cloneBitmap, PathHelper.OcrImgPath, GlobalData.discernParam.multiple);
            }
           
            img?.Dispose();
            cloneBitmap?.Dispose();
        }
        #endregion
    }
}
