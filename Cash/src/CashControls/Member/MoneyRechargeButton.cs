using System.Windows;
using System.Windows.Controls.Primitives;

namespace Cash.CashControls.Member
{
    /// <summary>A fixed recharge tier the member can pick: recharge Recharge yuan, get Gift yuan.</summary>
    public class MoneyRechargeButton : ToggleButton
    {
        public static readonly DependencyProperty RechargeProperty = DependencyProperty.Register("Recharge", typeof(string),
            typeof(MoneyRechargeButton), new PropertyMetadata(null, (d, e) => ((MoneyRechargeButton)d).ShowTier()));
        public static readonly DependencyProperty GiftProperty = DependencyProperty.Register("Gift", typeof(string),
            typeof(MoneyRechargeButton), new PropertyMetadata(null, (d, e) => ((MoneyRechargeButton)d).ShowTier()));

        public string Recharge { get => (string)GetValue(RechargeProperty); set => SetValue(RechargeProperty, value); }

        public string Gift { get => (string)GetValue(GiftProperty); set => SetValue(GiftProperty, value); }

        private void ShowTier() => Content = $"充{Recharge}元 送{Gift}元";
    }
}
