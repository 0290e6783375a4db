/*
 * Control that sets itself as its DataContext, so bindings in its markup can resolve
 * IdentificacaoMesa and CorFundo. These auto-properties never raise PropertyChanged themselves.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data.Entity;
using System.Dynamic;
using System.Timers;
using Titanium.Utilitarios;
using Xceed.Wpf.Toolkit;


namespace Titanium.Controles
{
    public partial class GourmetButton : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string IdentificacaoMesa { get; set; }

        public SolidColorBrush CorFundo { get; set; }


        public GourmetButton()
        {
            InitializeComponent();
            this.DataContext = this;
        }


        

    }
}
