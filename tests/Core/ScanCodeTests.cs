using Cash.Core.Scan;
using Cash.Model.Enum;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class ScanCodeTests
    {
        [Theory]
        [InlineData("134567890123456789", CodeType.PayCode, PaymentType.WeChat)]
        [InlineData("284567890123456789", CodeType.PayCode, PaymentType.Alipay)]
        [InlineData("6234567890123456789", CodeType.PayCode, PaymentType.YunPay)]
        [InlineData("10021234567892601131230451234567", CodeType.Order, PaymentType.Default)]
        [InlineData("164567890123456789", CodeType.Default, PaymentType.Default)]
        public void Scanned_codes_are_told_apart(string code, CodeType type, PaymentType payment)
        {
            var data = ScanCode.Parse(code);
            Assert.Equal(type, data.codeType);
            Assert.Equal(payment, data.paymentType);
            Assert.Equal(type != CodeType.Default, data.isOk);
        }
    }
}
