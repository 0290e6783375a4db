/*
 * Shows one account as a clickable entry. The constructor fills the merchant name, its first
 * character, a shortened nickname and a role label (with an optional shortened store name) from
 * the given UserList. A left click on a text block hands that same UserList back to any LoginEvent
 * subscribers.
 */
using Cash.Helper;
using Cash.Model.PCModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.CashControls
{
    /// <summary>
    /// MultiAccount.xaml 的交互逻辑
    /// </summary>
    public partial class MultiAccount : UserControl
    {
        public delegate void LoginEventHandler(UserList sender);
        /// <summary>
        /// Raised by the click handler with the stored account, so subscribers learn which entry
        /// was chosen.
        /// </summary>
        public event LoginEventHandler LoginEvent;

        private UserList account;

        public MultiAccount(UserList account)
        {
            InitializeComponent();
            this.account = account;
            // With a null account the text blocks keep their XAML values, and a later click passes
            // null to LoginEvent.
            if (account == null) return;
            merchant_name.Text = account.merchant_name;
            first_nick_name.Text = account.merchant_name.Substring(0, 1);
            
            if (!String.IsNullOrWhiteSpace(account.nick_name))
            {
                // Names under 10 characters show in full; a 12-character name shows its first 10
                // followed by "...".
                if (account.nick_name.Length<10) {
                    nick_name.Text = account.nick_name;
                }
                else
                {
                    nick_name.Text = account.nick_name.Substring(0, 10) + "...";
                }
                
            }
            // The label starts from the description text of the role found by mapping roles_type
            // through Command.GetRoleType.
            string role_type = StringHelper.GetEnumDesc(Command.GetRoleType(account.roles_type));
            if (String.IsNullOrEmpty(account.store_name))
            {
                role_store_text.Text = role_type;
                return;
            }
            // Store names over 6 characters are cut, so "ABCDEFGH" shows as role(ABCDEF...); a
            // blank store name leaves the role alone.
            if (account.store_name.Length > 6)
            {
                role_store_text.Text = role_type + "(" + account.store_name.Substring(0, 6) + "...)";
                return;
            }
            else
            {
                role_store_text.Text = role_type + "(" + account.store_name + ")";
            }


            
        }
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Null-conditional, so a click with no subscriber does nothing.
            LoginEvent?.Invoke(account);
        }
    }
}
