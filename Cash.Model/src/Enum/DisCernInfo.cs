/*
 * Twelve recognition settings, 0 to 11, each keyed by a snake_case string in its Description
 * attribute.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum DisCernInfo
    {
        /// <summary>
        /// The Description text is the key, not the member name, so renaming a member keeps its
        /// key, while editing a Description changes it.
        /// </summary>
        [Description("amplify_multiple")]
        AmplifyMultiple = 0,
        [Description("is_discern")]
        IsDiscern =1,
        [Description("discern_type")]
        DiscernType = 2,
        [Description("is_money_confirm")]
        IsMoneyConfirm = 3,
        [Description("is_chinese")]
        IsChinese = 4,
        [Description("is_resist_disturb")]
        IsResistDisturb = 5,
        [Description("input_port")]
        InputPort = 6,
        [Description("output_port")]
        OutputPort = 7,
        [Description("baudrate")]
        Baudrate = 8,
        [Description("horizontal_index")]
        Horizontalindex = 9,
        [Description("vertical_index")]
        Verticalindex = 10,
        [Description("cash_style")]
        CashStyle =11
    }
}
