/*
 * Drives the waiting page of a member recharge payment. MemberRecharge attaches handlers to a new
 * MemberRecharge_PayProcess, starts the payment and starts a one-second countdown. Status events
 * change the tip text, while success, failure and timeout move to result pages after
 * UnloadPayProcess has detached everything. LoadedMethod or UnloadPayProcess must have set the
 * 65-second budget before the timer starts; otherwise the first tick finds duration at or below
 * zero. The return command asks for confirmation in a modal dialog before it cancels the payment
 * and reopens the recharge menu.
 */
using Cash.Common.Global;
using Cash.Core.Pay;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Views.Main.Cashier;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Shell;
using System.Windows.Threading;

namespace Cash.ViewModel.Member
{
	public class MemberPollingPageVM : ViewModelBase
	{
		private string _totalMoney;

		private string _memberno;

		private string _payTipStr;

		private Visibility titleVisual;

		private Visibility tipVisual;

		/// <summary>
		/// Remaining countdown in milliseconds, shown in whole seconds through CurrentPageTime.
		/// </summary>
		private int duration;

		private System.Timers.Timer timer;

		private MemberRecharge_PayProcess recharge_PayProcess;

		/// <summary>
		/// Confirmation dialog opened by the return command; UnloadPayProcess closes it when a
		/// payment ends.
		/// </summary>
		private CancelTradingControl cancelTrading;

		/// <summary>
		/// Copied to the success or failure view model when the payment ends, and cleared on
		/// unload.
		/// </summary>
		private bool isBalancePay;

		private bool _returnBtnIsCancel;

		private Visibility _cancelButtonVis;

		private string _currentPageTime;

		private RelayCommand _loadedCmd;

		private RelayCommand _unloadedCmd;

		private RelayCommand _returnMemberRechargeCmd;

		public string TotalMoney
		{
			get => _totalMoney;
			set
			{
				_totalMoney = value;
				RaisePropertyChanged(() => TotalMoney);
			}
		}

		public bool IsBalancePay
		{
			get => isBalancePay;
			set => isBalancePay = value;
		}

		public bool ReturnBtnIsCancel
		{
			get => _returnBtnIsCancel;
			set
			{
				_returnBtnIsCancel = value;
				RaisePropertyChanged(() => ReturnBtnIsCancel);
			}
		}

		public string PayTipStr
		{
			get => _payTipStr;
			set
			{
				_payTipStr = value;
				RaisePropertyChanged(() => PayTipStr);
			}
		}

		public Visibility TitleVisual
		{
			get => titleVisual;
			set
			{
				titleVisual = value;
				RaisePropertyChanged(() => TitleVisual);
			}
		}

		public Visibility TipVisual
		{
			get => tipVisual;
			set
			{
				tipVisual = value;
				RaisePropertyChanged(() => TipVisual);
			}
		}

		public Visibility CancelButtonVis
		{
			get => _cancelButtonVis;
			set
			{
				_cancelButtonVis = value;
				RaisePropertyChanged(() => CancelButtonVis);
			}
		}

		/// <summary>
		/// Hides the title and shows msg in the tip area.
		/// </summary>
		public void SetTip(string msg)
		{
			TitleVisual = Visibility.Collapsed;
			TipVisual = Visibility.Visible;
			PayTipStr = msg;
		}

		public string CurrentPageTime
		{
			get => _currentPageTime;
			set
			{
				_currentPageTime = value;
				RaisePropertyChanged(() => CurrentPageTime);
			}
		}

		public RelayCommand LoadedCmd
		{
			get
			{
				if (_loadedCmd == null)
				{
					_loadedCmd = new RelayCommand(delegate
					{
						LoadedMethod();
					});
				}
				return _loadedCmd;
			}
			set => _loadedCmd = value;
		}

		public RelayCommand UnloadedCmd
		{
			get
			{
				if (_unloadedCmd == null)
				{
					_unloadedCmd = new RelayCommand(delegate
					{
						UnloadedMethod();
					});
				}
				return _unloadedCmd;
			}
			set => _unloadedCmd = value;
		}

		public RelayCommand ReturnMemberRechargeCmd
		{
			get
			{
				if (_returnMemberRechargeCmd == null)
				{
					_returnMemberRechargeCmd = new RelayCommand(delegate
					{
						ReturnMemberRechargeMethod();
					});
				}
				return _returnMemberRechargeCmd;
			}
			set => _returnMemberRechargeCmd = value;
		}

		/// <summary>
		/// Each visit starts with a 65000 ms budget, shown as "65", and with the title shown
		/// instead of the tip.
		/// </summary>
		private void LoadedMethod()
		{
			ReturnBtnIsCancel = true;
			duration = 65000;
			CurrentPageTime = (duration / 1000).ToString();
			TitleVisual = Visibility.Visible;
			TipVisual = Visibility.Collapsed;
		}

		/// <summary>
		/// model.total is divided by 100 for display, so 12345 shows as 123.45. Handlers are
		/// attached before Pay, so an event raised during Pay reaches this page. If a timer is
		/// already running it is kept, and the countdown goes on from its current value.
		/// </summary>
		public void MemberRecharge(Cash.Model.PayModel.MemberRechargeModel model)
		{
			_memberno = model.member_no;
			TotalMoney = (Convert.ToDouble(model.total) / 100.0).ToString();
			recharge_PayProcess = new MemberRecharge_PayProcess();
			recharge_PayProcess.TimeOutEvent += Recharge_PayProcess_TimeOutEvent;
			recharge_PayProcess.UnAnsweredEvent += Recharge_PayProcess_UnAnsweredEvent;
			recharge_PayProcess.InPaymentEvent += Recharge_PayProcess_InPaymentEvent;
			recharge_PayProcess.SuccessEvent += Recharge_PayProcess_SuccessEvent;
			recharge_PayProcess.PayFailEvent += Recharge_PayProcess_PayFailEvent;
			recharge_PayProcess.Pay(model);
			if (timer == null)
			{
				timer = new System.Timers.Timer();
				timer.Interval = 1000.0;
				timer.Elapsed += Timer_Elapsed;
				timer.Start();
			}
		}

		/// <summary>
		/// Runs on a timer thread. Each tick removes 1000 ms, so 65000 reaches 0 after 65 ticks and
		/// ends the countdown. The display update is passed to the UI thread.
		/// </summary>
		private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			duration -= Convert.ToInt32(timer.Interval);
			if (duration <= 0)
			{
				TimerComplete();
			}
			else
			{
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					CurrentPageTime = (duration / 1000).ToString();
				});
			}
		}

		/// <summary>
		/// Stops the timer, then cancels the payment only while GlobalData.isPay is set.
		/// </summary>
		private void TimerComplete()
		{
			CloseTimer();
			if (GlobalData.isPay && recharge_PayProcess != null)
			{
				recharge_PayProcess.Pay_Cancel();
			}
		}

		/// <summary>
		/// Does nothing once timer is null, so each of its several callers can call it without a
		/// check.
		/// </summary>
		private void CloseTimer()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Elapsed -= Timer_Elapsed;
				timer.Close();
				timer.Dispose();
				timer = null;
			}
		}

		private void UnloadedMethod()
		{
			IsBalancePay = false;
			CloseTimer();
			UnloadPayProcess();
			CancelButtonVis = Visibility.Visible;
		}

		/// <summary>
		/// IsBalancePay is copied before the UI work is queued; the detach, the navigation and Init
		/// then run on the UI thread.
		/// </summary>
		private void Recharge_PayProcess_PayFailEvent(string msg)
		{
			ViewModelLocator.Instance.MemberRechargeFaildVM.IsBalancePay = isBalancePay;
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				UnloadPayProcess();
				ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeFaild");
				ViewModelLocator.Instance.MemberRechargeFaildVM.Init("会员充值失败", msg, _memberno);
			});
		}

		/// <summary>
		/// The payload objects are cast with as, so a value of any other type reaches InitData as
		/// null.
		/// </summary>
		private void Recharge_PayProcess_SuccessEvent(object queryMemberInfo, object memberInfo)
		{
			ViewModelLocator.Instance.MemberRechargeSuccessVM.IsBalancePay = isBalancePay;
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				UnloadPayProcess();
				ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeSuccess");
				QueryMemberOrder memberOrder = (queryMemberInfo as QueryMemberOrder);
				QueryMemberInfo memberData = (memberInfo as QueryMemberInfo);
				ViewModelLocator.Instance.MemberRechargeSuccessVM.InitData(memberOrder, memberData);
			});
		}

		private void Recharge_PayProcess_InPaymentEvent()
		{
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				PayTipStr = "等待用户支付...";
			});
		}

		private void Recharge_PayProcess_UnAnsweredEvent()
		{
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				PayTipStr = "接收支付返回通知,请稍候...";
			});
		}

		private void Recharge_PayProcess_TimeOutEvent()
		{
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				UnloadPayProcess();
				ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberTimeOut");
			});
		}

		/// <summary>
		/// Detaches every handler so that later events from the old pay process no longer reach
		/// this page. It then drops the process, resets the countdown to 65 seconds and closes any
		/// open confirmation dialog on the UI thread.
		/// </summary>
		private void UnloadPayProcess()
		{
			CloseTimer();
			if (recharge_PayProcess != null)
			{
				recharge_PayProcess.TimeOutEvent -= Recharge_PayProcess_TimeOutEvent;
				recharge_PayProcess.UnAnsweredEvent -= Recharge_PayProcess_UnAnsweredEvent;
				recharge_PayProcess.InPaymentEvent -= Recharge_PayProcess_InPaymentEvent;
				recharge_PayProcess.SuccessEvent -= Recharge_PayProcess_SuccessEvent;
				recharge_PayProcess.PayFailEvent -= Recharge_PayProcess_PayFailEvent;
			}
			recharge_PayProcess = null;
			duration = 65000;
			CurrentPageTime = (duration / 1000).ToString();
			if (cancelTrading != null)
			{
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					cancelTrading.Close();
				});
			}
		}

		/// <summary>
		/// ReturnBtnIsCancel and IsWindowVisual stay changed until the dialog's Closed handler
		/// restores them. Only a true dialog result stops the timer, cancels the payment, detaches
		/// the process, reopens the recharge menu and clears GlobalData.isPay.
		/// </summary>
		private void ReturnMemberRechargeMethod()
		{
			ReturnBtnIsCancel = false;
			GlobalData.IsWindowVisual = true;
			DispatcherHelper.CheckBeginInvokeOnUI(delegate
			{
				cancelTrading = new CancelTradingControl();
				cancelTrading.Owner = (Window)ViewModelLocator.Instance.MainVM.CurrentWindow;
				cancelTrading.Closed += CancelTrading_Closed;
				// ShowDialog blocks until the dialog closes, and Value reads its nullable result.
				bool val = cancelTrading.ShowDialog().Value;
				if (val)
				{
					CloseTimer();
					recharge_PayProcess?.Pay_Cancel();
					UnloadPayProcess();
					ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
					GlobalData.isPay = false;
				}
			});
		}

		private void CancelTrading_Closed(object sender, EventArgs e)
		{
			ReturnBtnIsCancel = true;
			GlobalData.IsWindowVisual = false;
		}
	}
}
