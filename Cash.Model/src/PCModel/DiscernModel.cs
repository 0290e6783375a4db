using Cash.Model.Enum;
using System.Drawing;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// 识别配置信息
    /// </summary>
    public class DiscernModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int id;

        /// <summary>
        /// 是否开启识别
        /// </summary>
        public bool is_discern;

        /// <summary>
        /// 识别类型
        /// chinese：中文发音
        /// english：英文发音
        /// specital：特制
        /// super：超强智能
        /// multiple：多区域
        /// </summary>
        public DiscernType discern_type;

        /// <summary>
        /// OCR识别放大倍数
        /// </summary>
        public double amplify_multiple;

        /// <summary>
        /// 金额确认
        /// </summary>
        public bool is_money_confirm;

        /// <summary>
        /// 中文语音
        /// </summary>
        public bool is_chinese;


        /// <summary>
        /// 防止被遮挡
        /// </summary>
        public bool is_resist_disturb;

        /// <summary>
        /// 吐钞机类型
        /// </summary>
        public CashStyle cash_style;

        /// <summary>
        /// ocr识别区域
        /// </summary>
        public Rectangle OcrInfo;

        /// <summary>
        /// 窗口识别配置
        /// </summary>
        public WindowInfo WinInfo;

        /// <summary>
        /// 串口配置
        /// </summary>
        public SerialPortInfo SerialPortInfo;

        /// <summary>
        /// 特征识别配置信息
        /// </summary>
        public FeaturesInfo FeatureInfo;

        /// <summary>
        /// 超强智能配置信息
        /// </summary>
        public SuperOcrInfo SuperOcrInfo;

        /// <summary>
        /// 多区域配置信息
        /// </summary>
        public MultipleAreaInfo MultipleAreaInfo;
    }

    /// <summary>
    /// 窗口识别配置信息
    /// </summary>
    public class WindowInfo
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int id;

        /// <summary>
        /// 窗口ClassName
        /// </summary>
        public string class_name;

        /// <summary>
        /// 窗口位置
        /// </summary>
        public Rectangle Rect;

        /// <summary>
        /// 天迈窗口序号
        /// </summary>
        public int number;

        /// <summary>
        /// 东南窗口横向索引
        /// </summary>
        public int horizontal_index;

        /// <summary>
        /// 东信窗口纵向索引
        /// </summary>
        public int vertical_index;
    }

    /// <summary>
    /// 识别配置信息
    /// </summary>
    public class FeaturesInfo
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public string id;

        /// <summary>
        /// 特征识别
        /// </summary>
        public Rectangle FeatureRect;

        /// <summary>
        /// 金额识别
        /// </summary>
        public Rectangle MoneyRect;
    }

    /// <summary>
    /// 串口配置信息
    /// </summary>
    public class SerialPortInfo
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int id;

        /// <summary>
        /// 收现广播串口
        /// </summary>
        public string input_port;

        /// <summary>
        /// 数据串口
        /// </summary>
        public string output_port;

        /// <summary>
        /// 波特率
        /// </summary>
        public int baudrate;
    }

    /// <summary>
    /// 超强配置信息
    /// </summary>
    public class SuperOcrInfo
    {
        /// <summary>
        /// 屏幕截取区域配置信息
        /// </summary>
        public Rectangle AreaInfo;



        /// <summary>
        /// 模糊
        /// </summary>
        public bool blurSwitch { get; set; }

        /// <summary>
        /// 反选
        /// </summary>
        public bool reverseSwitch { get; set; }

        /// <summary>
        /// 识别中文
        /// </summary>
        public bool IdentifyChinese { get; set; }

        /// <summary>
        /// 阈值
        /// </summary>
        public int thresholdValue { get; set; }

        /// <summary>
        /// 膨胀
        /// </summary>
        public int dilateValue { get; set; }

        /// <summary>
        /// 腐蚀
        /// </summary>
        public int erodeValue { get; set; }

        /// <summary>
        /// 杂色干扰
        /// </summary>
        public int interfereValue { get; set; }
    }

    /// <summary>
    /// 多区域配置信息
    /// </summary>
    public class MultipleAreaInfo
    {
        /// <summary>
        /// 第一阶段区域类型
        /// </summary>
        public int first_type;

        /// <summary>
        /// 第二阶段区域类型
        /// </summary>
        public int second_type;

        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcut_key;

        /// <summary>
        /// 截取金额区域宽度
        /// </summary>
        public int ocr_width;

        /// <summary>
        /// 截取金额区域高度
        /// </summary>
        public int ocr_height;

        /// <summary>
        /// 截取金额区域上边距
        /// </summary>
        public int ocr_top;

        /// <summary>
        /// 截取金额区域左边距
        /// </summary>
        public int ocr_left;

        /// <summary>
        /// 截取行情区域宽度
        /// </summary>
        public int feature_width;

        /// <summary>
        /// 截取行情区域高度
        /// </summary>
        public int feature_height;

        /// <summary>
        /// 截取行情区域上边距
        /// </summary>
        public int feature_top;

        /// <summary>
        /// 截取行情区域左边距
        /// </summary>
        public int feature_left;

        /// <summary>
        /// 截取确认收款金额区域宽度
        /// </summary>
        public int money_width;

        /// <summary>
        /// 截取确认收款金额区域高度
        /// </summary>
        public int money_height;

        /// <summary>
        /// 截取确认收款金额区域上边距
        /// </summary>
        public int money_top;

        /// <summary>
        /// 截取确认收款金额区域左边距
        /// </summary>
        public int money_left;
    }
}
