/*
 * Builds the list of member coupons offered for an order and reports whether any coupon applies.
 * Calculation takes a coupon query result and turns each eligible coupon into a list entry through
 * SetUserCoupon, greying out those that cannot be used. It then preselects the usable entry with
 * the largest discount and orders the list as: the no-coupon entry, then usable coupons, then
 * unusable ones. The hosting window passes itself in through LoadedCmd, and ClickCmd settles the
 * final selection, sets DialogResult and closes that window, so LoadedCmd has to run before
 * ClickCmd.
 */
using Cash.Common.Global;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Member;
using Cash.Models;
using Cash.Service;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Cash.ViewModel.Member
{
    public class UserCouponVM : ViewModelBase
    {
        /// <summary>
        /// The entry preselected by the last Calculation; afterwards it is moved to the first slot
        /// after the no-coupon entry.
        /// </summary>
        private MenberRechargeListModel maxDisCountModel;
        /// <summary>
        /// Set by LoadedMethod; ClickMethod needs it to return a result and close the window.
        /// </summary>
        Window currentWin;

        ObservableCollection<MenberRechargeListModel> _rechargeInfoList;
        public ObservableCollection<MenberRechargeListModel> RechargeInfoList
        {
            get => _rechargeInfoList;
            set
            {
                _rechargeInfoList = value;
                RaisePropertyChanged(() => RechargeInfoList);
            }
        }

        MenberRechargeListModel _selectValue;
        public MenberRechargeListModel SelectValue
        {
            get => _selectValue;
            set
            {
                _selectValue = value;
                RaisePropertyChanged(() => SelectValue);
            }
        }

        RelayCommand<Window> _loadedCmd;
        public RelayCommand<Window> LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand<Window>((p) =>
                {
                    LoadedMethod(p);
                }, false));
            }
            set
            {
                _loadedCmd = value;
            }
        }

        private void LoadedMethod(Window p)
        {
            currentWin = p;
            // Places the window 174 device-independent pixels to the right of its owner's left
            // edge; a window with no owner keeps its own position.
            if (currentWin.Owner != null)
                currentWin.Left = currentWin.Owner.Left + 174;
        }
        /// <summary>
        /// The order amount from the last Calculation. SetUserCoupon compares it with each
        /// full-reduction threshold in the same integer units.
        /// </summary>
        private int _orderMoney;
        // coupon_list有数据才可以回调接口判断优惠金额
        public bool Calculation(QueryUserCoupons userCoupons, int orderMoney, bool isUserActivity)
        {
            // Reset first so that an early return leaves no stale preselection from a previous
            // call.
            maxDisCountModel = null;
            _orderMoney = orderMoney;
            bool hasUserAvailable = false;

            if (userCoupons != null)
            {
                // Both codes must equal "01"; any other value returns false without touching
                // RechargeInfoList.
                if (userCoupons.return_code != "01" || userCoupons.result_code != "01")
                    return hasUserAvailable;

                if (string.IsNullOrEmpty(userCoupons.coupons) && userCoupons.coupons_list == null)
                    return hasUserAvailable;

                // The coupon list may arrive already filled or only as a JSON string; the string
                // is parsed only when the list is missing.
                if (userCoupons.coupons_list == null)
                {
                    try
                    {
                        userCoupons.coupons_list = JsonConvert.DeserializeObject<List<coupon>>(userCoupons.coupons);
                    }
                    catch (Exception e)
                    {
                        // A parse failure is logged and then handled like an empty list, so the
                        // method returns false instead of throwing.
                        userCoupons.coupons_list = null;
                        Log4NetManager.ErrorLog("优惠券解析异常",e);
                    }
                    
                }

                if (userCoupons.coupons_list == null || userCoupons.coupons_list.Count == 0)
                    return hasUserAvailable;

                // Clears and reuses an existing collection so the bound view keeps the same
                // instance; only the first call creates one.
                if (RechargeInfoList == null)
                    RechargeInfoList = new ObservableCollection<MenberRechargeListModel>();
                else
                    RechargeInfoList.Clear();


                // The no-coupon choice has an empty coupon_no, which keeps it out of the
                // reordering below and leaves it first in the list.
                RechargeInfoList.Add(new MenberRechargeListModel()
                {
                    Tips = "不使用优惠券",
                    ImagePath = "",
                    activity_no = "",
                    serial_number = "",
                    coupon_no = ""
                });

                foreach (var item in userCoupons.coupons_list)
                {
                    // Coupons with apply_scope "1" are left out entirely and do not count toward
                    // the return value.
                    if (item.apply_scope == "1")
                        continue;
                    // Any coupon that is kept, even one shown as unusable, makes the method return
                    // true.
                    hasUserAvailable = true;

                    //isUserActivity  true=APP新增可用，false=正常可用
                    //SetUserCoupon参数 available 为 true=新增优惠券，false=无法使用的
                    if (isUserActivity)
                    {
                        //share_flag	string	Y	"券是否可以分享 “1”-可以，转增，可转赠
                        //“0”-不能分享，不可转赠， 根据机构配置如果有分享机制以分享链接领取，无分享机制直接发券
                        SetUserCoupon(item, item.share_flag == "0" ? false : true);
                    }
                    else {
                        // Outside the activity case every kept coupon goes in with available true,
                        // though SetUserCoupon can still grey it out on its threshold.
                        SetUserCoupon(item, true);
                    }
                }
                //找满减最大的
                var maxDiscounts = RechargeInfoList.Where(d => d.Available).OrderByDescending(d => d.discount_money).ToList();
                // Takes the usable entry with the largest discount_money. OrderByDescending is
                // stable, so on a tie the entry added first wins. The value is written to the
                // backing field, so no PropertyChanged is raised for the selection here.
                var maxdiscounts = maxDiscounts[0];
                maxDisCountModel = maxdiscounts;
                maxdiscounts.ImagePath = GlobalData.MAX_DISCOUNT_IMAGE_PATH;
                maxdiscounts.IconWidth = 30;
                maxdiscounts.IconHeight = 16;
                _selectValue = maxdiscounts;
                //重新排序
                if (RechargeInfoList.Count > 1)
                {
                    // Entries with a coupon_no are split into usable and unusable, each sorted by
                    // discount_money from high to low, then removed and re-added in that order;
                    // entries without a coupon_no stay in front. Example: [none, A 300 usable, B
                    // 500 unusable, C 800 usable] becomes [none, C, A, B].
                    var cashList = RechargeInfoList.Where(p => p.Available && !string.IsNullOrEmpty(p.coupon_no)).OrderByDescending(g => g.discount_money).ToList();

                    var notCashList = RechargeInfoList.Where(p => !p.Available && !string.IsNullOrEmpty(p.coupon_no)).OrderByDescending(g => g.discount_money).ToList();
                    // Iterates over a ToList copy, because removing items from the collection
                    // being enumerated would throw.
                    RechargeInfoList.ToList().ForEach(p =>
                    {
                        if (!string.IsNullOrEmpty(p.coupon_no))
                        {
                            RechargeInfoList.Remove(p);
                        }
                    });
                    if (cashList.Count() > 0)
                    {
                        cashList.ForEach(p =>
                        {
                            this.RechargeInfoList.Add(p);
                        });
                    }
                    if (notCashList.Count() > 0)
                    {
                        notCashList.ForEach(p =>
                        {
                            this.RechargeInfoList.Add(p);
                        });
                    }
                }

                //优惠券适合数据放置顶部
                int maxIndex = RechargeInfoList.IndexOf(maxDisCountModel);
                if (maxIndex > 0)
                {
                    // Moves the preselected coupon to index 1, right after the no-coupon entry.
                    // After the sort it is usually already there, and an index of 0 means it is
                    // the entry kept at the front, so nothing moves.
                    RechargeInfoList.Move(maxIndex, 1);
                }
            }
            // True when at least one coupon passed the apply_scope filter, whether or not it is
            // usable for this order.
            return hasUserAvailable;
        }

        /// <summary>
        /// Turns one coupon into a list entry. Only unusable states are written here: Available
        /// becomes false on a failed threshold or when available is false, and otherwise keeps the
        /// model's default.
        /// </summary>
        private void SetUserCoupon(coupon coupon, bool available = true)
        {
            MenberRechargeListModel model = new MenberRechargeListModel();
            model.discount_money = Convert.ToInt32(coupon.discount_amt);
            model.coupon_no = coupon.coupon_no;
            model.share_flag = coupon.share_flag;

            if (coupon.coupon_type == "0")
            {
                // For a full-reduction coupon the rule values are divided by 100 for display; for
                // example, threshold "5000" and amount "1000" show as 50 and 10.
                model.Tips = $"满{(double.Parse(coupon.discount_rule.discount_threshold) / 100)}" +
                    $"减{(double.Parse(coupon.discount_rule.discount_amt) / 100)}";
                // The threshold is compared undivided with _orderMoney; a threshold of 5000
                // against an order of 3000 marks the entry unusable.
                if (Convert.ToInt32(coupon.discount_rule.discount_threshold) > _orderMoney)
                {
                    model.TipsOpacity = 0.35;
                    model.Available = false;
                    model.ImagePath = GlobalData.Not_AVAILABLE_IMAGE_PATH;
                    model.IconWidth = 52;
                    model.IconHeight = 16;
                }
            }
            else
            {
                // Other coupon types show the rebate divided by 10 with two decimals; for example,
                // rebate "85" gives 8.50.
                model.Tips = (double.Parse(coupon.discount_rule.rebate) / 10).ToString("0.00") + "折优惠";
            }
            // Applies the same greyed-out look as the threshold case, so either reason on its own
            // makes the entry unusable.
            if (!available)
            {
                model.TipsOpacity = 0.35;
                model.Available = false;
                model.ImagePath = GlobalData.Not_AVAILABLE_IMAGE_PATH;
                model.IconWidth = 52;
                model.IconHeight = 16;
            }

            // Appends to RechargeInfoList, which Calculation has already created or cleared before
            // calling here.
            RechargeInfoList.Add(model);
        }

        RelayCommand<bool> _clickCmd;
        public RelayCommand<bool> ClickCmd
        {
            get
            {
                return _clickCmd ?? (_clickCmd = new RelayCommand<bool>((p) =>
                {
                    ClickMethod(p);
                }, false));
            }
            set
            {
                _clickCmd = value;
            }
        }

        /// <summary>
        /// Write-only coupon number that ClickMethod uses as a fallback or lookup key.
        /// </summary>
        public string SelectCouponNo { set => select_coupon_no = value; }

        string select_coupon_no;
        /// <summary>
        /// confirmed true keeps the current selection and falls back to select_coupon_no only when
        /// nothing is selected. confirmed false always looks up select_coupon_no.
        /// </summary>
        private void ClickMethod(bool confirmed)
        {
            if (confirmed) {
                if (_selectValue == null && !string.IsNullOrEmpty(select_coupon_no))
                {
                    _selectValue = RechargeInfoList.ToList().Find(p => { return select_coupon_no.Equals(p.coupon_no); });
                }
            }
            else
            {
                _selectValue = RechargeInfoList.ToList().Find(p => { return select_coupon_no != null && select_coupon_no.Equals(p.coupon_no); });
            }
            // In WPF, setting DialogResult on a window shown with ShowDialog closes it and hands
            // the value back to the caller.
            currentWin.DialogResult = confirmed;
            // Resets the shared IsWindowVisual flag on GlobalData as this window closes.
            GlobalData.IsWindowVisual = false;
            currentWin?.Close();
        }

        public UserCouponVM()
        {
        }

    }
}
