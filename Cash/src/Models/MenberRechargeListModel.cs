using Cash.Model.Enum;
using GalaSoft.MvvmLight;
using System.Linq.Expressions;

namespace Cash.Models
{
    /// <summary>
    /// Bindable model for one recharge-list item. Only Tips, TipsOpacity, IconWidth and IconHeight
    /// raise change notifications.
    /// </summary>
    public class MenberRechargeListModel : ObservableObject
    {

        private string _tips;

        private double _iconWidth;

        private double iconHeight;

        private string _imagePath;

        public string Tips
        {
            get
            {
                return _tips;
            }
            set
            {
                _tips = value;
                base.RaisePropertyChanged(() => Tips);
            }
        }
        /// <summary>
        /// Starts at 1, so tips are fully visible until something sets a lower opacity.
        /// </summary>
        private double _tipsOpacity = 1;

        public double TipsOpacity
        {
            get { return _tipsOpacity; }
            set
            {
                _tipsOpacity = value;
                base.RaisePropertyChanged(() => TipsOpacity);
            }
        }
        public double IconWidth
        {
            get
            {
                return _iconWidth;
            }
            set
            {
                _iconWidth = value;
                base.RaisePropertyChanged(() => IconWidth);
            }
        }

        public double IconHeight
        {
            get
            {
                return iconHeight;
            }
            set
            {
                iconHeight = value;
                RaisePropertyChanged(() => IconHeight);

            }
        }

        /// <summary>
        /// The setter raises no PropertyChanged, so a binding sees only the value present when it
        /// first reads the property.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                _imagePath = value;
            }
        }

        public MarketType marketType;


        /// <summary>
        /// Defaults to true, so every new item counts as available until it is cleared.
        /// </summary>
        public bool Available = true;


        public string discount_threshold;

        public int discount_money;

        public string discount_detail;

        public string activity_no;

        public string serial_number;

        public string coupon_no;

        public string share_flag;

        public bool Max_Discount;
    }
}
