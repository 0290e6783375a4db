/*
 * Carries a sence_no and a user_info string for barcode member payment.
 */
namespace Cash.Model.Member
{
    public class BarCodePayMemberInfo
    {
        public string sence_no { get; set; }

        public string user_info { get; set; }
    }
}
