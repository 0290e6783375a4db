/*
 * Backs the application-centre page, which keeps two lists of app entries. FiltrateList holds
 * every entry whose feature flag in GlobalData is on, and MyAppList holds exactly three slots that
 * the user fills from it. LoadedCmd must run first, because it is the only place FiltrateList is
 * assigned and the other commands iterate it. Edit, add and delete share item instances between
 * both lists, toggling their HaveAdd and ShowButton flags. Complete writes the chosen slots back
 * to MenuConfigBLL and rebuilds the main window's left menu buttons from them.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;
using Cash.Models;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cash.ViewModel.Main.Application
{
    /// <summary>
    /// 应用中心VM
    /// </summary>
    public class ApplicationPageControlViewModel : ViewModelBase
    {
        #region 重载构造函数

        public ApplicationPageControlViewModel()
        {
            // MyAppList is assigned once here; LoadedMethod clears and refills this same
            // collection instead of replacing it.
            MyAppList = new AppListboxManager().SelectAppList;
        }

        #endregion 重载构造函数

        #region Property

        /// <summary>
        /// Assigned only by LoadedMethod, so it stays null until LoadedCmd has run.
        /// </summary>
        private ObservableCollection<ApplicationListBoxModel> _filtrateList;

        /// <summary>
        /// [筛选后]应用中心列表
        /// </summary>
        public ObservableCollection<ApplicationListBoxModel> FiltrateList
        {
            get { return _filtrateList; }
            set
            {
                _filtrateList = value;
                RaisePropertyChanged(() => FiltrateList);
            }
        }

        private ObservableCollection<ApplicationListBoxModel> _myAppList;

        /// <summary>
        /// 我的应用列表
        /// </summary>
        public ObservableCollection<ApplicationListBoxModel> MyAppList
        {
            get { return _myAppList; }
            set
            {
                _myAppList = value;
                RaisePropertyChanged(() => MyAppList);
            }
        }

        /// <summary>
        /// True outside edit mode; EditButtonMethod sets it false and CompleteButtonMethod sets it
        /// back to true.
        /// </summary>
        private bool _btnEditVis;

        /// <summary>
        /// 编辑按钮是否可视
        /// </summary>
        public bool BtnEditVis
        {
            get { return _btnEditVis; }
            set
            {
                _btnEditVis = value;
                RaisePropertyChanged(() => BtnEditVis);
            }
        }

        #endregion Property

        #region Command

        private RelayCommand _loadedCmd;

        /// <summary>
        /// StartUp
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }));
            }
            set
            {
                _loadedCmd = value;
            }
        }

        private RelayCommand<string> _addItemButtonCmd;

        /// <summary>
        /// AddItemButtonCmd
        /// </summary>
        public RelayCommand<string> AddItemButtonCmd
        {
            get
            {
                return _addItemButtonCmd ?? (_addItemButtonCmd = new RelayCommand<string>((p) =>
                    {
                        AddItemButtonMethod(p);
                    }));
            }
            set
            {
                _addItemButtonCmd = value;
            }
        }

        private RelayCommand<string> _deleteItemButtonCmd;

        /// <summary>
        /// DeleteItemButtonCmd
        /// </summary>
        public RelayCommand<string> DeleteItemButtonCmd
        {
            get
            {
                return _deleteItemButtonCmd ?? (_deleteItemButtonCmd = new RelayCommand<string>((p) =>
                    {
                        DeleteItemButtonMethod(p);
                    }));
            }
            set
            {
                _deleteItemButtonCmd = value;
            }
        }

        private RelayCommand _jumpPayCmd;

        /// <summary>
        /// JumpPayCmd
        /// </summary>
        public RelayCommand JumpPayCmd
        {
            get
            {
                return _jumpPayCmd ?? (_jumpPayCmd = new RelayCommand(() =>
                    {
                        JumpPayMethod();
                    }));
            }
            set
            {
                _jumpPayCmd = value;
            }
        }

        private RelayCommand _jumpRefundCmd;

        /// <summary>
        /// JumpRefundCmd
        /// </summary>
        public RelayCommand JumpRefundCmd
        {
            get
            {
                return _jumpRefundCmd ?? (_jumpRefundCmd = new RelayCommand(() =>
                    {
                        JumpRefundMethod();
                    }));
            }
            set
            {
                _jumpRefundCmd = value;
            }
        }

        private RelayCommand _editButtonCmd;

        /// <summary>
        /// EditButtonCmd
        /// </summary>
        public RelayCommand EditButtonCmd
        {
            get
            {
                return _editButtonCmd ?? (_editButtonCmd = new RelayCommand(() =>
                    {
                        EditButtonMethod();
                    }));
            }
            set
            {
                _editButtonCmd = value;
            }
        }

        private RelayCommand _completeButtonCmd;

        /// <summary>
        /// CompleteButtonCmd
        /// </summary>
        public RelayCommand CompleteButtonCmd
        {
            get
            {
                return _completeButtonCmd ?? (_completeButtonCmd = new RelayCommand(() =>
                    {
                        CompleteButtonMethod();
                    }));
            }
            set
            {
                _completeButtonCmd = value;
            }
        }

        #endregion Command

        #region Methods

        private void LoadedMethod()
        {
            BtnEditVis = true;
            FiltrateList = new AppListboxManager().AppList;
            // Entries are matched by their display text. When an entry is absent, FirstOrDefault
            // yields null and Remove(null) simply returns false, so disabled features are dropped
            // without error.
            if (!GlobalData.IsDetailOpen)
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "明细"));
            if (!GlobalData.IsWorkSettOpen)
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "交班"));
            if (!GlobalData.IsPreOpen)
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "预授权"));
            if (!GlobalData.IsMemberOpen)
            {
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "会员收款"));
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "会员明细"));
                FiltrateList?.Remove(FiltrateList.FirstOrDefault(p => p.ButtonStr == "会员充值"));
            }
            MyAppList.Clear();
            // Stored menu entries fill the slots by position, and the loop always produces exactly
            // three slots. With two stored entries, slots 0 and 1 get the matching filtered items
            // and slot 2 gets an empty placeholder. Stored entries beyond the third are ignored.
            List<MenuInfoModel> dataInfo = new MenuConfigBLL().QueryInfo();
            //初始化列表3个btn
            for (int i = 0; i < 3; i++)
            {
                if (i < (dataInfo?.Count ?? 0))
                {
                    // A stored entry whose feature is now switched off has no match in
                    // FiltrateList, so its slot becomes an empty placeholder.
                    var item = FiltrateList.FirstOrDefault(p => p.ButtonStr == dataInfo[i].btn_str);
                    MyAppList.Add(item ?? new ApplicationListBoxModel());
                }
                else
                {
                    MyAppList.Add(new ApplicationListBoxModel());
                }
            }
        }

        /// <summary>
        /// Puts the filtered entry with text _Str into the first empty slot. For slots [A, empty,
        /// empty], the entry is inserted at index 1, and the same instance is now shared by both
        /// lists.
        /// </summary>
        private void AddItemButtonMethod(string _Str)
        {
            //最后三个按钮UI必须全部有值
            if (MyAppList.Count >= 3)
            {
                // The entry is rejected only when all slots already hold a non-blank ButtonStr.
                if (MyAppList.All(p => !string.IsNullOrWhiteSpace(p.ButtonStr)))
                {
                    return;
                }
            }
            foreach (var item in FiltrateList)
            {
                if (item.ButtonStr == _Str)
                {
                    // Marking the shared instance hides its add action in the filtered list while
                    // it occupies a slot.
                    item.HaveAdd = true; //筛选后UI不可添加
                    var _item = MyAppList.FirstOrDefault(p => string.IsNullOrEmpty(p.ButtonStr));
                    var _index = MyAppList.IndexOf(_item);
                    MyAppList.Remove(_item);
                    MyAppList.Insert(_index, item);
                    break;
                }
            }
        }

        private void DeleteItemButtonMethod(string _Str)
        {
            // Removes the first slot with that text and appends a placeholder, so the count stays
            // three and later entries shift left: [A, B, C] minus A gives [B, C, empty].
            MyAppList.Remove(MyAppList.FirstOrDefault(p => p.ButtonStr == _Str)); //先删除
            MyAppList.Add(new ApplicationListBoxModel()); //再增加UI为空
            foreach (var item in FiltrateList)
            {
                if (item.ButtonStr == _Str)
                {
                    // Re-enables adding the entry from the filtered list.
                    item.HaveAdd = false; //筛选后UI可添加
                    break;
                }
            }
        }

        /// <summary>
        /// Enters edit mode. It marks filtered entries that already sit in a slot as added, and it
        /// only ever sets HaveAdd to true here. Edit buttons are shown on every filtered entry and
        /// on the non-empty slots only.
        /// </summary>
        private void EditButtonMethod()
        {
            foreach (var item in FiltrateList)
            {
                if (MyAppList.FirstOrDefault(p => p.ButtonStr == item.ButtonStr) != null)
                {
                    item.HaveAdd = true;
                }
                item.ShowButton = true;
            }
            foreach (var item in MyAppList)
            {
                if (!string.IsNullOrEmpty(item.ButtonStr))
                {
                    item.ShowButton = true;
                }
            }
            BtnEditVis = false;
        }

        /// <summary>
        /// Leaves edit mode and persists the slots. The stored config is cleared before the new
        /// entries are added, so the saved list always mirrors the current slots.
        /// </summary>
        private void CompleteButtonMethod()
        {
            MenuConfigBLL authBLL = new MenuConfigBLL();
            MainViewModel mainVM = ViewModelLocator.Instance.MainVM;
            foreach (var item in FiltrateList)
            {
                item.ShowButton = false;
            }
            authBLL.ClearInfo();
            // When MainVM is null the left panel is left untouched, but the config is still
            // cleared and rewritten below.
            mainVM?.CurrentWindow.LeftMenuPanel.Children.Clear();
            foreach (var item in MyAppList)
            {
                item.ShowButton = false;
                if (!string.IsNullOrWhiteSpace(item.ButtonStr))
                {
                    // Each non-empty slot becomes a 66×66 button that reuses the slot item's
                    // command and parameter. Its style and icon geometry are looked up by resource
                    // key, and it is added in slot order.
                    Button newButton = new Button
                    {
                        Width = 66,
                        Height = 66,
                        Content = item.ButtonStr,
                        Margin = new Thickness(0, 0, 0, 2),
                        FontSize = 14,
                        Foreground = Brushes.White,
                        Style = GetResource<Style>("MyGeometryButtonStyle_Main"),
                        Command = item.BtnCommand,
                        CommandParameter = item.ButtonParameter
                    };
                    BorderElement.SetCornerRadius(newButton, new CornerRadius(6));
                    IconElement.SetGeometry(newButton, GetResource<Geometry>(item.BtnGeometryKey));
                    mainVM?.CurrentWindow.LeftMenuPanel.Children.Add(newButton);
                }
            }

            BtnEditVis = true;
            List<MenuInfoModel> dataInfo = new List<MenuInfoModel>();
            // The saved order follows the slot order, and blank placeholders are not stored, so
            // LoadedMethod later pads them back to three.
            foreach (var item in MyAppList.Where(p => !string.IsNullOrWhiteSpace(p.ButtonStr)))
            {
                dataInfo.Add(new MenuInfoModel() { btn_str = item.ButtonStr });
            }
            authBLL.AddInfo(dataInfo);
        }

        private void JumpPayMethod()
        {
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
        }

        private void JumpRefundMethod()
        {
            // Opens the refund page through the main view model, passing false.
            ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(false);
        }

        #endregion Methods

        #region Obtain Resources

        /// <summary>
        /// 公共查找资源方法
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="key">资源Key</param>
        public T GetResource<T>(string key)
        {
            // Returns default(T), which is null for reference types, when the key is missing or
            // the resource is not a T. TryFindResource returns null for a missing key, and null
            // fails the is-test.
            T obj = default(T);

            object resource = System.Windows.Application.Current.TryFindResource(key);
            if (resource is T)
            {
                obj = (T)resource;
                return obj;
            }
            return obj;
        }

        #endregion Obtain Resources
    }
}
