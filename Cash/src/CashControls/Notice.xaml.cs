/*
 * Shows stacked pop-up payment notices in one shared, borderless, topmost window docked to the
 * right edge of the work area. Notice.Show creates that window on first use, then builds a Notice
 * from the model and adds it to the window's bottom-aligned panel, keeping at most ten. Each
 * notice slides in on load and starts a one-second timer; once the tick count reaches WaitTime, or
 * the close command runs, it slides out and removes itself. When the last notice leaves, the
 * window is closed and the static reference cleared, so the next Show builds a fresh window.
 */
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.NoticeModel;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Controls;
using HandyControl.Interactivity;
using HandyControl.Tools;
using HandyControl.Tools.Extension;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Cash.CashControls
{
    /// <summary>
    /// Notice.xaml 的交互逻辑
    /// </summary>
    public partial class Notice
    {
        public static readonly DependencyProperty PayStatusStrProperty = DependencyProperty.Register(
            "PayStatusStr", typeof(string), typeof(Notice), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty PayTimeProperty = DependencyProperty.Register(
            "PayTime", typeof(string), typeof(Notice), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty TotalMoneyProperty = DependencyProperty.Register(
            "TotalMoney", typeof(string), typeof(Notice), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty OrderNumberProperty = DependencyProperty.Register(
            "OrderNumber", typeof(string), typeof(Notice), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty SingelDetailProperty =
            DependencyProperty.Register("SingelDetail", typeof(FlowingWaterDetail), typeof(Notice),
                new PropertyMetadata());

        public static readonly DependencyProperty TradeStyleProperty = DependencyProperty.Register(
            "TradeStyle", typeof(PreStyle), typeof(Notice), new PropertyMetadata());

        /// <summary>
        /// Defaults to 3 seconds; Show also raises any smaller model value to 3.
        /// </summary>
        public static readonly DependencyProperty WaitTimeProperty = DependencyProperty.Register(
            "WaitTime", typeof(int), typeof(Notice), new PropertyMetadata(3));

        /// <summary>
        /// 支付状态
        /// </summary>
        public string PayStatusStr
        {
            set { this.SetValue(PayStatusStrProperty, value); }
            get { return (string) this.GetValue(PayStatusStrProperty); }
        }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string PayTime
        {
            set { this.SetValue(PayTimeProperty, value); }
            get { return (string) this.GetValue(PayTimeProperty); }
        }

        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalMoney
        {
            set { this.SetValue(TotalMoneyProperty, value); }
            get { return (string) this.GetValue(TotalMoneyProperty); }
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNumber
        {
            set { this.SetValue(OrderNumberProperty, value); }
            get { return (string) this.GetValue(OrderNumberProperty); }
        }

        /// <summary>
        /// 流水信息
        /// </summary>
        public FlowingWaterDetail SingelDetail
        {
            set { this.SetValue(SingelDetailProperty, value); }
            get { return (FlowingWaterDetail) this.GetValue(SingelDetailProperty); }
        }

        /// <summary>
        /// 交易类别
        /// </summary>
        public PreStyle TradeStyle
        {
            set { this.SetValue(TradeStyleProperty, value); }
            get { return (PreStyle) this.GetValue(TradeStyleProperty); }
        }


        /// <summary>
        /// 显示时长(s)
        /// </summary>
        public int WaitTime
        {
            set { this.SetValue(WaitTimeProperty, value); }
            get { return (int) this.GetValue(WaitTimeProperty); }
        }

        /// <summary>
        /// Shared by every notice; null means no window is open, which Show checks before reusing
        /// it.
        /// </summary>
        private static NoticeWindow NoticeWindow;
        /// <summary>
        /// Counts one-second timer ticks since this notice loaded.
        /// </summary>
        private int TickCount;

        private DispatcherTimer _timerClose;

        public Notice()
        {
            InitializeComponent();
            // The Close and Confirm commands are routed from the XAML buttons to these handlers.
            CommandBindings.Add(new CommandBinding(ControlCommands.Close, ButtonClose_OnClick));
            CommandBindings.Add(new CommandBinding(ControlCommands.Confirm, ButtonOk_OnClick));
            Loaded += Notice_Loaded;
        }

        private void Notice_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts the panel shifted right by MaxWidth and animates X back to 0, sliding the
            // notice in from the right edge.
            var transform = new TranslateTransform
            {
                X = MaxWidth
            };
            GridMain.RenderTransform = transform;
            transform.BeginAnimation(TranslateTransform.XProperty,
                AnimationHelper.CreateAnimation(0, 200));


            // The auto-close countdown begins only once the notice is loaded, not when it is
            // constructed.
            StartTimer();
        }

        private void ButtonOk_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            // Printing runs only when a flow detail was supplied; otherwise the confirm command
            // does nothing.
            if (SingelDetail != null)
            {
                var printPro = new PrintProvider();
                printPro.StartPrint(SingelDetail, TradeStyle, PrintMode.Manual);
            }
        }


        private void ButtonClose_OnClick(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }


        /// <summary>
        /// With a one-second interval and WaitTime 5, the fifth tick makes TickCount 5 and closes
        /// the notice.
        /// </summary>
        private void StartTimer()
        {
            _timerClose = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1),
            };
            _timerClose.Tick += (a, c) =>
            {
                TickCount++;
                if (TickCount >= WaitTime)
                {
                    Close();
                }
            };
            _timerClose.Start();
        }

        private void Close()
        {
            // Stopping first keeps later ticks from starting the slide-out animation again.
            _timerClose?.Stop();
            // A fresh transform starts at X 0 and animates to ActualWidth, sliding the notice out
            // to the right.
            var transform = new TranslateTransform();
            GridMain.RenderTransform = transform;
            var ani = AnimationHelper.CreateAnimation(ActualWidth, 200);

            ani.Completed += (s, e) =>
            {
                // Removal happens only after the animation finishes, so the slide-out stays
                // visible.
                if (Parent is Panel panel)
                {
                    panel.Children.Remove(this);
                    // An empty panel means no notices remain, so the window is closed and the
                    // field cleared for the next Show.
                    if (NoticeWindow?.NoticePanel != null && NoticeWindow.NoticePanel.Children.Count == 0)
                    {
                        //无弹窗
                        NoticeWindow.Close();
                        NoticeWindow = null;
                    }
                }
            };

            transform.BeginAnimation(TranslateTransform.XProperty, ani);
        }


        /// <summary>
        /// Attaches the "BehaviorXY400" fluid-move behaviour from the resources, so the remaining
        /// notices animate into their new positions when a notice is added or removed; a null panel
        /// is ignored.
        /// </summary>
        private static void InitNoticePanel(Panel panel)
        {
            if (panel is null)
            {
                return;
            }

            PanelElement.SetFluidMoveBehavior(panel,
                ResourceHelper.GetResource<FluidMoveBehavior>("BehaviorXY400"));
        }


        public static void Show(NoticeInfoModel infoModel)
        {
            // The window is shown before Init, which then sets its height and position from the
            // work area.
            if (NoticeWindow == null)
            {
                NoticeWindow = new NoticeWindow();
                NoticeWindow.Show();
                InitNoticePanel(NoticeWindow.NoticePanel);
                NoticeWindow.Init();
            }

            NoticeWindow.Show(true);
            // The notice is built on the UI thread, because DispatcherHelper may queue the work
            // when Show is called from another thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                var noticeInfo = new Notice
                {
                    PayStatusStr = infoModel.PayStatusStr,
                    PayTime = infoModel.PayTime,
                    TotalMoney = infoModel.TotalMoney,
                    OrderNumber = infoModel.OrderNumber,
                    WaitTime = Math.Max(infoModel.WaitTime, 3),
                    SingelDetail = infoModel.SingelDetail,
                    TradeStyle = infoModel.TradeStyle
                };
                // With ten notices already present, the oldest one at index 0 is dropped before
                // the new one is appended.
                if (NoticeWindow.NoticePanel.Children.Count >= 10)
                {
                    NoticeWindow.NoticePanel.Children.RemoveAt(0);
                }

                NoticeWindow.NoticePanel.Children.Add(noticeInfo);
            });
        }
    }

    /// <summary>
    /// Hosts the notice panel in a transparent, borderless, topmost window that stays out of the
    /// taskbar and does not take focus when shown.
    /// </summary>
    public sealed class NoticeWindow : System.Windows.Window
    {
        internal Panel NoticePanel { set; get; }

        internal NoticeWindow()
        {
            WindowStyle = WindowStyle.None;
            ShowInTaskbar = false;
            ShowActivated = false;
            AllowsTransparency = true;
            Topmost = true;
            Background = Brushes.Transparent;
            // Width and MaxWidth are both 360, so Init can align the window's right edge with the
            // work area's right edge.
            Width = 360;
            MaxWidth = 360;
            // Bottom alignment makes the stack grow upward from the bottom of the window, with the
            // newest notice last.
            NoticePanel = new StackPanel
            {
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(0, 10, 0, 0)
            };
            var viewer = new HandyControl.Controls.ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
                IsInertiaEnabled = true,
                Content = NoticePanel
            };
            viewer.ScrollChanged += Viewer_ScrollChanged;
            Content = viewer;
            SourceInitialized += NoticeWindow_SourceInitialized;
        }


        /// <summary>
        /// 底部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Viewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var viewer = sender as System.Windows.Controls.ScrollViewer;
            // When the viewer already sits at its scrollable limit, ScrollToEnd keeps it on the
            // bottom, where the newest notice is.
            if (viewer.VerticalOffset == viewer.ScrollableHeight)
            {
                viewer.ScrollToEnd();
            }
        }

        private void NoticeWindow_SourceInitialized(object sender, EventArgs e)
        {
            // The window handle exists only once the source is initialized, which is why this runs
            // from SourceInitialized.
            var hwnd = new WindowInteropHelper(this).Handle;
            Cash.Core.Tool.UnActivationWin.WindowStyle(hwnd);
        }

        internal void Init()
        {
            // Uses the full work-area height and places the window flush against the work area's
            // right edge, for example a 1920-wide work area gives Left 1560.
            var area = SystemParameters.WorkArea;
            Height = area.Height;
            Left = area.Right - Width;
            Top = 0;
        }
    }
}
