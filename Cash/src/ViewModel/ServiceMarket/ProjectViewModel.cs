/*
 * Backs one scheme tab. MarketViewModel sets the title and the three background flags before the
 * tab is shown. LoadedMethod later reads those flags to pick the feature and advantage
 * dictionaries from GlobalData that the view binds to. The flags therefore both choose the visible
 * background and select the data, so they must be set before LoadedCmd runs.
 */
using Cash.Common.Global;
using Cash.Model.MarketModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Cash.ViewModel.ServiceMarket
{
    public class ProjectViewModel : ViewModelBase
    {
        /// <summary>
        /// All three flags start at Visibility's default, Visible, until the creator sets them.
        /// </summary>
        private Visibility _entryBKVis;
        public Visibility EntryBKVis
        {
            get => _entryBKVis;
            set
            {
                _entryBKVis = value;
                RaisePropertyChanged(() => EntryBKVis);
            }
        }
        private Visibility _premiumBKVis;
        public Visibility PremiumBKVis
        {
            get => _premiumBKVis;
            set
            {
                _premiumBKVis = value;
                RaisePropertyChanged(() => PremiumBKVis);
            }
        }
        private Visibility _highBKVis;
        public Visibility HighBKVis
        {
            get => _highBKVis;
            set
            {
                _highBKVis = value;
                RaisePropertyChanged(() => HighBKVis);
            }
        }
        private string _projectTitle;
        public string ProjectTitle
        {
            get => _projectTitle;
            set
            {
                _projectTitle = value;
                RaisePropertyChanged(() => ProjectTitle);
            }
        }

        private ObservableCollection<ProductModel> _projectList;
        public ObservableCollection<ProductModel> ProjectList
        {
            get => _projectList;
            set
            {
                _projectList = value;
                RaisePropertyChanged(() => ProjectList);
            }
        }

        /// <summary>
        /// Assigned whole from GlobalData rather than filled in. A Dictionary raises no change
        /// events, so the view refreshes only when the property itself is reassigned.
        /// </summary>
        private Dictionary<string, string> _abilityPlanList;
        public Dictionary<string, string> AbilityPlanList
        {
            get => _abilityPlanList;
            set
            {
                _abilityPlanList = value;
                RaisePropertyChanged(() => AbilityPlanList);
            }
        }
        private Dictionary<string, string> _planAdvantageList;
        public Dictionary<string, string> PlanAdvantageList
        {
            get => _planAdvantageList;
            set
            {
                _planAdvantageList = value;
                RaisePropertyChanged(() => PlanAdvantageList);
            }
        }


        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand(() => LoadedMethod()));
            set => _loadedCmd = value;
        }
        private RelayCommand _UnloadedCmd;
        public RelayCommand UnLoadedCmd
        {
            get => _UnloadedCmd ?? (_UnloadedCmd = new RelayCommand(() => UnLoadedMethod()));
            set => _UnloadedCmd = value;
        }

        private void LoadedMethod()
        {
            // The checks run in the order entry, premium, high, and the first visible flag wins.
            // For example, a tab whose title matched none of the three known schemes keeps all
            // flags Visible and so loads the entry dictionaries. If all three flags are collapsed,
            // neither list is assigned and both stay null.
            if (EntryBKVis == Visibility.Visible)
            {
                AbilityPlanList = GlobalData.PrimerDic;
                PlanAdvantageList = GlobalData.PrimerDic_Adv;
            }
            else if (PremiumBKVis == Visibility.Visible)
            {
                AbilityPlanList = GlobalData.AdvanceDic;
                PlanAdvantageList = GlobalData.AdvanceDic_Adv;
            }
            else if (HighBKVis == Visibility.Visible)
            {
                AbilityPlanList = GlobalData.HighDic;
                PlanAdvantageList = GlobalData.HighDic_Adv;
            }
        }
        private void UnLoadedMethod()
        {

        }
    }
}
