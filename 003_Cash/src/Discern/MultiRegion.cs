using System;
using System.Drawing;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;

namespace Cash.Discern
{
    /// <summary>
    /// 多选区：recognition in the main area of MultipleAreaInfo, by image (first_type 1: the OCR rectangle) or by feature
    /// (first_type 2: the feature and money rectangles).
    /// </summary>
    public class MultiRegion : Discern
    {
        private readonly Discern main;

        public override event EventHandler OnSuccess;

        public MultiRegion()
        {
            MultipleAreaInfo info = new DiscernBLL().QueryDiscernInfo()?.MultipleAreaInfo ?? new MultipleAreaInfo();
            if (info.first_type == 2)
                main = new Features(new FeaturesInfo
                {
                    FeatureRect = new Rectangle(info.feature_left, info.feature_top, info.feature_width, info.feature_height),
                    MoneyRect = new Rectangle(info.money_left, info.money_top, info.money_width, info.money_height)
                });
            else
                main = new ImageDiscern(new Rectangle(info.ocr_left, info.ocr_top, info.ocr_width, info.ocr_height));
            main.OnSuccess += (sender, e) => OnSuccess?.Invoke(sender, e);
        }

        public override void Start() => main.Start();

        public override void Restore() => main.Restore();

        public override void Stop() => main.Stop();

        public override void Suspend() => main.Suspend();
    }
}
