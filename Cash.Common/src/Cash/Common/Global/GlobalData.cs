/*
 * Holds settings and state for the whole process as static members of one class, so every caller
 * reads and changes the same values without creating an instance. Const members (printer widths,
 * polling limits, message texts) are fixed at compile time. Static readonly paths and the encoding
 * are computed once, when the type is first used. Mutable static fields and properties carry
 * configuration, login, window and page flags between screens. The readonly lists and dictionaries
 * supply fixed combobox options, INI section names, navigation tokens and display texts; readonly
 * only fixes the reference, so a change to a collection's contents is seen by every caller.
 */
using Cash.Helper;
using Cash.Model.Combobox;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Model.Struct;
using System.Collections.Generic;
using System.Text;

namespace Cash.Common.Global
{
    /// <summary>
    /// Has no instance members: every field and property is static or const, so it is reached
    /// through the type name and its values last for the whole application domain.
    /// </summary>
    public class GlobalData
    {
        /// <summary>
        /// 小票机常量（58mm：190）（80mm：280）
        /// </summary>
        public const double PRINT_WIDTH_58MM = 190.0;
        /// <summary>
        /// Because these are const, their values are copied into each assembly that reads them, so
        /// changing a number here takes effect only after those assemblies are rebuilt too.
        /// </summary>
        public const double PRINT_WIDTH_80MM = 280.0;

        /// <summary>
        /// 当前的支付方式
        /// </summary>
        public static PayConfigModel PayConfigModel = null;
        
        /// <summary>
        /// 检测版本
        /// </summary>
        public static string PayVersion;

        /// <summary>
        /// 汇率
        /// </summary>
        public const int Rateper = 10000;

        /// <summary>
        /// 轮询时间（秒）
        /// </summary>
        public const int PayPollingCountDown = 60;
        /// <summary>
        /// Verification-code countdown; it has the same 60 as the payment polling countdown but is
        /// a separate constant, so changing one leaves the other as it is.
        /// </summary>
        public const int VerCodeCountDown = 60;

        /// <summary>
        /// 最大轮询次数
        /// </summary>
        public const int MaxPollingCount = 15;

        /// <summary>
        /// 最大空值出现次数
        /// </summary>
        public const int MaxNullCount = 3;

        /// <summary>
        /// 默认间隔时间
        /// </summary>
        public const int INTERVAL_TIME = 500;
        /// <summary>
        /// A shorter interval than INTERVAL_TIME (300 against 500); the two are independent
        /// constants and nothing here ties one to the other.
        /// </summary>
        public const int TASK_INTERVAL = 300;

        public const string Aliip = "YOUR_ALI_IP_BASE64";
        public const string account_id = "YOUR_ACCOUNT_ID_BASE64";
        public const string secret = "YOUR_SECRET_BASE64";

        /// <summary>
        /// 释义文字
        /// </summary>
        public const string SERVICE_MSG = "网络异常,请检查网络是否正常";
        /// <summary>
        /// Each message is a plain const string with no format placeholders, so callers show it as
        /// it stands rather than passing it through string.Format.
        /// </summary>
        public const string INPAYMENT_MSG = "支付中不能切换";
        public const string PRINT_MSG = "打印处理中,请稍候";
        public const string NOT_FIND_PRINTER = "请先设置打印机";
        /// <summary>
        /// The text itself sends the user to the detail view to check the order status.
        /// </summary>
        public const string TIMEOUT_MSG = "交易超时,请前往明细中查看订单状态";

        //启动参数
        public static StructModel.DiscernParam discernParam;        
        #region 全局启动参数
        //版本号，前端与后端交互会用，适时检查版本更新
        public static int Ver;
        //api域名地址
        public static string Api;
        //会员域名地址
        public static string Member;
        //会员验证码域名地址
        public static string MemberSendCode;
        //支付域名地址
        public static string Pay;
        //更新域名地址 
        public static string Update;
        #endregion

        #region 共享类
        /// <summary>
        /// 服务端配置信息
        /// </summary>
        public static ServerConfig ServerConfig { get; set; }
        /// <summary>
        /// 登录信息
        /// </summary>
        public static LoginModel loginInfo { get; set; }
        /// <summary>
        /// 主窗口是否显示
        /// </summary>
        public static bool IsWindowVisual { get; set; }
        /// <summary>
        /// 简易窗口是否打开
        /// </summary>
        public static bool IsSimpleWindowVisual { get; set; }
        /// <summary>
        /// 收款金额再次确认
        /// </summary>
        public static bool IsMoneyConfirm { get; set; }
        /// <summary>
        /// 退款扫码
        /// </summary>
        public static bool IsScancodeRefund { get; set; }
        /// <summary>
        /// 自动核销
        /// </summary>
        public static bool AutomaticWriteOff { get; set; }
        /// <summary>
        /// 已收款项
        /// </summary>
        public static string ReceivedMemory { get; set; }
        /// <summary>
        /// 明细是否加载
        /// </summary>
        public static bool IsDetailOpen { get; set; }
        /// <summary>
        /// 会员明细是否已加载
        /// </summary>
        public static bool IsMemberOpen { get; set; }
        /// <summary>
        /// 会员码是否已加载
        /// </summary>
        public static bool IsMemberCode { get; set; }
        /// <summary>
        /// 预授权明细是否已加载
        /// </summary>
        public static bool IsPreOpen { get; set; }
        /// <summary>
        /// 日结明细是否已加载
        /// </summary>
        public static bool IsWorkSettOpen { get; set; }
        /// <summary>
        /// 是否开启代理
        /// </summary>
        public static bool Network_agent { get; set; }
        /// <summary>
        /// 代理服务器
        /// </summary>
        public static string Proxy_server { get; set; }
        /// <summary>
        /// 代理端口
        /// </summary>
        public static string Proxy_server_port { get; set; }
        /// <summary>
        /// These flags have no description here; like every static bool in this class, they start
        /// as false until some caller sets them.
        /// </summary>
        public static bool PreventKeyBoard { get; set; }
        public static bool Intercept { get; set; }
        /// <summary>
        /// The setter is internal, so only code in this assembly can change the flag, while any
        /// assembly can read it.
        /// </summary>
        public static bool IsWritePayCode { get; internal set; }
        /// <summary>
        /// 发送模拟串口
        /// </summary>
        public static bool SendSerialPort { get; set; }
        /// <summary>
        /// 文字播报界面是否需要更新
        /// </summary>
        public static bool NewVersion { get; set; }
        /// <summary>
        /// 切账户列表
        /// </summary>
        public static List<UserInfo> UserList { get; set; }
        /// <summary>
        /// Back-navigation markers for the detail pages, kept as public static fields rather than
        /// properties; they start false and keep whatever value was last written until a caller
        /// resets them.
        /// </summary>
        public static bool DetailBackPage = false;
        public static bool MemberDetailRechargeBackPage = false;
        public static bool MemberDetailBalanceBackPage = false;

        //是否启用ocr图像识别
        public static OcrStatus OcrStatus = OcrStatus.ON;

        //切换简易窗口/主窗口是否正在改变大小
        public static bool IsWinChanging = false;

        //扫描枪属性
        public static ScanerStyle ScanerStyle = ScanerStyle.Default;
        #endregion

        #region 辅助线程
        //是否支付
        public static bool isPay = false;
        // 图片是否打印
        public static bool isOutPut = false;
        #endregion

        #region 凭证信息
        /// <summary>
        /// Computed once, during type initialization, from the application base directory, so the
        /// path stays fixed for the life of the process even if the working directory changes.
        /// </summary>
        public static readonly string PRINT_TEST = System.AppDomain.CurrentDomain.BaseDirectory + @"Resources\Images\printer.png";
        /// <summary>
        /// GBK is used for bytes sent to the printer. On .NET Core and later this call throws
        /// unless CodePagesEncodingProvider is registered before GlobalData is first touched; since
        /// this is a static initializer, that failure surfaces as TypeInitializationException on
        /// any use of the class.
        /// </summary>
        public static readonly Encoding PRINT_ENCODING = Encoding.GetEncoding("GBK");
        /// <summary>
        /// The QR code files use fixed names under the base directory's Resources\Images folder, so
        /// every caller shares the same three file locations.
        /// </summary>
        public static readonly string PRINT_QRCODE = System.AppDomain.CurrentDomain.BaseDirectory + @"\Resources\Images\TempQrCode.bmp";
        public static readonly string PRINT_QRCODE_BMP = System.AppDomain.CurrentDomain.BaseDirectory + @"\Resources\Images\QrCode.bmp";
        public static readonly string PRINT_QRCODE_PNG = System.AppDomain.CurrentDomain.BaseDirectory + @"\Resources\Images\QrCode.png";
        #endregion

        #region 读取初始化配置文件
        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static readonly string CONFIG_URL = PathHelper.ApplicationData() + @"\Cash3\Config\Config.ini";
        /// <summary>
        /// 打印配置文件路径
        /// </summary>
        public static readonly string PRINT_CONFIG = PathHelper.ApplicationData() + @"\Cash3\Config\PrintConfig.ini";

        /// <summary>
        /// 商户信息
        /// </summary>
        public static readonly string SecMerchantName = "MerchantInfo";
        /// <summary>
        /// 设备信息
        /// </summary>
        public static readonly string SecComputerInfo = "ComputerInfo";
        /// <summary>
        /// 其他设置
        /// </summary>
        public static readonly string SecSettings = "Settings";
        /// <summary>
        /// 自动识别
        /// </summary>
        public static readonly string SecDiscern = "Discern";
        /// <summary>
        /// 验证登录信息
        /// </summary>
        public static readonly string SecOthers = "Others";
        /// <summary>
        /// 悬浮球位置
        /// </summary>
        public static readonly string SecSuspension = "Suspension";
        /// <summary>
        /// 自动识别位置信息
        /// </summary>
        public static readonly string SecWindowDiscern = "WindowDiscernInfo";
        /// <summary>
        /// 虚拟串口号位置信息
        /// </summary>
        public static readonly string SecVirtualSerial = "PortInfo";
        /// <summary>
        /// 打印机数据
        /// </summary>
        public static readonly string LptPrintData = "LptPrintInfo";
        /// <summary>
        /// 蓝牙打印机数据
        /// </summary>
        public static readonly string BlcakTecData = "BlcakTecInfo";
        #endregion

        #region 页面跳转
        /// <summary>
        /// 登录页
        /// </summary>
        public static readonly string LoginToken = "LoginToken";
        /// <summary>
        /// 绑定门店码
        /// </summary>
        public static readonly string BindStoreToken = "BindStoreToken";
        /// <summary>
        /// 验证登录密码
        /// </summary>
        public static readonly string LoginPwdToken = "LoginPwdToken";
        /// <summary>
        /// 验证服务密码
        /// </summary>
        public static readonly string ServerPwdToken = "ServerPwdToken";
        /// <summary>
        /// 切换账户密码
        /// </summary>
        public static readonly string SwitchAccountToken = "SwitchAccountToken";
        /// <summary>
        /// 切换验证密码
        /// </summary>
        public static readonly string VerifyPasswordToken = "VerifyPasswordToken";
        /// <summary>
        /// 验证手机号
        /// </summary>
        public static readonly string VerifyPhoneToken = "VerifyPhoneToken";
        /// <summary>
        /// 花呗分期
        /// </summary>
        public static readonly string HuabeiSelectToken = "HuabeiSelectToken";
        /// <summary>
        /// 代理设置
        /// </summary>
        public static readonly string ProxyToken = "ProxyToken";
        /// <summary>
        /// 主页切换
        /// </summary>
        public static readonly string MainToken = "MainToken";
        /// <summary>
        /// 副页切换
        /// </summary>
        public static readonly string MinorToken = "MinorToken";
        /// <summary>
        /// 简易窗口切换
        /// </summary>
        public static readonly string SimpleToken = "SimpleToken";
        /// <summary>
        /// 检查更新通知
        /// </summary>
        public static readonly string CheckUpdateToken = "CheckUpdateToken";
        #endregion

        #region 主窗口下拉列表

        /// <summary>
        /// 抹零方式
        /// </summary>
        public static readonly List<ComboboxModel> RoundList = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "不抹零",value = "0"},
            new ComboboxModel(){ text = "分抹零",value = "1"},
            new ComboboxModel(){ text = "角分抹零",value = "2"},
            new ComboboxModel(){ text = "分四舍五入",value = "3"},
            new ComboboxModel(){ text = "角四舍五入",value = "4"}
        };

        // 所有支付方式
        public static readonly List<ComboboxModel> PayStyleList = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "全部支付方式",value = "0"},
            new ComboboxModel(){ text = "微信",value = "1"},
            new ComboboxModel(){ text = "支付宝",value = "2"},
            new ComboboxModel(){ text = "银行卡",value = "3"},
            new ComboboxModel(){ text = "现金支付",value = "4"},
            new ComboboxModel(){ text = "京东钱包",value = "8"},
            new ComboboxModel(){ text = "翼支付",value = "10"},
            new ComboboxModel(){ text = "云闪付",value = "11"},
            new ComboboxModel(){ text = "龙支付",value = "12"},
            new ComboboxModel(){ text = "和包支付",value = "14"},
            new ComboboxModel(){ text = "福卡支付",value = "15"}
        };

        /// <summary>
        /// Clearing-platform codes are three-digit strings, unlike the plain numbers in
        /// PayStyleList: WeChat is "010" here but "1" there, and member balance "700" has no entry
        /// there at all. A value taken from one list therefore cannot be looked up in the other.
        /// </summary>
        public static readonly List<ComboboxModel> ClearPlatCbModels = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "全部",value = "000"},
            new ComboboxModel(){ text = "微信",value = "010"},
            new ComboboxModel(){ text = "支付宝",value = "020"},
            new ComboboxModel(){ text = "qq钱包",value = "060"},
            new ComboboxModel(){ text = "京东钱包",value = "080"},
            new ComboboxModel(){ text = "翼支付",value = "100"},
            new ComboboxModel(){ text = "云闪付",value = "110"},
            new ComboboxModel(){ text = "龙支付",value = "120"},
            new ComboboxModel(){ text = "和包支付",value = "140"},
            new ComboboxModel(){ text = "会员余额支付",value = "700"}
        };

        // 支付状态
        public static readonly List<string> PayStatusList = new List<string>
        {
           "全部支付状态", "支付成功", "支付失败", "支付中", "已撤销", "退款成功", "退款失败"
        };

        // 支付状态
        public static readonly List<ComboboxModel> MemberPayStatusList = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "全部支付状态",value = ""},
            new ComboboxModel(){ text = "支付成功",value = "1"},
            new ComboboxModel(){ text = "支付失败",value = "2"},
            new ComboboxModel(){ text = "受理成功",value = "3"},
            new ComboboxModel(){ text = "退款成功",value = "5"},
            new ComboboxModel(){ text = "退款失败",value = "6"},
            new ComboboxModel(){ text = "退款中",value = "8"}
        };
        // 支付方式
        public static readonly List<ComboboxModel> MemberPayStyleList = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "全部支付方式",value = "000"},
            new ComboboxModel(){ text = "微信",value = "010"},
            new ComboboxModel(){ text = "支付宝",value = "020"}
        };

        // 角色权限
        public static readonly List<ComboboxModel> RolesData = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "商户管理员",value = "0"},
            new ComboboxModel(){ text = "门店管理员",value = "1"},
            new ComboboxModel(){ text = "门店收银员",value = "4"},
            new ComboboxModel(){ text = "终端管理员",value = "2"},
            new ComboboxModel(){ text = "商户收银员",value = "3"}
        };

        /// <summary>
        /// 主窗口预授权支付方式
        /// </summary>
        public static readonly List<ComboboxModel> PrePayStyleList = new List<ComboboxModel>
        {
            new ComboboxModel(){ text = "全部支付方式",value = "0"},
            new ComboboxModel(){ text = "微信",value = "1"},
            new ComboboxModel(){ text = "支付宝",value = "2"},
            new ComboboxModel(){ text = "银行卡",value = "3"}
        };

        /// <summary>
        /// 主窗口预授权交易状态
        /// </summary>
        public static readonly List<string> PrePayStatusList = new List<string>
        {
           "全部交易状态", "预授权完成成功", "预授权失败", "预授权支付中", "预授权撤销成功", "预授权完成撤销成功", "预授权完成撤销失败", "预授权成功", "预授权撤销失败", "预授权完成失败"
        };
        #endregion

        #region 简易窗口功能列表
        //功能列表
        public static readonly Dictionary<string, string> PrimerDic = new Dictionary<string, string>
        {
            {"收款流畅","提供优质的收款硬件设备，4G支付速度更快，语音播报防逃单。"},
            {"经营轻松","扫码点餐、会员管理、线上商城等功能帮商户高效管理店铺。"},
            {"数据清晰","会员大数据、交易数据、营销数据、经营数据随时掌控。"},
            {"发券便捷","支付后发券，引导消费者复购，操作简单，提示营业额。"}
        };
        /// <summary>
        /// Short advantage lines that go with PrimerDic: keys are headings and values are body
        /// text. A collection initializer throws ArgumentException on a duplicate key, and here
        /// that happens during type initialization, which makes the whole class unusable.
        /// </summary>
        public static readonly Dictionary<string, string> PrimerDic_Adv = new Dictionary<string, string>
        {
            {"提升效率","收款便捷高效，无惧高峰期。" },
            {"资金增值","贷款理财有道，资金无压力。" },
            {"沉淀会员","支付即会员，生意更兴旺。" }
        };
        //长尾客户送花唄額度
        public static readonly Dictionary<string, string> AdvanceDic = new Dictionary<string, string>
        {
            {"收银适用多业态","餐饮、零售、美业、加油站，茶饮等多种收银场景，线上线下相互引流。"},
            {"经营资金有保障","适合多行业的安全资金贷款服务，无抵押、审批快，当日到账资金可提现可理财。"},
            {"营销触达更精准","帮商户更好的经营私域流量和利用公域流量，吸引更多客流，有助于会员沉淀。"},
            {"增值功能多样化","分期、社保等产品满足商户的营销、经营需要，实现人员稳定、提升订单购买率等。"}
        };
        //满足长尾需求
        public static readonly Dictionary<string, string> AdvanceDic_Adv = new Dictionary<string, string>
        {
            {"产品多样化","可提供多行业特色功能，多产品联动服务商户。" },
            {"匹配多需求","为商户提供从收银到资金升值的一站式服务。" },
            {"经营智能化","为商户提供最先进智慧化的产品能力。" }
        };
        //中大客户专属权益
        public static readonly Dictionary<string, string> HighDic = new Dictionary<string, string>
        {
            {"营销方案定制化","营销中台打通所有营销渠道，通过发券及一体化核销等能力提升营业额，会员价值最大化。"},
            {"经营工具精细化","发票、分期、社保等能力保障商户顺畅经营，给店铺一个稳定的运营环境。"},
            {"金融业务闭环化","提供账户开立、账户绑定及鉴权、出入金、资金清分、资金对账、理财融资等的集收、管、付与一体的综合资金管理服务。"},
            {"资金增值灵活化","贷款理财满足商户扩张资金需求、收账资金稳定增值需求，实现从收款到资金增长。"}
        };
        /// <summary>
        /// Last of three pairs (Primer, Advance, High); each main dictionary holds four entries and
        /// each _Adv dictionary holds three. Dictionary makes no documented promise about
        /// enumeration order, so any display that relies on the listed order depends on entries
        /// never being removed.
        /// </summary>
        public static readonly Dictionary<string, string> HighDic_Adv = new Dictionary<string, string>
        {
            {"满足大商户需求","为商户提供引流、发券平台，帮商户增收，完成数字化转型 。" },
            {"支持定制化方案","满足商户非标产品和需求的定制，无缝对接商户现有体系和经营方式。" },
            {"完整的产品体系","实现多品牌、多层代理商等复杂情况下的产品应用需求，联动行业政策创造最大价值。" }
        };
        #endregion

        #region 会员页图片地址
        // 最高优惠券
        public static readonly string MAX_DISCOUNT_IMAGE_PATH = "/Cash;component/Resources/Images/会员页/recommend.png";

        /// <summary>
        /// 未开通服务图片映射
        /// </summary>
        public static readonly string Not_AVAILABLE_IMAGE_PATH = "/Cash;component/Resources/Images/会员页/not_available.png";

        #endregion
    }
}
