
namespace Cash.Model.PayModel.Huabei
{
    /// <summary>
    /// Huabei activity. Trading is blocked while FROZEN, and fenqi_range lists the installment
    /// counts that can be chosen.
    /// </summary>
    public class HuabeiActivityModel : BaseModel
    {
        /// <summary>
        /// 花呗分期优惠活动状态：
        ///开启（ON）：花呗分期优惠正常开启
        ///关闭（OFF）：花呗分期优惠正常关闭
        ///冻结（FROZEN）：花呗分期优惠被冻结，此状态下渠道无法进行交易
        ///终止清算（APPLY_CLEARING）：花呗分期优惠正在终止，此状态下花呗分期业务已终止，但商户仍有花呗分期借贷笔数待清算
        ///终止清算已完成（CLEARING_FINISHED）：花呗分期优惠已终止
        /// </summary>
        public string activity_status { get; set; }


        /// <summary>
        /// 分期可选期数范围
        /// </summary>
        public string fenqi_range { get; set; }
    }
}
