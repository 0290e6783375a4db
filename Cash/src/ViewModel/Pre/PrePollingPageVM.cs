/*
 * Backs the page shown while a pre-authorization result is still pending. It holds the amount, a
 * title and a tip message, and exposes two Visibility values so that only one of title or tip is
 * shown at a time. Init puts the page in the title state, and SetTip switches it to the message
 * state.
 */
using GalaSoft.MvvmLight;
using System.Windows;

namespace Cash.ViewModel.Pre
{
    public class PrePollingPageVM : ViewModelBase
    {
        #region 变量
        private string _totalMoney;
        private string _title;
        private string tip;
        private Visibility titleVisual;
        private Visibility tipVisual;
        #endregion

        #region 属性
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Tip
        {
            get { return tip; }
            set
            {
                tip = value;
                RaisePropertyChanged(() => Tip);
            }
        }

        public Visibility TitleVisual
        {
            get { return titleVisual; }
            set
            {
                titleVisual = value;
                RaisePropertyChanged(() => TitleVisual);
            }
        }

        public Visibility TipVisual
        {
            get { return tipVisual; }
            set
            {
                tipVisual = value;
                RaisePropertyChanged(() => TipVisual);
            }
        }
        #endregion

        /// <summary>
        /// Called before the page is shown. The title text is the enum value's description, and the
        /// tip is collapsed so that a message set by an earlier SetTip is hidden again.
        /// </summary>
        public void Init(string totalMoney, Model.Enum.PreauthStatus preauth)
        {
            TotalMoney = totalMoney;
            Title = Helper.StringHelper.GetEnumDesc(preauth);
            TitleVisual = Visibility.Visible;
            TipVisual = Visibility.Collapsed;
        }

        /// <summary>
        /// Collapses the title and shows msg instead; only another Init call brings the title back.
        /// </summary>
        public void SetTip(string msg)
        {
            TitleVisual = Visibility.Collapsed;
            TipVisual = Visibility.Visible;
            Tip = msg;
        }
    }
}
