using System.Linq.Expressions;
using System.Windows.Input;
using Cash.Model.Enum;
using GalaSoft.MvvmLight;

namespace Cash.Models
{
    /// <summary>
    /// 应用model
    /// </summary>
    public class ApplicationListBoxModel : ObservableObject
    {
        private string _buttonBk;

        private MenuType _buttonParameter;

        /// <summary>
        /// 按钮的图片
        /// </summary>
        public string ButtonBk
        {
            get
            {
                return _buttonBk;

            }
            set
            {
                _buttonBk = value;
                RaisePropertyChanged(() => ButtonBk);
            }
        }

        /// <summary>
        /// 按钮的参数
        /// </summary>
        public MenuType ButtonParameter
        {
            get
            {
                return _buttonParameter;

            }
            set
            {
                _buttonParameter = value;

            }
        }


        private string _btnGeometryKey;

        /// <summary>
        /// The setter raises no change notification. The key is taken as it stands when the binding
        /// first reads it.
        /// </summary>
        public string BtnGeometryKey
        {
            get
            {
                return _btnGeometryKey;

            }
            set
            {
                _btnGeometryKey = value;
            }
        }

        private ICommand _btnCommand;

        /// <summary>
        /// The setter raises no change notification, so a command swapped in after binding is not
        /// picked up.
        /// </summary>
        public ICommand BtnCommand
        {
            get
            {
                return _btnCommand;

            }
            set
            {
                _btnCommand = value;
            }
        }

        private string _buttonStr;

        public string ButtonStr
        {
            get
            {
                return _buttonStr;

            }
            set
            {
                _buttonStr = value;
                RaisePropertyChanged(() => ButtonStr);
            }
        }


        private bool _haveAdd;


        public bool HaveAdd
        {
            get
            {
                return _haveAdd;
            }
            set
            {
                _haveAdd = value;
                RaisePropertyChanged(() => HaveAdd);
            }
        }


        private bool _showButton;


        public bool ShowButton
        {
            get
            {
                return _showButton;
            }
            set
            {
                _showButton = value;
                RaisePropertyChanged(() => ShowButton);
            }
        }
    }
}
