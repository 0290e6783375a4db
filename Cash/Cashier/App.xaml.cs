using System.Windows;
using GalaSoft.MvvmLight.Threading;

namespace Cashier
{
    /// <summary>The payment cashier: the view models post their results to the UI thread through DispatcherHelper.</summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            DispatcherHelper.Initialize();
            base.OnStartup(e);
        }
    }
}
