/*
 * Fills the account information page from the current login and the local merchant record each
 * time the view loads. LoadedCmd, bound to the view's loaded event, copies merchant, store and
 * role details from GlobalData.loginInfo. It takes the terminal number from MerchantInfoBLL and
 * puts everything into properties that raise change notifications by name.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// 账户信息
    /// </summary>
    public class AccountViewModel : ViewModelBase
    {
        #region property

        /// <summary>
        /// 商户名称
        /// </summary>
        private string _merchantName;
        public string MerchantName
        {
            get { return _merchantName; }
            set
            {
                _merchantName = value;
                // Names are passed as strings here, so renaming a property means renaming its
                // string too, or the view will not refresh.
                RaisePropertyChanged("MerchantName");
            }
        }
        /// <summary>
        /// 商户编号
        /// </summary>
        private string _merchantNo;
        public string MerchantNo
        {
            get { return _merchantNo; }
            set
            {
                _merchantNo = value;
                RaisePropertyChanged("MerchantNo");
            }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        private string _storeName;
        public string StoreName
        {
            get { return _storeName; }
            set
            {
                _storeName = value;
                RaisePropertyChanged("StoreName");
            }
        }

        /// <summary>
        /// 角色
        /// </summary>
        private string _roleName;
        public string RoleName
        {
            get { return _roleName; }
            set
            {
                _roleName = value;
                RaisePropertyChanged("RoleName");
            }
        }

        private string terminalNo;
        public string TerminalNo
        {
            get => terminalNo;
            set
            {
                terminalNo = value;
                RaisePropertyChanged("TerminalNo");
            }
        }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                               {
                                   LoadedMethod();
                               }));
            }
            set { _loadedCmd = value; }
        }

        private void LoadedMethod()
        {
            MerchantName = GlobalData.loginInfo.merchant_name;
            MerchantNo = GlobalData.loginInfo.merchant_no;
            // A null or empty store name shows the placeholder "暂无门店" instead of a blank.
            if (!string.IsNullOrEmpty(GlobalData.loginInfo.store_name))
            {
                StoreName = GlobalData.loginInfo.store_name;
            }
            else
            {
                StoreName = "暂无门店";
            }

            // Reads the merchant record again on every load, so a terminal number changed
            // elsewhere shows up the next time the page opens.
            TerminalNo=new MerchantInfoBLL().Query().terminal_no;
            if (GlobalData.loginInfo != null)
            {
                // The role enum is shown through StringHelper.GetEnumDesc rather than by its
                // member name.
                RoleName = StringHelper.GetEnumDesc(GlobalData.loginInfo.RoleType);
            }
        }
        #endregion
    }
}
