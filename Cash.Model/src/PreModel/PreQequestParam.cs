/*
 * Bundles the inputs for a preauthorization request, and the details reported after a
 * preauthorization succeeds; the request carries the action as a PreauthStatus value alongside
 * amounts, trade numbers and scanned code data.
 */
using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.Model.PreModel
{
    public class PreQequestParam
    {
        public PreauthStatus preauth { get; set; }
        public string auth_no { get; set; }

        public string total_fee { get; set; }

        public string pay_trace { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        public string pay_time { get; set; }

        public string attach { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// A second amount field beside total_fee; both are strings, and neither is validated here.
        /// </summary>
        public string money { get; set; }

        public RefundModel model { get; set; }

        public string auth_code { get; set; }

        public string auth_id { get; set; }

        /// <summary>
        /// Reuses PayCodeModel, which carries the code type, the payment type, the raw code and the
        /// face-pay flag.
        /// </summary>
        public PayCodeModel payCodeModel { get; set; }
    }

    public class PreSuccessParam
    {
        public string Out_trade_no { get; set; }

        public string channel_trade_no { get; set; }

        public string Terminal_no { get; set; }

        public string Pay_type { get; set; }

        public string terminal_time { get; set; }

        public string terminal_trace { get; set; }

        public string tatal_fee { get; set; }
    }

    

}
