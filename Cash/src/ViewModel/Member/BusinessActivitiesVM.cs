/*
 * Builds the list of discount offers for a member recharge and returns the one the user picks.
 * Calculation is called with the activity query result and the amount. It rebuilds
 * RechargeInfoList with a leading entry that has empty activity and serial numbers, rates each
 * discount, orders usable offers first and preselects the largest one. LoadedCmd must run before
 * ClickCmd, because ClickMethod closes the window that LoadedMethod stored. Preset activity and
 * serial numbers written through SelectActivityNo and SelectSerialNumber let ClickMethod restore
 * an earlier choice.
 */
using Cash.Common.Global;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Models;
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
	public class BusinessActivitiesVM : ViewModelBase
	{
		/// <summary>
		/// Activity number of the best usable discount found by the last Calculation, with the
		/// serial number below; both are cleared at the start of Calculation and in ClickMethod.
		/// </summary>
		private string max_activity_no;

		private string max_serial_number;

		/// <summary>
		/// Preset choice that ClickMethod uses to find an entry; it is written through
		/// SelectActivityNo or Select_activity_no, which share this field.
		/// </summary>
		private string select_activity_no;

		private string select_serial_number;

		/// <summary>
		/// Entry holding the best discount; it becomes the selection when Calculation finds one.
		/// </summary>
		private MenberRechargeListModel _maxModel;

		/// <summary>
		/// Window stored by LoadedMethod; ClickMethod sets its DialogResult and closes it.
		/// </summary>
		private Window currentWin;

		private ObservableCollection<MenberRechargeListModel> _rechargeInfoList;

		private MenberRechargeListModel _selectValue;

		private RelayCommand<Window> _loadedCmd;

		private RelayCommand<bool> _clickCmd;

		public string SelectActivityNo
		{
			set => select_activity_no = value;
		}

		public string SelectSerialNumber
		{
			set => select_serial_number = value;
		}

		public ObservableCollection<MenberRechargeListModel> RechargeInfoList
		{
			get => _rechargeInfoList;
			set
			{
				_rechargeInfoList = value;
				RaisePropertyChanged(() => RechargeInfoList);
			}
		}

		public MenberRechargeListModel SelectValue
		{
			get => _selectValue;
			set
			{
				_selectValue = value;
				RaisePropertyChanged(() => SelectValue);
			}
		}

		public RelayCommand<Window> LoadedCmd
		{
			get
			{
				if (_loadedCmd == null)
				{
					_loadedCmd = new RelayCommand<Window>(delegate(Window p)
					{
						LoadedMethod(p);
					});
				}
				return _loadedCmd;
			}
			set => _loadedCmd = value;
		}

		public RelayCommand<bool> ClickCmd
		{
			get
			{
				if (_clickCmd == null)
				{
					_clickCmd = new RelayCommand<bool>(delegate(bool p)
					{
						ClickMethod(p);
					});
				}
				return _clickCmd;
			}
			set => _clickCmd = value;
		}

		public string Select_activity_no
		{
			get => select_activity_no;
			set => select_activity_no = value;
		}

		/// <summary>
		/// Stores the window and puts its left edge 174 units right of its owner's left edge; a
		/// window without an owner keeps its position.
		/// </summary>
		private void LoadedMethod(Window p)
		{
			currentWin = p;
			if (currentWin.Owner != null)
			{
				currentWin.Left = currentWin.Owner.Left + 174.0;
			}
		}

		/// <summary>
		/// Returns false for null input, a code other than "01", missing or unparsable activities,
		/// or no activity with pay type 0 or 1. Otherwise it returns true, even when no offer is
		/// usable. If the pay-type filter leaves nothing, false is returned after the list already
		/// holds its first entry.
		/// </summary>
		public bool Calculation(QueryDiscountActivity activity, int money)
		{
			max_activity_no = "";
			max_serial_number = "";
			_maxModel = null;
			bool result = false;
			if (activity == null)
			{
				return result;
			}
			if (!(activity.return_code == "01") || !(activity.result_code == "01"))
			{
				return result;
			}
			if (string.IsNullOrEmpty(activity.activities) && activity.activities_list == null)
			{
				return result;
			}
			// The JSON string is parsed only when no list was given; a parse error is logged and
			// then treated as having no activities.
			if (activity.activities_list == null)
			{
				try
				{
					activity.activities_list = JsonConvert.DeserializeObject<List<Activitie>>(activity.activities);
				}
				catch (Exception ex)
				{
					activity.activities_list = null;
					LogManager.Log4NetManager.ErrorLog("活动解析异常", ex);
				}
			}
			if (activity.activities_list == null || activity.activities_list.Count == 0)
			{
				return result;
			}
			if (RechargeInfoList == null)
			{
				RechargeInfoList = new ObservableCollection<MenberRechargeListModel>();
			}
			else
			{
				RechargeInfoList.Clear();
			}
			// The first entry has empty activity and serial numbers. It stays at index 0 through
			// the reordering below, because only entries with an activity number are moved.
			RechargeInfoList.Add(new MenberRechargeListModel
			{
				Tips = "不使用优惠活动",
				ImagePath = "",
				activity_no = "",
				serial_number = ""
			});
			// Keeps only activities whose pay type is "0" or "1" and replaces the list on the
			// input object.
			activity.activities_list = (from a in activity.activities_list
			where a.activity_pay_type == "0" || a.activity_pay_type == "1"
			select a).ToList();
			if (activity.activities_list.Count == 0)
			{
				return result;
			}
			result = true;
			int max_discount_money = 0;
			for (int i = 0; i < activity.activities_list.Count; i++)
			{
				string activity_no = activity.activities_list[i].activity_no;
				for (int j = 0; j < activity.activities_list[i].discounts.Count; j++)
				{
					string serial_number = activity.activities_list[i].discounts[j].serial_number;
					MenberRechargeListModel model = null;
					int discount_money = 0;
					string discount_threshold = activity.activities_list[i].discounts[j].discount_threshold;
					string discount_detail = activity.activities_list[i].discounts[j].discount_detail;
					// market_type is parsed by enum name or numeric text. Any type other than the
					// two below leaves model null and discount_money at 0.
					switch ((MarketType)Enum.Parse(typeof(MarketType), activity.activities_list[i].market_type))
					{
					case MarketType.FULL_REDUCTION:
						model = new MenberRechargeListModel();
						// A full reduction is usable only when money reaches the threshold, and
						// the discount is then the fixed detail amount. Amounts are shown divided
						// by 100, so threshold 10000 and detail 1500 read as 100 and 15.
						if (money >= Convert.ToInt32(discount_threshold))
						{
							discount_money = Convert.ToInt32(discount_detail);
							model.discount_money = discount_money;
							model.activity_no = activity.activities_list[i].activity_no;
							model.serial_number = activity.activities_list[i].discounts[j].serial_number;
						}
						else
						{
							model.TipsOpacity = 0.35;
							model.Available = false;
							model.IconWidth = 52.0;
							model.IconHeight = 16.0;
							model.ImagePath = GlobalData.Not_AVAILABLE_IMAGE_PATH;
						}
						model.Tips = $"满{double.Parse(discount_threshold) / 100.0}减{double.Parse(discount_detail) / 100.0}";
						break;
					case MarketType.FULL_DISCOUNT:
					{
						model = new MenberRechargeListModel();
						// discount_detail is the percentage paid and is shown divided by 10, so 85
						// reads as 8.50.
						model.Tips = $"{double.Parse(discount_detail) / 10.0:0.00}折优惠";
						model.activity_no = activity.activities_list[i].activity_no;
						model.serial_number = activity.activities_list[i].discounts[j].serial_number;
						// A positive threshold above money makes the offer unusable. Its activity
						// number and discount are still set, so it sorts among the unusable
						// entries.
						if (!string.IsNullOrEmpty(discount_threshold) && Convert.ToInt32(discount_threshold) > 0 && Convert.ToInt32(discount_threshold) > money)
						{
							model.TipsOpacity = 0.35;
							model.Available = false;
							model.IconWidth = 52.0;
							model.IconHeight = 16.0;
							model.ImagePath = GlobalData.Not_AVAILABLE_IMAGE_PATH;
						}
						// The discount is the unpaid share of money: money 2000 with detail 85
						// gives 2000 * 15 / 100 = 300.
						double raw_discount = (double)money * Convert.ToDouble(100 - int.Parse(discount_detail)) / 100.0;
						discount_money = Convert.ToInt32(Math.Round(raw_discount, 1));
						model.discount_money = discount_money;
						break;
					}
					}
					if (model != null)
					{
						RechargeInfoList.Add(model);
					}
					// The largest usable discount wins. The >= below lets a later offer with an
					// equal discount replace an earlier one, so of two 300 offers the second is
					// chosen.
					if (max_discount_money == 0 && discount_money > 0 && model.Available)
					{
						max_discount_money = discount_money;
						max_activity_no = activity_no;
						max_serial_number = serial_number;
						_maxModel = model;
					}
					if (discount_money >= max_discount_money && model.Available)
					{
						max_discount_money = discount_money;
						max_activity_no = activity_no;
						max_serial_number = serial_number;
						_maxModel = model;
					}
				}
			}
			// Entries with an activity number are reordered: usable ones by descending discount,
			// then unusable ones by descending discount, all after the entries without one. The
			// ToList snapshots let the collection change while these loops run.
			if (RechargeInfoList.Count > 1)
			{
				List<MenberRechargeListModel> available_list = RechargeInfoList.ToList().Where((MenberRechargeListModel p) => p.Available && !string.IsNullOrEmpty(p.activity_no)).OrderByDescending((MenberRechargeListModel g) => g.discount_money)
					.ToList();
				List<MenberRechargeListModel> unavailable_list = RechargeInfoList.ToList().Where((MenberRechargeListModel p) => !p.Available && !string.IsNullOrEmpty(p.activity_no)).OrderByDescending((MenberRechargeListModel g) => g.discount_money)
					.ToList();
				RechargeInfoList.ToList().ForEach(delegate(MenberRechargeListModel p)
				{
					if (!string.IsNullOrEmpty(p.activity_no))
					{
						RechargeInfoList.Remove(p);
					}
				});
				if (available_list.Count() > 0)
				{
					available_list.ForEach(delegate(MenberRechargeListModel p)
					{
						RechargeInfoList.Add(p);
					});
				}
				if (unavailable_list.Count() > 0)
				{
					unavailable_list.ForEach(delegate(MenberRechargeListModel p)
					{
						RechargeInfoList.Add(p);
					});
				}
			}
			// The best entry is put into the backing field, so no change notification is raised.
			// It is then given the max-discount icon and moved to index 1, right after the first
			// entry.
			if (!string.IsNullOrEmpty(max_activity_no) && !string.IsNullOrEmpty(max_serial_number))
			{
				_selectValue = _maxModel;
				if (RechargeInfoList != null)
				{
					RechargeInfoList.ToList().ForEach(delegate(MenberRechargeListModel p)
					{
						if (p.activity_no == max_activity_no && p.serial_number == max_serial_number)
						{
							p.ImagePath = GlobalData.MAX_DISCOUNT_IMAGE_PATH;
							p.IconWidth = 30.0;
							p.IconHeight = 16.0;
							int newIndex = RechargeInfoList.IndexOf(p);
							RechargeInfoList.Move(newIndex, 1);
						}
					});
				}
			}
			return result;
		}

		/// <summary>
		/// true confirms, and the preset choice is looked up only when nothing is selected. false
		/// restores the selection from the preset numbers, which gives null when no entry matches.
		/// Both paths set DialogResult, clear the best-offer numbers and close the window.
		/// </summary>
		private void ClickMethod(bool str)
		{
			if (str)
			{
				if (_selectValue == null && !string.IsNullOrEmpty(select_activity_no) && !string.IsNullOrEmpty(select_serial_number))
				{
					_selectValue = RechargeInfoList.ToList().Find((MenberRechargeListModel p) => select_activity_no.Equals(p.activity_no) && select_serial_number.Equals(p.serial_number));
				}
			}
			else
			{
				_selectValue = RechargeInfoList.ToList().Find((MenberRechargeListModel p) => select_activity_no.Equals(p.activity_no) && select_serial_number.Equals(p.serial_number));
			}
			currentWin.DialogResult = str;
			max_activity_no = "";
			max_serial_number = "";
			GlobalData.IsWindowVisual = false;
			currentWin?.Close();
		}
	}
}
