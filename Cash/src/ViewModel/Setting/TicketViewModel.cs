using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using System.Windows.Media.Imaging;
using Cash.Common.Global;
using Cash.Model.PCModel;

using Cash.Service;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;

using Cash.LogManager;
using Cash.Win;
using Cash.Views.Setting.Print;
using Cash.Views.Setting;

namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// 小票页面viewmodel
    /// </summary>
    public class TicketViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        //小票类型
        private int _ticketTypeSelectIndex;
        //小票数量
        private int _ticketNumSelectIndex;
        //小票宽度
        private int _ticketWidthSelectIndex;
        //小票间隔
        private string _ticketTimeInterval;
        //商户名开关
        private bool _ticket_mch_switch;
        //商户名自定义名称
        private string _ticket_mch_name;
        //二维码开关
        private bool _order_qrcode_switch;
        //二维码大小
        private string _qrcode_Width;
        //备注开关
        private bool _ticket_remark_switch;
        //自定义备注文本
        private string _ticketRemarkText;
        //是否输出优惠金额
        private bool _output_discount;

        //商户名称是否显示
        private System.Windows.Visibility _mchNameDisplay;
        //备注是否显示
        private System.Windows.Visibility _remarkDisplay;
        //二维码是否显示
        private System.Windows.Visibility _qrCodeDisplay;

        //票头一默认为可见
        private System.Windows.Visibility _one;
        //票头二
        private System.Windows.Visibility _two;
        //票头三
        private System.Windows.Visibility _three;

        //票头一的文本
        private string _oneTicketHead;
        //票头二的文本
        private string _twoTicketHead;
        //票头三的文本
        private string _threeTicketHead;

        //模板一图片信息
        private System.Windows.Media.ImageSource printtemplateone;

        //字体大小枚举值
        private int _bodyFontSelectIndex;
        //字体大小-支付状态是否勾选
        private bool _payStatusFontChecked;
        //字体大小-支付状态枚举值
        private int _payStatusFontSelectIndex;
        //字体大小-金额是否勾选
        private bool _MoneyFontChecked;
        //字体大小-金额枚举值
        private int _moneyFontSelectIndex;
        //字体大小-备注是否勾选
        private bool _remarkFontChecked;
        //字体大小-备注枚举值
        private int _remarkFontSelectIndex;

        //留白行数
        private int _leaveBlankSelectIndex;
        //留白行数可见性
        private System.Windows.Visibility _leaveBlankVisibility;

        //输出票头开关
        private bool _headerChecked;
        //票头文本
        private string _headerContent;

        //打印自定义二维码开关
        private bool _merchantQRCodeSwitch;
        //自定义二维码标题
        public string _merchant_QRCode_Title;
        //二维码内容
        public string _merchant_QRCode_Content;
        //自定义二维码宽度
        public int _merchant_QRCode_Width;

        //打印商户名称
        private bool _print_merchant_name_switch;
        //打印商户编号
        private bool _print_merchant_no_switch;
        //打印操作类型
        private bool _print_busness_type_switch;
        //打印操作员
        private bool _print_cashier_switch;
        //打印终端名称
        private bool _print_terminal_name_switch;
        //打印终端编号
        private bool _print_terminal_no_switch;

        //字体模块金额位置是“支付金额”还是“退款金额”
        private string _moneyFontChkContent;

        //同步数据内容
        private string _syncContent;
        //同步传递到servcie
        private bool _syncChecked;

        private RelayCommand _setTicketLoadedCmd;
        private RelayCommand _ticketMchNameCheckCommand;
        private RelayCommand _ticketTypeChangeCmd;
        private RelayCommand _refreshTicketTemplateCmd;
        private RelayCommand _ticketNumChangeCmd;
        private RelayCommand _ticketWidthChangeCmd;
        private RelayCommand _saveTicketCmd;
        private RelayCommand _headOneChecked;
        private RelayCommand _headTwoChecked;
        private RelayCommand _headThreeChecked;

        /// <summary>
        /// 页面初始化加载
        /// </summary>
        public RelayCommand SetTicketLoadedCommand
        {
            get
            {
                if (_setTicketLoadedCmd == null)
                {
                    _setTicketLoadedCmd = new RelayCommand(() =>
                    {
                        //初始化local数据
                        this.SetTicketLoadedMethod();
                    });
                }
                return _setTicketLoadedCmd;
            }
            set { _setTicketLoadedCmd = value; }
        }

        /// <summary>
        /// 商户名自定义选择命令
        /// </summary>
        public RelayCommand TicketMchNameCheckCommand
        {
            get
            {
                if (_ticketMchNameCheckCommand == null)
                {
                    _ticketMchNameCheckCommand = new RelayCommand(() =>
                    {
                        this.TicketMchNameCheckMethod();
                    });
                }
                return _ticketMchNameCheckCommand;
            }
            set { _ticketMchNameCheckCommand = value; }
        }


        /// <summary>
        /// 小票类型变更命令
        /// </summary>
        public RelayCommand TicketTypeChangeCmd
        {
            get
            {
                if (_ticketTypeChangeCmd == null)
                {
                    _ticketTypeChangeCmd = new RelayCommand(() =>
                    {
                        this.TicketTypeChangeCmdMethod();
                    });
                }
                return _ticketTypeChangeCmd;
            }
            set { _ticketTypeChangeCmd = value; }
        }

        /// <summary>
        /// 刷新小票模板命令
        /// </summary>
        public RelayCommand RefreshTicketTemplateCmd
        {
            get
            {
                if (_refreshTicketTemplateCmd == null)
                {
                    _refreshTicketTemplateCmd = new RelayCommand(() =>
                    {
                        this.RefreshTicketTemplateCmdMethod();
                    });
                }
                return _refreshTicketTemplateCmd;
            }
            set { _refreshTicketTemplateCmd = value; }
        }

        /// <summary>
        /// 小票份数变更命令
        /// </summary>
        public RelayCommand TicketNumChangeCommand
        {
            get
            {
                if (_ticketNumChangeCmd == null)
                {
                    _ticketNumChangeCmd = new RelayCommand(() =>
                    {
                        this.TicketNumChangeCmdMethod();
                    });
                }
                return _ticketNumChangeCmd;
            }
            set { _ticketNumChangeCmd = value; }
        }

        /// <summary>
        /// 小票宽度变更命令
        /// </summary>
        public RelayCommand TicketWidthChangeCommand
        {
            get
            {
                if (_ticketWidthChangeCmd == null)
                {
                    _ticketWidthChangeCmd = new RelayCommand(() =>
                    {
                        this.TicketWidthChangeCmdMethod();
                    });
                }
                return _ticketWidthChangeCmd;
            }
            set { _ticketWidthChangeCmd = value; }
        }

        /// <summary>
        /// 保存小票配置命令
        /// </summary>
        public RelayCommand SaveTicketCmd
        {
            get
            {
                if (_saveTicketCmd == null)
                {
                    _saveTicketCmd = new RelayCommand(() =>
                    {
                        this.SaveTicketDataMethod();
                    });
                }
                return _saveTicketCmd;
            }
            set { _saveTicketCmd = value; }
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public RelayCommand TicketHeadOneCheckedCmd
        {
            get
            {
                if (_headOneChecked == null)
                {
                    _headOneChecked = new RelayCommand(() =>
                    {
                        this.TicketHeadOneCheckedMethod();
                    });
                }
                return _headOneChecked;
            }
            set { _headOneChecked = value; }
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public RelayCommand TicketHeadTwoCheckedCmd
        {
            get
            {
                if (_headTwoChecked == null)
                {
                    _headTwoChecked = new RelayCommand(() =>
                    {
                        this.TicketHeadTwoCheckedMethod();
                    });
                }
                return _headTwoChecked;
            }
            set { _headTwoChecked = value; }
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public RelayCommand TicketHeadThreeCheckedCmd
        {
            get
            {
                if (_headThreeChecked == null)
                {
                    _headThreeChecked = new RelayCommand(() =>
                    {
                        this.TicketHeadThreeCheckedMethod();
                    });
                }
                return _headThreeChecked;
            }
            set { _headThreeChecked = value; }
        }

        //缓存小票本地配置的数据
        TicketInfoModel ticketConfigObject = new TicketInfoModel();
        //是否选中小票模板一
        bool isCheckedTicketHeadOne = true;
        //是否选中小票模板二
        bool isCheckedTicketHeadTwo;
        //是否选中小票模样三
        bool isCheckedTicketHeadThree;
        //当前模板
        TicketTemplate _currentTemplateShow;

        //模板二图片信息
        private System.Windows.Media.ImageSource printtemplatethree;

        /// <summary>
        /// 字体大小枚举值
        /// </summary>
        public int BodyFontSelectIndex
        {
            get
            {
                return _bodyFontSelectIndex;
            }
            set
            {
                _bodyFontSelectIndex = value;
                this.RaisePropertyChanged("BodyFontSelectIndex");
                this.ticketConfigObject.body_font = value;
            }
        }

        /// <summary>
        /// 字体大小-支付状态是否勾选
        /// </summary>
        public bool PayStatusFontChecked
        {
            get
            {
                return _payStatusFontChecked;
            }
            set
            {
                _payStatusFontChecked = value;
                this.RaisePropertyChanged("PayStatusFontChecked");
                this.ticketConfigObject.is_pay_status_font = value;
            }
        }

        /// <summary>
        /// 字体大小-支付状态枚举值
        /// </summary>
        public int PayStatusFontSelectIndex
        {
            get
            {
                return _payStatusFontSelectIndex;
            }
            set
            {
                _payStatusFontSelectIndex = value;
                this.RaisePropertyChanged("PayStatusFontSelectIndex");
                this.ticketConfigObject.pay_status_font = value;
            }
        }

        /// <summary>
        /// 字体大小-金额是否勾选
        /// </summary>
        public bool MoneyFontChecked
        {
            get
            {
                return _MoneyFontChecked;
            }
            set
            {
                _MoneyFontChecked = value;
                this.RaisePropertyChanged("MoneyFontChecked");
                this.ticketConfigObject.is_money_font = value;
            }
        }

        /// <summary>
        /// 字体大小-金额枚举值
        /// </summary>
        public int MoneyFontSelectIndex
        {
            get
            {
                return _moneyFontSelectIndex;
            }
            set
            {
                _moneyFontSelectIndex = value;
                this.RaisePropertyChanged("MoneyFontSelectIndex");
                this.ticketConfigObject.money_font = value;
            }
        }

        /// <summary>
        /// 字体大小-备注是否勾选
        /// </summary>
        public bool RemarkFontChecked
        {
            get
            {
                return _remarkFontChecked;
            }
            set
            {
                _remarkFontChecked = value;
                this.RaisePropertyChanged("RemarkFontChecked");
                this.ticketConfigObject.is_remark_font = value;
            }
        }

        /// <summary>
        /// 字体大小-备注枚举值
        /// </summary>
        public int RemarkFontSelectIndex
        {
            get
            {
                return _remarkFontSelectIndex;
            }
            set
            {
                _remarkFontSelectIndex = value;
                this.RaisePropertyChanged("RemarkFontSelectIndex");
                this.ticketConfigObject.remark_font = value;
            }
        }

        /// <summary>
        /// 留白行数枚举值
        /// </summary>
        public int LeaveBlankSelectIndex
        {
            get
            {
                return _leaveBlankSelectIndex;
            }
            set
            {
                _leaveBlankSelectIndex = value;
                this.RaisePropertyChanged("LeaveBlankSelectIndex");
                // The stored count is one-based, e.g. index 0 is saved as 1 blank line.
                // Querylocaldata subtracts 1 again on load.
                this.ticketConfigObject.leave_blank_num = value + 1;
            }
        }

        /// <summary>
        /// 留白行数可见性
        /// </summary>
        public System.Windows.Visibility LeaveBlankVisibility
        {
            get
            {
                return _leaveBlankVisibility;
            }
            set
            {
                _leaveBlankVisibility = value;
                this.RaisePropertyChanged("LeaveBlankVisibility");
            }
        }

        /// <summary>
        /// 输出票头开关
        /// </summary>
        public bool HeaderChecked
        {
            get
            {
                return _headerChecked;
            }
            set
            {
                _headerChecked = value;
                this.RaisePropertyChanged("HeaderChecked");
                this.ticketConfigObject.is_header = value;
            }
        }

        /// <summary>
        /// 票头文本
        /// </summary>
        public string HeaderContent
        {
            get
            {
                return _headerContent;
            }
            set
            {
                _headerContent = value;
                this.RaisePropertyChanged("HeaderContent");
                this.ticketConfigObject.header_content = value;
            }
        }

        /// <summary>
        /// 打印自定义二维码开关
        /// </summary>
        public bool MerchantQRCodeSwitch
        {
            get
            {
                return _merchantQRCodeSwitch;
            }
            set
            {
                _merchantQRCodeSwitch = value;
                this.RaisePropertyChanged("MerchantQRCodeSwitch");
                this.ticketConfigObject.is_merchant_qrcode = value;
            }
        }

        /// <summary>
        /// 自定义二维码标题
        /// </summary>
        public string Merchant_QRCode_Title
        {
            get
            {
                return _merchant_QRCode_Title;
            }
            set
            {
                _merchant_QRCode_Title = value;
                this.RaisePropertyChanged("Merchant_QRCode_Title");
                this.ticketConfigObject.merchant_qrcode_title = value;
            }
        }

        /// <summary>
        /// 二维码内容
        /// </summary>
        public string Merchant_QRCode_Content
        {
            get
            {
                return _merchant_QRCode_Content;
            }
            set
            {
                _merchant_QRCode_Content = value;
                this.RaisePropertyChanged("Merchant_QRCode_Content");
                this.ticketConfigObject.merchant_qrcode_content = value;
            }
        }

        /// <summary>
        /// 自定义二维码宽度
        /// </summary>
        public int Merchant_QRCode_Width
        {
            get
            {
                return _merchant_QRCode_Width;
            }
            set
            {
                _merchant_QRCode_Width = value;
                this.RaisePropertyChanged("Merchant_QRCode_Width");
                this.ticketConfigObject.merchant_qrcode_width = value;
            }
        }

        /// <summary>
        /// 打印商户名称
        /// </summary>
        public bool Print_merchant_name_switch
        {
            get
            {
                return _print_merchant_name_switch;
            }
            set
            {
                _print_merchant_name_switch = value;
                this.RaisePropertyChanged("Print_merchant_name_switch");
                this.ticketConfigObject.is_print_merchant_name = value;
            }
        }

        /// <summary>
        /// 打印商户编号
        /// </summary>
        public bool Print_merchant_no_switch
        {
            get
            {
                return _print_merchant_no_switch;
            }
            set
            {
                _print_merchant_no_switch = value;
                this.RaisePropertyChanged("Print_merchant_no_switch");
                this.ticketConfigObject.is_print_merchant_no = value;
            }
        }

        /// <summary>
        /// 打印操作类型
        /// </summary>
        public bool Print_busness_type_switch
        {
            get
            {
                return _print_busness_type_switch;
            }
            set
            {
                _print_busness_type_switch = value;
                this.RaisePropertyChanged("Print_busness_type_switch");
                this.ticketConfigObject.is_print_busness_type = value;
            }
        }

        /// <summary>
        /// 打印操作员
        /// </summary>
        public bool Print_cashier_switch
        {
            get
            {
                return _print_cashier_switch;
            }
            set
            {
                _print_cashier_switch = value;
                this.RaisePropertyChanged("Print_cashier_switch");
                this.ticketConfigObject.is_print_cashier = value;
            }
        }

        /// <summary>
        /// 打印终端名称
        /// </summary>
        public bool Print_terminal_name_switch
        {
            get
            {
                return _print_terminal_name_switch;
            }
            set
            {
                _print_terminal_name_switch = value;
                this.RaisePropertyChanged("Print_terminal_name_switch");
                this.ticketConfigObject.is_print_terminal_name = value;
            }
        }

        /// <summary>
        /// 打印终端编号
        /// </summary>
        public bool Print_terminal_no_switch
        {
            get
            {
                return _print_terminal_no_switch;
            }
            set
            {
                _print_terminal_no_switch = value;
                this.RaisePropertyChanged("Print_terminal_no_switch");
                this.ticketConfigObject.is_print_terminal_no = value;
            }
        }

        /// <summary>
        /// 字体模块金额位置是“支付金额”还是“退款金额”
        /// </summary>
        public string MoneyFontChkContent
        {
            get
            {
                return _moneyFontChkContent;
            }
            set
            {
                _moneyFontChkContent = value;
                this.RaisePropertyChanged("MoneyFontChkContent");
            }
        }

        /// <summary>
        /// 同步数据内容
        /// </summary>
        public string SyncContent
        {
            get
            {
                return _syncContent;
            }
            set
            {
                _syncContent = value;
                this.RaisePropertyChanged("SyncContent");
            }
        }

        /// <summary>
        /// 同步传递到servcie
        /// </summary>
        public bool SyncChecked
        {
            get
            {
                return _syncChecked;
            }
            set
            {
                _syncChecked = value;
                this.RaisePropertyChanged("SyncChecked");
                this.ticketConfigObject.is_sync_data = value;
            }
        }


        /// <summary>
        /// 小票类型
        /// </summary>
        public int TicketTypeSelectIndex
        {
            get
            {
                return _ticketTypeSelectIndex;
            }
            set
            {
                _ticketTypeSelectIndex = value;
                this.RaisePropertyChanged("TicketTypeSelectIndex");
                // The stored type is one-based: index 0 is payment (1) and index 1 is refund (2),
                // matching the list used in SaveTicketDataMethod.
                this.ticketConfigObject.ticket_type = value + 1;
            }
        }


        /// <summary>
        /// 小票份数
        /// </summary>
        public int TicketNumSelectIndex
        {
            get
            {
                return _ticketNumSelectIndex;
            }
            set
            {
                _ticketNumSelectIndex = value;
                this.RaisePropertyChanged("TicketNumSelectIndex");
                // The stored copy count is one-based, e.g. index 2 means 3 copies. Querylocaldata
                // loads it back with - 1.
                this.ticketConfigObject.ticket_count = _ticketNumSelectIndex + 1;
            }
        }

        /// <summary>
        /// 小票间隔
        /// </summary>
        public string TicketTimeInterval
        {
            get
            {
                return _ticketTimeInterval;
            }
            set
            {
                _ticketTimeInterval = value;
                this.RaisePropertyChanged("TicketTimeInterval");
                this.ticketConfigObject.ticket_time = value;
            }
        }

        /// <summary>
        /// 小票宽度
        /// </summary>
        public int TicketWidthSelectIndex
        {
            get
            {
                return _ticketWidthSelectIndex;
            }
            set
            {
                _ticketWidthSelectIndex = value;
                this.RaisePropertyChanged("TicketWidthSelectIndex");
                this.ticketConfigObject.ticket_print_width = value;
            }
        }


        /// <summary>
        /// 商户名自定义开关
        /// </summary>
        public bool TicketMchNameSwitch
        {
            get
            {

                return _ticket_mch_switch;
            }
            set
            {
                _ticket_mch_switch = value;
                this.RaisePropertyChanged("TicketMchNameSwitch");
                // Stored as 1 or 0 rather than a bool. Querylocaldata reads it back with == 1.
                this.ticketConfigObject.merchant_custom = value == true ? 1 : 0;
            }
        }


        /// <summary>
        /// 商户名自定义名称
        /// </summary>
        public string TickMchName
        {
            get
            {
                return _ticket_mch_name;
            }
            set
            {
                _ticket_mch_name = value;
                this.RaisePropertyChanged("TickMchName");
                this.ticketConfigObject.merchant_custom_name = value;
            }
        }


        /// <summary>
        /// 二维码开关
        /// </summary>
        public bool Order_qrcode_switch
        {
            get
            {
                return _order_qrcode_switch;
            }
            set
            {
                _order_qrcode_switch = value;
                this.RaisePropertyChanged("Order_qrcode_switch");
                this.ticketConfigObject.is_qrcode = value == true ? 1 : 0;
            }
        }


        /// <summary>
        /// 二维码大小
        /// </summary>
        public string QRCode_Width
        {
            get
            {
                return _qrcode_Width;
            }
            set
            {
                _qrcode_Width = value;
                this.RaisePropertyChanged("QRCode_Width");
                this.ticketConfigObject.qrcode_width = value;
            }
        }


        /// <summary>
        /// 备注开关
        /// </summary>
        public bool Ticket_Remark_switch
        {
            get
            {
                return _ticket_remark_switch;
            }
            set
            {
                _ticket_remark_switch = value;
                this.RaisePropertyChanged("Ticket_Remark_switch");
                this.ticketConfigObject.is_remark = value == true ? 1 : 0;
                // Toggling the switch reloads the text from the config object, so text typed
                // earlier is kept because the TicketRemarkText setter writes it back there.
                TicketRemarkText = this.ticketConfigObject.remark_content;
            }
        }


        /// <summary>
        /// 自定义备注文本
        /// </summary>
        public string TicketRemarkText
        {
            get
            {
                return _ticketRemarkText;
            }
            set
            {
                _ticketRemarkText = value;
                this.RaisePropertyChanged("TicketRemarkText");
                this.ticketConfigObject.remark_content = value;
            }
        }


        /// <summary>
        /// 是否输出优惠金额
        /// </summary>
        public bool Output_discount
        {
            get
            {
                return _output_discount;
            }
            set
            {
                _output_discount = value;
                this.RaisePropertyChanged("Output_discount");
                this.ticketConfigObject.is_discount = value == true ? 1 : 0;
            }
        }


        public bool TicketHeadOneChecked
        {
            get
            {
                return this.isCheckedTicketHeadOne;
            }
            set
            {
                this.isCheckedTicketHeadOne = value;
                this.RaisePropertyChanged("TicketHeadOneChecked");
            }
        }

        public bool TicketTemplateTwoHeadChecked
        {
            get
            {
                return this.isCheckedTicketHeadTwo;
            }
            set
            {
                this.isCheckedTicketHeadTwo = value;
                this.RaisePropertyChanged("TicketTemplateTwoHeadChecked");
            }
        }

        public bool TicketTemplateThreeHeadChecked
        {
            get
            {
                return this.isCheckedTicketHeadThree;
            }
            set
            {
                this.isCheckedTicketHeadThree = value;
                this.RaisePropertyChanged("TicketTemplateThreeHeadChecked");
            }
        }

        //商户名称是否显示
        public System.Windows.Visibility MchNameDisplay
        {
            get { return _mchNameDisplay; }
            set
            {
                _mchNameDisplay = value;
                this.RaisePropertyChanged("MchNameDisplay");
            }
        }

        //二维码是否显示
        public System.Windows.Visibility QrCodeDisplay
        {
            get { return _qrCodeDisplay; }
            set
            {
                _qrCodeDisplay = value;
                this.RaisePropertyChanged("QrCodeDisplay");
            }
        }

        //备注是否显示
        public System.Windows.Visibility RemarkDisplay
        {
            get { return _remarkDisplay; }
            set
            {
                _remarkDisplay = value;
                this.RaisePropertyChanged("RemarkDisplay");
            }
        }

        //票头一默认为可见
        public System.Windows.Visibility One
        {
            get { return _one; }
            set
            {
                _one = value;
                this.RaisePropertyChanged("One");
            }
        }

        //票头二
        public System.Windows.Visibility Two
        {
            get { return _two; }
            set
            {
                _two = value;
                this.RaisePropertyChanged("Two");
            }
        }
        //票头三
        public System.Windows.Visibility Three
        {
            get { return _three; }
            set
            {
                _three = value;
                this.RaisePropertyChanged("Three");
            }
        }

        //票头一的文本
        public string OneTicketHead
        {
            get
            {
                return _oneTicketHead;
            }
            set
            {
                _oneTicketHead = value;
                this.RaisePropertyChanged("OneTicketHead");
            }
        }

        //票头二的文本
        public string TwoTicketHead
        {
            get
            {
                return _twoTicketHead;
            }
            set
            {
                _twoTicketHead = value;
                this.RaisePropertyChanged("TwoTicketHead");
            }
        }

        //票头三的文本
        public string ThreeTicketHead
        {
            get
            {
                return _threeTicketHead;
            }
            set
            {
                _threeTicketHead = value;
                this.RaisePropertyChanged("ThreeTicketHead");
            }
        }

        /// <summary>
        /// 当前模板
        /// </summary>
        public TicketTemplate CurrentTemplateShow
        {
            get
            {
                return _currentTemplateShow;
            }
            set
            {
                _currentTemplateShow = value;
                this.RaisePropertyChanged("CurrentTemplateShow");
            }
        }

        //模板一图片信息
        public System.Windows.Media.ImageSource PrintTemplateOne
        {
            get
            {
                return printtemplateone;
            }
            set
            {
                printtemplateone = value;
                this.RaisePropertyChanged("PrintTemplateOne");
            }
        }

        //模板二图片信息
        public System.Windows.Media.ImageSource PrintTemplateThree
        {
            get
            {
                return printtemplatethree;
            }
            set
            {
                printtemplatethree = value;
                this.RaisePropertyChanged("PrintTemplateThree");
            }
        }

        public TicketViewModel()
        {

        }

        /// <summary>
        /// 初始化小票页面时候的动作
        /// </summary>
        private void SetTicketLoadedMethod()
        {
            // Deferred through the dispatcher so the Loaded handler returns before the config is
            // queried and the sample is built on the UI thread.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                //初始化Local数据
                InitTicketData();
            }));
        }

        /// <summary>
        /// 初始化页面数据
        /// </summary>
        private void InitTicketData()
        {
            //查询小票类型
            this.Querylocaldata(PreStyle.Pay);
            //创建NEW小票信息
            this.SetTicketTemplate();

        }

        /// <summary>
        /// 查询本地配置数据
        /// </summary>
        /// <param name="PrintStyle"></param>
        private void Querylocaldata(PreStyle PrintStyle)
        {
            //查询本地数据
            this.ticketConfigObject = new TicketConfigBLL().Query(PrintStyle);
            //初始化小票份数
            this.TicketNumSelectIndex = this.ticketConfigObject.ticket_count - 1;
            //小票间隔
            this.TicketTimeInterval = this.ticketConfigObject.ticket_time;
            //初始化纸张宽度
            this.TicketWidthSelectIndex = this.ticketConfigObject.ticket_print_width;
            // Reading through the property lets the Ticket_Remark_switch setter run, and that
            // setter copies remark_content into TicketRemarkText. The branch below then sets the
            // same text again.
            Ticket_Remark_switch = this.ticketConfigObject.is_remark == (int)QueryMethod.enable;
            if (Ticket_Remark_switch)
            {
                this.TicketRemarkText = this.ticketConfigObject.remark_content;
            }

            //是否输出优惠金额
            this.Output_discount = this.ticketConfigObject.is_discount == (int)QueryMethod.enable;

            //字体大小枚举值
            this.BodyFontSelectIndex = this.ticketConfigObject.body_font;
            //字体大小-支付状态是否勾选
            this.PayStatusFontChecked = this.ticketConfigObject.is_pay_status_font;
            //字体大小-支付状态枚举值
            this.PayStatusFontSelectIndex = this.ticketConfigObject.pay_status_font;
            //字体大小-金额是否勾选
            this.MoneyFontChecked = this.ticketConfigObject.is_money_font;
            //字体大小-金额枚举值
            this.MoneyFontSelectIndex = this.ticketConfigObject.money_font;
            //字体大小-备注是否勾选
            this.RemarkFontChecked = this.ticketConfigObject.is_remark_font;
            //字体大小-备注枚举值
            this.RemarkFontSelectIndex = this.ticketConfigObject.remark_font;

            //输出票头开关
            this.HeaderChecked = this.ticketConfigObject.is_header;
            //票头文本
            this.HeaderContent = this.ticketConfigObject.header_content;

            //打印自定义二维码开关
            this.MerchantQRCodeSwitch = this.ticketConfigObject.is_merchant_qrcode;
            //自定义二维码标题
            this.Merchant_QRCode_Title = this.ticketConfigObject.merchant_qrcode_title;
            //自定义二维码宽度
            this.Merchant_QRCode_Width = this.ticketConfigObject.merchant_qrcode_width;
            //二维码内容
            this.Merchant_QRCode_Content = this.ticketConfigObject.merchant_qrcode_content;

            //打印商户名称
            this.Print_merchant_name_switch = this.ticketConfigObject.is_print_merchant_name;
            //打印商户编号
            this.Print_merchant_no_switch = this.ticketConfigObject.is_print_merchant_no;
            //打印操作类型
            this.Print_busness_type_switch = this.ticketConfigObject.is_print_busness_type;
            //打印操作员
            this.Print_cashier_switch = this.ticketConfigObject.is_print_cashier;
            //打印终端名称
            this.Print_terminal_name_switch = this.ticketConfigObject.is_print_terminal_name;
            //打印终端编号
            this.Print_terminal_no_switch = this.ticketConfigObject.is_print_terminal_no;

            //留白行数
            this.LeaveBlankSelectIndex = this.ticketConfigObject.leave_blank_num - 1;

            //同步数据开关
            this.SyncChecked = this.ticketConfigObject.is_sync_data;

            // Refund tickets have no order QR code: it is hidden and forced off. The merchant
            // custom name is not reloaded for this type, so the previous values stay in the
            // fields.
            if (PrintStyle == PreStyle.Refund)
            {
                this.SyncContent = "同步到支付凭证";
                this.MoneyFontChkContent = "退款金额";

                //模板二的设计
                this.MchNameDisplay = System.Windows.Visibility.Visible;
                this.QrCodeDisplay = System.Windows.Visibility.Collapsed;
                this.Order_qrcode_switch = false;
                this.RemarkDisplay = System.Windows.Visibility.Visible;
                Ticket_Remark_switch = this.ticketConfigObject.is_remark == (int)QueryMethod.enable;
            }
            else
            {
                this.SyncContent = "同步到退款凭证";
                this.MoneyFontChkContent = "实收金额";

                //模板一的设计
                this.MchNameDisplay = System.Windows.Visibility.Visible;
                // The custom merchant name is restored only for the payment ticket.
                TicketMchNameSwitch = this.ticketConfigObject.merchant_custom == (int)QueryMethod.enable;
                this.TickMchName = this.ticketConfigObject.merchant_custom_name;

                this.QrCodeDisplay = System.Windows.Visibility.Visible;
                if (this.ticketConfigObject.is_qrcode == (int)QueryMethod.enable)
                {
                    this.Order_qrcode_switch = true;
                }
                else
                {
                    this.Order_qrcode_switch = false;
                }
                this.QRCode_Width = this.ticketConfigObject.qrcode_width;
                this.RemarkDisplay = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// 改变小票类型
        /// </summary>
        private void TicketTypeChangeCmdMethod()
        {
            PreStyle _preStyle;
            // Index 0 is the payment ticket; any other index loads the refund settings.
            if (this.TicketTypeSelectIndex == 0)
            {
                _preStyle = PreStyle.Pay;
            }
            else
            {
                _preStyle = PreStyle.Refund;
            }

            // Written before Querylocaldata replaces ticketConfigObject, so this value lands on
            // the instance that is then discarded.
            this.ticketConfigObject.ticket_type = _ticketTypeSelectIndex + 1;
            //查询数据
            this.Querylocaldata(_preStyle);
            //设置模板
            this.SetTicketTemplate();
        }

        /// <summary>
        /// 小票份数变更
        /// </summary>
        private void TicketNumChangeCmdMethod()
        {
            this.ticketConfigObject.ticket_count = _ticketNumSelectIndex + 1;
            // Resets the preview to the first stub whenever the copy count changes, so the
            // previewed title always exists for the new count.
            this.TicketHeadOneChecked = true;
            //设置模板
            this.SetTicketTemplate();

        }

        /// <summary>
        /// 验证二维码大小
        /// </summary>
        private void CheckQRCodeWidth()
        {
            int qrcodeWidth;
            if (int.TryParse(this.QRCode_Width, out qrcodeWidth))
            {
                // QR sizes are kept in the 70..150 range, e.g. "40" becomes "70" and "200" becomes
                // "150".
                if (qrcodeWidth < 70)
                {
                    this.QRCode_Width = "70";
                }
                else if (qrcodeWidth > 150)
                {
                    this.QRCode_Width = "150";
                }
            }
            else
            {
                this.QRCode_Width = "90";
            }

            // Only the upper bound is enforced here: "25" becomes "10", while negative or zero
            // values pass unchanged. Non-numeric text such as "5s" is refused by the save first.
            if (!string.IsNullOrEmpty(this.TicketTimeInterval) && int.Parse(this.TicketTimeInterval) > 10)
            {
                this.TicketTimeInterval = "10";
            }

            //验证自定义二维码
            if (this.Merchant_QRCode_Width < 70)
            {
                this.Merchant_QRCode_Width = 70;
            }
            else if (this.Merchant_QRCode_Width > 150)
            {
                this.Merchant_QRCode_Width = 150;
            }
        }

        private void TicketHeadOneCheckedMethod()
        {
            this.SetTicketTemplate();
        }

        private void TicketHeadTwoCheckedMethod()
        {
            this.TicketTemplateTwoHeadChecked = true;
            this.SetTicketTemplate();
        }

        private void TicketHeadThreeCheckedMethod()
        {
            this.TicketTemplateThreeHeadChecked = true;
            this.SetTicketTemplate();
        }

        /// <summary>
        /// 小票宽度变更
        /// </summary>
        private void TicketWidthChangeCmdMethod()
        {
            this.SetTicketTemplate();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshTicketTemplateCmdMethod()
        {
            this.SetTicketTemplate();
        }

        /// <summary>
        /// Builds a sample receipt from fixed demo data plus the login and terminal info, then
        /// renders it through CreateTicketTemplate. Called after every change that affects the
        /// preview.
        /// </summary>
        private void SetTicketTemplate()
        {
            FlowingWaterDetail data = new FlowingWaterDetail();
            data.attach = "测试一号单";
            data.balance = "1";
            data.end_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            data.merchant_name = GlobalData.loginInfo.merchant_name;
            data.merchant_no = GlobalData.loginInfo.merchant_no;
            ServerManager s = new ServerManager();
            data.terminal_no = s.Terminal_no;
            data.total_fee = "2";
            data.pay_type = "010";
            UserInfoModel modelInfo = new UserInfoModel();
            data.operator_name = modelInfo.Nick_Name;



            if (this._ticketTypeSelectIndex == 0)
            {
                MchNameDisplay = System.Windows.Visibility.Visible;
                QrCodeDisplay = System.Windows.Visibility.Visible;
                RemarkDisplay = System.Windows.Visibility.Visible;
                data.out_trade_no = "300622690011120011014481800007";
                data.pay_status_msg = "支付成功";
                data.pay_status_code = "1";
            }
            else
            {
                MchNameDisplay = System.Windows.Visibility.Visible;
                QrCodeDisplay = System.Windows.Visibility.Collapsed;
                // Refund receipts never show the order QR code. The switch is forced off here as
                // well as in Querylocaldata.
                this.Order_qrcode_switch = false;
                RemarkDisplay = System.Windows.Visibility.Visible;

                Ticket_Remark_switch = this.ticketConfigObject.is_remark == (int)QueryMethod.enable;

                data.out_refund_no = "300622690011120011014481800007";
                data.pay_status_msg = "退款成功";
                data.pay_status_code = "5";
            }
            PrinterConfigModel printerConfig = new PrinterConfigBLL().Query();
            // With print_type 1 the blank-line option is hidden. Any other print type shows it.
            if (printerConfig.print_type == (int)PrinterType.USB)
            {
                //系统打印方式下,LeaveBlankVisibility可见性修改为collpased
                LeaveBlankVisibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                //LeaveBlankVisibility可见性修改为Visibility
                LeaveBlankVisibility = System.Windows.Visibility.Visible;
            }

            // Copies are passed one-based, e.g. index 1 means 2 copies with two stub headers.
            CreateTicketTemplate(data, ticketConfigObject, _ticketNumSelectIndex + 1);


        }

        /// <summary>
        /// 创建小票模板
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ticketConfigObject"></param>
        /// <param name="printTicketNum"></param>
        private void CreateTicketTemplate(FlowingWaterDetail data, TicketInfoModel ticketConfigObject, int printTicketNum)
        {
            LogManager.Log4NetManager.WriteLog("进入CreateTicketTemplate()方法");

            TicketTemplate ticketTemplete = new TicketTemplate();
            //设置小票宽度
            if (TicketWidthSelectIndex == 0)
            {
                // Width index 0 gives a 210-unit-wide preview; any other index gives 250.
                ticketTemplete.Width = 210;
            }
            else
            {
                ticketTemplete.Width = 250;
            }

            if (printTicketNum == 1)
            {
                One = System.Windows.Visibility.Visible;
                OneTicketHead = "签购单";
                Two = System.Windows.Visibility.Collapsed;
                Three = System.Windows.Visibility.Collapsed;
                ticketTemplete.TicketTitle.Text = "签购单";
                this.TicketHeadOneChecked = true;
            }
            else if (printTicketNum == 2)
            {
                One = System.Windows.Visibility.Visible;
                OneTicketHead = "商户存根";
                Two = System.Windows.Visibility.Visible;
                TwoTicketHead = "客户存根";
                Three = System.Windows.Visibility.Collapsed;

                // Stub selection is checked in the order one, two, three. If no flag is set, the
                // merchant stub title is used.
                if (isCheckedTicketHeadOne)
                {
                    ticketTemplete.TicketTitle.Text = "商户存根";
                }
                else if (isCheckedTicketHeadTwo)
                {
                    ticketTemplete.TicketTitle.Text = "客户存根";
                }
                else
                {
                    ticketTemplete.TicketTitle.Text = "商户存根";
                }
            }
            else if (printTicketNum == 3)
            {
                LogManager.Log4NetManager.WriteLog("进入CreateTicketTemplate 3");
                One = System.Windows.Visibility.Visible;
                OneTicketHead = "商户存根";
                Two = System.Windows.Visibility.Visible;
                TwoTicketHead = "客户存根";
                Three = System.Windows.Visibility.Visible;
                ThreeTicketHead = "财务存根";
                ticketTemplete.TicketTitle.Text = "商户存根";
                if (isCheckedTicketHeadOne)
                {
                    ticketTemplete.TicketTitle.Text = "商户存根";
                }
                else if (isCheckedTicketHeadTwo)
                {
                    ticketTemplete.TicketTitle.Text = "客户存根";
                }
                else if (isCheckedTicketHeadThree)
                {
                    ticketTemplete.TicketTitle.Text = "财务存根";
                }
                else
                {
                    ticketTemplete.TicketTitle.Text = "商户存根";
                }
            }
            else
            {
                // Copy counts outside 1..3 fall back to the single sign-slip header. The preview
                // title keeps the template's own text.
                One = System.Windows.Visibility.Visible;
                OneTicketHead = "签购单";
                Two = System.Windows.Visibility.Collapsed;
                Three = System.Windows.Visibility.Collapsed;
                TicketHeadOneChecked = true;
            }

            // 设置时间 和 状态成功消息
            if (this.TicketTypeSelectIndex == 0)
            {
                ticketTemplete.TicketTimeText.Text = "支付时间";
                ticketTemplete.TicketStatusMsg.Text = "支付成功";
            }
            else if (this.TicketTypeSelectIndex == 1)
            {
                ticketTemplete.TicketTimeText.Text = "退款时间";
                ticketTemplete.TicketStatusMsg.Text = "退款申请成功";
                ticketTemplete.TicketDiscountPanel.Visibility = System.Windows.Visibility.Collapsed;
                ticketTemplete.TicketTotalFeelbl.Text = "退款金额";
                ticketTemplete.TicketTotalFee.Text = "-0.01";
            }
            ticketTemplete.TicketTime.Text = Cash.Helper.Command.GetDate();

            //设置商户名称
            if (!string.IsNullOrEmpty(TickMchName) && this.TicketMchNameSwitch == true)
            {
                ticketTemplete.TicketTemplateMchName.Text = TickMchName;
            }
            else
            {
                ticketTemplete.TicketTemplateMchName.Text = "示例商户旗舰店";
            }

            //设置备注
            if (Ticket_Remark_switch)
            {
                ticketTemplete.TicketTemplateRemarkText.Visibility = System.Windows.Visibility.Visible;
                ticketTemplete.TicketTemplateRemarkText.Text = this.TicketRemarkText;
            }
            else
            {
                ticketTemplete.TicketTemplateRemarkText.Visibility = System.Windows.Visibility.Collapsed;
            }

            //显示二维码
            if (this.Order_qrcode_switch)
            {
                ticketTemplete.isShowQrCode.Visibility = System.Windows.Visibility.Visible;
                Double Qrcodewidth;
                // Out-of-range or non-numeric widths leave the template's own QR size untouched
                // instead of clamping. Clamping happens only on save.
                if (Double.TryParse(this.QRCode_Width, out Qrcodewidth))
                {
                    if (Qrcodewidth >= 70 && Qrcodewidth <= 150)
                    {
                        ticketTemplete.QrCodePng.Height = Qrcodewidth;
                        ticketTemplete.QrCodePng.Width = Qrcodewidth;
                    }
                }
                ticketTemplete.QrCodePng.Source = new BitmapImage(new Uri(@"/Resources/Images/设置页/qrcode.png", UriKind.Relative));
            }
            else
            {
                ticketTemplete.isShowQrCode.Visibility = System.Windows.Visibility.Collapsed;
            }

            //设置文本的字体大小
            ticketTemplete.lbl.FontSize = PrintHelper.GetFontSizeByEnumValue(this.BodyFontSelectIndex);

            //支付状态
            if (this.PayStatusFontChecked)
            {
                ticketTemplete.TicketStatusMsg.FontSize = PrintHelper.GetFontSizeByEnumValue(this.PayStatusFontSelectIndex);
            }
            else
            {
                // Unchecked overrides follow the body font size, so the body size must be set
                // before these three blocks.
                ticketTemplete.TicketStatusMsg.FontSize = ticketTemplete.lbl.FontSize;
            }

            //金额
            if (this.MoneyFontChecked)
            {
                ticketTemplete.TicketTotalFee.FontSize = PrintHelper.GetFontSizeByEnumValue(this.MoneyFontSelectIndex);
            }
            else
            {
                ticketTemplete.TicketTotalFee.FontSize = ticketTemplete.lbl.FontSize;
            }

            //备注
            if (this.RemarkFontChecked)
            {
                ticketTemplete.OrderRemark.FontSize = PrintHelper.GetFontSizeByEnumValue(this.RemarkFontSelectIndex);
            }
            else
            {
                ticketTemplete.OrderRemark.FontSize = ticketTemplete.lbl.FontSize;
            }

            //显示票头
            if (this.HeaderChecked && !string.IsNullOrEmpty(this.HeaderContent))
            {
                ticketTemplete.TicketTemplateHeaderText.Visibility = System.Windows.Visibility.Visible;
                ticketTemplete.TicketTemplateHeaderText.Text = this.HeaderContent;
            }
            else
            {
                ticketTemplete.TicketTemplateHeaderText.Visibility = System.Windows.Visibility.Collapsed;
            }

            //显示自定义二维码
            if (this.MerchantQRCodeSwitch)
            {
                ticketTemplete.isShowMerchantQrCode.Visibility = System.Windows.Visibility.Visible;
                ticketTemplete.MerchantQrCodelbl.Text = this.Merchant_QRCode_Title;

                // The custom QR uses the same 70..150 window. Values outside it keep the
                // template's default size.
                if ((this.Merchant_QRCode_Width >= 70) && (this.Merchant_QRCode_Width <= 150))
                {
                    ticketTemplete.MerchantQrCodePng.Height = this.Merchant_QRCode_Width;
                    ticketTemplete.MerchantQrCodePng.Width = this.Merchant_QRCode_Width;
                }
                ticketTemplete.MerchantQrCodePng.Source = new BitmapImage(new Uri(@"/Resources/Images/设置页/qrcode.png", UriKind.Relative));
            }
            else
            {
                ticketTemplete.isShowMerchantQrCode.Visibility = System.Windows.Visibility.Collapsed;
            }

            //输出商户、终端、操作信息
            ticketTemplete.PanelMacName.Visibility = this.ticketConfigObject.is_print_merchant_name ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ticketTemplete.PanelMacNo.Visibility = this.ticketConfigObject.is_print_merchant_no ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            // The terminal-name panel is always hidden in the preview, whatever its switch says.
            ticketTemplete.PanelTerminalName.Visibility = System.Windows.Visibility.Collapsed;
            ticketTemplete.PanelTerminalNo.Visibility = this.ticketConfigObject.is_print_terminal_no ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ticketTemplete.PanelBussType.Visibility = this.ticketConfigObject.is_print_busness_type ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ticketTemplete.PanelCashier.Visibility = this.ticketConfigObject.is_print_cashier ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            //输出留白行数
            ticketTemplete.LeaveBlankText.Text = "";
            // The divider line is shown when at least one of the five shown info panels is
            // enabled. The terminal name is not counted.
            if ((this.ticketConfigObject.is_print_merchant_name) ||
                (this.ticketConfigObject.is_print_merchant_no) ||
                (this.ticketConfigObject.is_print_terminal_no) ||
                (this.ticketConfigObject.is_print_busness_type) ||
                (this.ticketConfigObject.is_print_cashier))
            {
                ticketTemplete.LineMac.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ticketTemplete.LineMac.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Appends one line break per index step, e.g. index 2 adds two "\r\n" pairs. The
            // stored count is index + 1.
            if (this.LeaveBlankSelectIndex > 0)
            {
                for (var i = 0; i < this.LeaveBlankSelectIndex; i++)
                {
                    ticketTemplete.LeaveBlankText.Text += "\r\n";
                }
            }


            this.CurrentTemplateShow = ticketTemplete;
        }

        /// <summary>
        /// 保存小票设置
        /// </summary>
        private void SaveTicketDataMethod()
        {
            //检查小票时间不能为空
            if (String.IsNullOrWhiteSpace(_ticketTimeInterval))
            {
                MessageControlManager.Show("小票间隔不能为空", GlobalData.MinorToken);
                return;
            }
            //检查小票间隔须为整数
            if (!int.TryParse(_ticketTimeInterval, out _))
            {
                MessageControlManager.Show("小票间隔只能填写整数", GlobalData.MinorToken);
                return;
            }

            //检查商户名
            if (_ticket_mch_switch == true && String.IsNullOrWhiteSpace(_ticket_mch_name))
            {
                MessageControlManager.Show("商户名自定义不能为空", GlobalData.MinorToken);
                return;
            }

            //检查二维码大小
            if (_order_qrcode_switch == true && String.IsNullOrWhiteSpace(_qrcode_Width))
            {
                MessageControlManager.Show("二维码大小不能为空", GlobalData.MinorToken);
                return;
            }

            //检查打印自定义二维码
            if (_merchantQRCodeSwitch == true && String.IsNullOrWhiteSpace(_merchant_QRCode_Content))
            {
                MessageControlManager.Show("自定义二维码内容不能为空", GlobalData.MinorToken);
                return;
            }

            //检查备注
            if (_ticket_remark_switch == true && String.IsNullOrWhiteSpace(_ticketRemarkText))
            {
                MessageControlManager.Show("自定义备注不能为空", GlobalData.MinorToken);
                return;
            }

            //检查二维码大小
            this.CheckQRCodeWidth();

            // Stores the raw index (0 or 1), while the TicketTypeSelectIndex setter and
            // TicketTypeChangeCmdMethod store index + 1. Whichever ran last decides the saved
            // ticket_type.
            this.ticketConfigObject.ticket_type = _ticketTypeSelectIndex;
            //小票份数
            this.ticketConfigObject.ticket_count = _ticketNumSelectIndex + 1;
            this.ticketConfigObject.ticket_print_width = _ticketWidthSelectIndex;
            //小票间隔
            this.ticketConfigObject.ticket_time = _ticketTimeInterval;
            this.ticketConfigObject.merchant_custom = this._ticket_mch_switch == true ? 1 : 0;
            this.ticketConfigObject.merchant_custom_name = this._ticket_mch_name;
            this.ticketConfigObject.is_qrcode = this._order_qrcode_switch == true ? 1 : 0;
            this.ticketConfigObject.qrcode_width = this._qrcode_Width;
            this.ticketConfigObject.is_remark = this._ticket_remark_switch == true ? 1 : 0;
            this.ticketConfigObject.remark_content = this._ticketRemarkText;
            this.ticketConfigObject.is_discount = this._output_discount == true ? 1 : 0;

            this.ticketConfigObject.body_font = BodyFontSelectIndex;
            this.ticketConfigObject.is_pay_status_font = PayStatusFontChecked;
            this.ticketConfigObject.pay_status_font = PayStatusFontSelectIndex;
            this.ticketConfigObject.is_money_font = MoneyFontChecked;
            this.ticketConfigObject.money_font = MoneyFontSelectIndex;
            this.ticketConfigObject.is_remark_font = RemarkFontChecked;
            this.ticketConfigObject.remark_font = RemarkFontSelectIndex;
            // Assigns the stored is_header back to HeaderChecked and then to itself. The
            // HeaderChecked setter has already copied every toggle into the config object, so the
            // saved value matches the checkbox.
            this.ticketConfigObject.is_header = HeaderChecked = this.ticketConfigObject.is_header;
            this.ticketConfigObject.header_content = HeaderContent;
            this.ticketConfigObject.is_merchant_qrcode = this.MerchantQRCodeSwitch;
            this.ticketConfigObject.merchant_qrcode_title = this.Merchant_QRCode_Title;
            this.ticketConfigObject.merchant_qrcode_width = this.Merchant_QRCode_Width;
            this.ticketConfigObject.merchant_qrcode_content = this.Merchant_QRCode_Content;
            this.ticketConfigObject.is_print_merchant_name = this.Print_merchant_name_switch;
            this.ticketConfigObject.is_print_merchant_no = this.Print_merchant_no_switch;
            this.ticketConfigObject.is_print_busness_type = this.Print_busness_type_switch;
            this.ticketConfigObject.is_print_cashier = this.Print_cashier_switch;
            this.ticketConfigObject.is_print_terminal_name = this.Print_terminal_name_switch;
            this.ticketConfigObject.is_print_terminal_no = this.Print_terminal_no_switch;
            this.ticketConfigObject.is_sync_data = SyncChecked;

            // Values 1 and 2 are the ticket types as index + 1. With sync on, both payment and
            // refund configs receive this same object.
            List<int> ticketTypeIndexList = new List<int> { 1, 2 };//同步操作，则全部修改
            if (!SyncChecked)
            {//不同步操作则只对自己的数据操作
                // With sync off, only the current ticket type is updated, e.g. index 0 gives list
                // {1}.
                ticketTypeIndexList.Clear();
                ticketTypeIndexList.Add(this._ticketTypeSelectIndex + 1);
            }

            // PreStyle.Refund is compared as index + 1, so a refund ticket (index 1) matches when
            // its enum value is 2. Its order QR fields are nulled before Update and are not
            // written as refund settings.
            if ((this._ticketTypeSelectIndex + 1) == (int)PreStyle.Refund)
            {
                this.ticketConfigObject.is_qrcode = null;
                this.ticketConfigObject.qrcode_width = null;
            }

            bool res = new TicketConfigBLL().Update(this.ticketConfigObject, ticketTypeIndexList);
            if (res)
            {
                MessageControlManager.Show("保存成功", GlobalData.MinorToken);
                // The preview is rebuilt only after a successful save, so it reflects the clamped
                // values.
                SetTicketTemplate();
            }
            else
            {
                MessageControlManager.Show("保存失败", GlobalData.MinorToken);
            }
        }

        /// <summary>
        /// 是否选择自定义商户名称
        /// </summary>
        private void TicketMchNameCheckMethod()
        {


        }
    }
}
