using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Model.PCModel;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// 录制清台：a see-through window over the whole screen that records the steps of clearing the till program after a
    /// payment — each left click (clear_type 2, at its screen point) and each key (clear_type 1, its virtual key) — in order.
    /// Enter ends the recording (CompleteCallBack gets the steps), Esc drops it (CloseCallBack).
    /// </summary>
    public class ClearPlatDisplay : Window
    {
        private readonly List<ClearPlatModel> steps = new List<ClearPlatModel>();

        public Action CloseCallBack { get; set; }

        public Action<List<ClearPlatModel>> CompleteCallBack { get; set; }

        public ClearPlatDisplay()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = new SolidColorBrush(Color.FromArgb(0x20, 0, 0, 0));
            Topmost = true;
            ShowInTaskbar = false;
            WindowState = WindowState.Maximized;
            Title = "录制清台：单击或按键记录步骤，回车完成，Esc 取消";
            MouseLeftButtonUp += (s, e) =>
            {
                Point p = PointToScreen(e.GetPosition(this));
                steps.Add(new ClearPlatModel { id = Guid.NewGuid().ToString("N"), clear_type = 2, mouse_x_axis = (int)p.X, mouse_y_axis = (int)p.Y, number = steps.Count + 1 });
            };
            KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    Close();
                    CompleteCallBack?.Invoke(steps);
                }
                else if (e.Key == Key.Escape)
                {
                    Close();
                    CloseCallBack?.Invoke();
                }
                else
                {
                    steps.Add(new ClearPlatModel
                    {
                        id = Guid.NewGuid().ToString("N"), clear_type = 1, vk_code = KeyInterop.VirtualKeyFromKey(e.Key).ToString(),
                        key_msg = e.Key.ToString(), number = steps.Count + 1
                    });
                }
            };
        }
    }
}
