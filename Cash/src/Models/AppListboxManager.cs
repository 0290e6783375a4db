using System.Collections.ObjectModel;
using Cash.Model.Enum;
using Cash.ViewModel;

namespace Cash.Models
{
    /// <summary>
    /// Holds the app-page menu entries: the full list of menu buttons and a fixed set of three
    /// slots for the user's chosen entries.
    /// </summary>
    public class AppListboxManager
    {
        /// <summary>
        /// 总的应用列表
        /// </summary>
        public readonly ObservableCollection<ApplicationListBoxModel> AppList = new ObservableCollection<ApplicationListBoxModel>
        {
            new ApplicationListBoxModel
            {
                ButtonStr = "明细",  BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd,ButtonParameter = MenuType.Detail, BtnGeometryKey = "DetailGeometry", ButtonBk = "/Cash;component/Resources/Images/应用页/detail_icon.png" 
            },
            new ApplicationListBoxModel
            {
                ButtonStr = "交班", BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd, ButtonParameter = MenuType.Changeshifts,BtnGeometryKey = "SuccessionGeometry",ButtonBk = "/Cash;component/Resources/Images/应用页/succession_icon.png"
            },
            new ApplicationListBoxModel
            {
                ButtonStr = "设置", BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd, ButtonParameter = MenuType.Setting,BtnGeometryKey = "SetupGeometry",ButtonBk = "/Cash;component/Resources/Images/应用页/setitng_icon.png"
                },
            new ApplicationListBoxModel
            {
                ButtonStr = "预授权",  BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd,  ButtonParameter = MenuType.Pre,BtnGeometryKey = "AuthorizationGeometry",ButtonBk = "/Cash;component/Resources/Images/应用页/authorization_icon.png"
            },
            new ApplicationListBoxModel
            {
                ButtonStr = "会员收款", BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd,ButtonParameter = MenuType.Vip_Pay,BtnGeometryKey = "VipPayGeometry", ButtonBk = "/Cash;component/Resources/Images/会员页/vip_pay.png"
            },
             new ApplicationListBoxModel
            {
                ButtonStr = "会员充值", BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd,ButtonParameter = MenuType.Vip_Recharge, BtnGeometryKey = "VipRechargeGeometry", ButtonBk = "/Cash;component/Resources/Images/会员页/vip_recharge.png"
            },
              new ApplicationListBoxModel
             {
                 ButtonStr = "会员明细",  BtnCommand = ViewModelLocator.Instance.MainVM.OpenMinorWinCmd,ButtonParameter = MenuType.Vip_BalanceDetail,BtnGeometryKey = "VipDetailGeometry", ButtonBk = "/Cash;component/Resources/Images/会员页/vip_detail.png"
             }
        };
        /// <summary>
        /// Three empty placeholders, so the selected list always has exactly three items from the
        /// start.
        /// </summary>
        public readonly ObservableCollection<ApplicationListBoxModel> SelectAppList = new ObservableCollection<ApplicationListBoxModel>
        {
            new ApplicationListBoxModel(),
            new ApplicationListBoxModel(),
            new ApplicationListBoxModel()
        };
    }
}
