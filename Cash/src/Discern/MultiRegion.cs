using System;
using System.Collections.Generic;
using System.Drawing;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;
using GalaSoft.MvvmLight.Messaging;

namespace Cash.Discern
{
    /// <summary>
    /// 多选区：the first recognition (MultipleAreaInfo.first_type, in the order of the settings page's list: 1 OCR, 2 serial
    /// device, 3 virtual serial port, 4 window, 5 feature; its own settings as that mode saves them) reads the amount; the
    /// "Multi" message switches areas: "" (the region hot key) reads the second area (second_type 1 OCR, 2 feature, its
    /// rectangles in MultipleAreaInfo), "1" (a payment done) goes back to the first.
    /// </summary>
    public class MultiRegion : Discern
    {
        private readonly Discern main;
        private readonly Discern second;
        private readonly HashSet<Discern> started = new HashSet<Discern>();
        private Discern current;

        public override event EventHandler OnSuccess;

        public MultiRegion()
        {
            DiscernModel data = new DiscernBLL().QueryDiscernInfo();
            MultipleAreaInfo info = data.MultipleAreaInfo;
            switch (info.first_type)
            {
                case 2: main = new PhysicsSerialPort(); break;
                case 3: main = new VirtualSerialPort(); break;
                case 4: main = new Window(); break;
                case 5: main = new Features(data.FeatureInfo); break;
                default: main = new ImageDiscern(data.OcrInfo); break;
            }
            if (info.second_type == 2)
                second = new Features(new FeaturesInfo
                {
                    FeatureRect = new Rectangle(info.feature_left, info.feature_top, info.feature_width, info.feature_height),
                    MoneyRect = new Rectangle(info.money_left, info.money_top, info.money_width, info.money_height)
                });
            else
                second = new ImageDiscern(new Rectangle(info.ocr_left, info.ocr_top, info.ocr_width, info.ocr_height));
            main.OnSuccess += (sender, e) => OnSuccess?.Invoke(sender, e);
            second.OnSuccess += (sender, e) => OnSuccess?.Invoke(sender, e);
            current = main;
            Messenger.Default.Register<string>(this, "Multi", Switch);
        }

        private void Switch(string message)
        {
            Discern next = message == "1" ? main : second;
            if (next == current) return;
            current.Suspend();
            current = next;
            if (started.Add(next)) next.Start(); else next.Restore();
        }

        public override void Start()
        {
            if (started.Add(current)) current.Start(); else current.Restore();
        }

        public override void Restore() => current.Restore();

        public override void Stop()
        {
            Messenger.Default.Unregister<string>(this);
            main.Stop();
            second.Stop();
        }

        public override void Suspend() => current.Suspend();
    }
}
