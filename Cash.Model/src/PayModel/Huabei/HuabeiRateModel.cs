
namespace Cash.Model.PayModel.Huabei
{
    /// <summary>
    /// The rate list is a JSON string. It must be deserialized into RateModel items.
    /// </summary>
    public class HuabeiRateModel : BaseModel
    {
        /// <summary>
        /// 可选分期费率列表
        /// </summary>
        public string rate_list_json { get; set; }
    }

    /// <summary>
    /// One installment option, with money, poundage and rate all kept as strings.
    /// </summary>
    public class RateModel
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public string money { get; set; }
        /// <summary>
        /// 商户手续费
        /// </summary>
        public string poundage { get; set; }
        /// <summary>
        /// 分期数
        /// </summary>
        public string periods { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public string rate { get; set; }
    }
}
