using Cash.Model.PCModel;
using Xunit;

namespace Enterprise.Tests.CashModel
{
    public class TicketConfigTests
    {
        [Fact]
        public void FieldsHideOnlyWhenTheTemplateIsOpenAndTheirFlagIsNotOne()
        {
            var open = new TicketConfig { IsOpen = "1", SHMC = "1", SHH = "0" };
            Assert.True(open.MerchantName);
            Assert.False(open.MerchantNo);
            Assert.False(open.TerminalNo);

            var closed = new TicketConfig { IsOpen = "0", SHH = "0" };
            Assert.True(closed.MerchantNo);
            Assert.True(closed.TerminalNo);
        }
    }
}
