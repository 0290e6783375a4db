using Cash.Model.Enum;

namespace Cash.Model.PCModel
{
   /// <summary>
   /// Result of reading a payment code. These are public fields, not properties.
   /// </summary>
   public class PayCodeModel
    {
        /// <summary>
        /// 是否准确，解决出码慢，会弹函数框的问题
        /// </summary>
        public bool isOk;
        /// <summary>
        /// 有无码支付
        /// </summary>
        public CodeType codeType;

        /// <summary>
        /// 交费方式
        /// </summary>
        public PaymentType paymentType;

        /// <summary>
        /// 支付方式（让其置为空字符串）
        /// </summary>
        public string payType;

        /// <summary>
        /// 二维码
        /// </summary>
        public string code;

        /// <summary>
        /// 是否是刷脸支付
        /// </summary>
        public bool isFaceCode;
    }
}
