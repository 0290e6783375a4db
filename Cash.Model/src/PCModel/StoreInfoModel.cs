
/*
 * Store list response whose storelist is an ObservableCollection, so a bound view is told when
 * StoreDetailInfo items are added or removed, though not when an item's strings change.
 */
namespace Cash.Model.PCModel
{
    public class StoreInfoModel : BaseModel
    {
        public System.Collections.ObjectModel.ObservableCollection<StoreDetailInfo> storelist { get; set; }
    }

    public class StoreDetailInfo
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string store_id { get; set; }

        /// <summary>
        /// 门店码
        /// </summary>
        public string store_code { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }
    }
}
