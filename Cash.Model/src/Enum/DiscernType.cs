/*
 * Recognition modes 0 to 7, each with a Chinese display label in its Description attribute;
 * Default (0) is labelled as none.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum DiscernType
    {
        [Description("无")]
        Default=0,
        [Description("OCR")]
        OCR=1,
        [Description("窗口")]
        Window=2,
        [Description("虚拟串口")]
        VirtualSerialPort=3,
        [Description("特征")]
        Feature =4,
        [Description("串口")]
        SerialPort =5,
        [Description("超级OCR")]
        SuperOCR = 6,
        [Description("多区域识别")]
        MultipleArea = 7
    }
}
