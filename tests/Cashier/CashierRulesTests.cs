using System.IO;
using System.Reflection;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.PayModel.Huabei;
using Cash.Model.PCModel;
using Cash.ViewModel.Main.Cashier;
using Cash.ViewModel.Setting.Print;
using Xunit;

namespace Enterprise.Tests.Cashier
{
    /// <summary>The cashier's rules that run without WPF, through their own classes.</summary>
    [Collection("Cash.Core")]
    public class CashierRulesTests
    {
        [Fact]
        public void A_trade_prints_its_receipt_as_the_payment_settings_say()
        {
            DBHelper.DbPath = Path.Combine(Path.GetTempPath(), "cashier-" + System.Guid.NewGuid().ToString("N"), "CashDB.ini");
            new DBHelper().InitDB();
            new PayMentBLL().Update(new PayConfigModel { receivable_printer = false, refund_printer = true, pre_print = false });
            var printer = new PrintProvider();

            Assert.False(printer.IsPrint(PreStyle.Pay));
            Assert.True(printer.IsPrint(PreStyle.Refund));
            Assert.False(printer.IsPrint(PreStyle.MemberBalance));     // member payments follow the payment receipt switch
            Assert.False(printer.IsPrint(PreStyle.preAuthBar));        // pre-authorisation follows pre_print

            new PayMentBLL().Update(new PayConfigModel { receivable_printer = true, refund_printer = false, pre_print = true });
            Assert.True(printer.IsPrint(PreStyle.MemberBalance));
            Assert.False(printer.IsPrint(PreStyle.Refund));
            Assert.True(printer.IsPrint(PreStyle.preAuthFinish));
        }

        [Theory]
        // the customer pays the fee (rate in 1/10000): 100.00 at 230 over 6 -> 102.30 / 6 = 17.05 a month, 0.38 fee a month
        [InlineData(DiscountinterestStyle.consumer, "100", "6", "230", "17.05", "0.38")]
        // the merchant pays it: the month is the principal only, rounded down to the fen
        [InlineData(DiscountinterestStyle.business, "100", "12", "700", "8.33", "0.58")]
        public void Huabei_instalments_show_the_monthly_amount_and_fee(DiscountinterestStyle style, string total, string periods, string rate, string month, string fee)
        {
            var vm = new HuabeiSelectControlViewModel { TotalMoney = total };
            var plan = new RateModel { periods = periods, rate = rate };
            typeof(HuabeiSelectControlViewModel).GetMethod("SetRate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, new object[] { plan, style });

            Assert.Equal(month, plan.money);
            Assert.Equal(fee, plan.poundage);
        }
    }
}
