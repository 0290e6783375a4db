/*
 * Fourteen settings, 0 to 13, each with a snake_case key in its Description attribute.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum RegulateType
    {
        [Description("is_boot_order")]
        BootOrder=0,
        [Description("float_window")]
        FloatWin =1,
        [Description("show_last")]
        ShowLast = 2,
        [Description("msg_window")]
        MsgWin= 3,
        /// <summary>
        /// MsgShowTime alone has DefaultValue(3); that attribute is metadata only and sets no value
        /// unless other code reads it.
        /// </summary>
        [Description("msg_show_time")]
        [System.ComponentModel.DefaultValue(3)]
        MsgShowTime=4,
        [Description("is_work_sett")]
        IsWorkSett=5,
        [Description("is_pre")]
        IsPre=6,
        [Description("is_huabei")]
        IsHuaBei=7,
        [Description("is_detail")]
        IsDetail=8,
        [Description("is_member")]
        IsMember=9,
        [Description("is_member_code")]
        IsMemberCode=10,
        [Description("automatic_write_off")]
        AutomaticWriteOff =11,
        /// <summary>
        /// 清盘交易
        /// </summary>
        [Description("auto_clear_plat")]
        AutoClearPlat=12 ,
        /// <summary>
        /// Value 13 is the last; a new setting needs both the next number and its own unique key.
        /// </summary>
        [Description("is_scancode_refund")]
        IsScanCodeRefund=13

    }
}
