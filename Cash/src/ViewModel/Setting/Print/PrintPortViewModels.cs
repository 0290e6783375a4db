using GalaSoft.MvvmLight;

namespace Cash.ViewModel.Setting
{
    /// <summary>The network printer's settings view model, one for the application.</summary>
    public class NetWorkPrintViewModel : ViewModelBase
    {
        public static NetWorkPrintViewModel Instance { get; } = new NetWorkPrintViewModel();
    }

    /// <summary>The parallel-port printer's settings view model, one for the application.</summary>
    public class LptPortPrintViewModel : ViewModelBase
    {
        public static LptPortPrintViewModel Instance { get; } = new LptPortPrintViewModel();
    }
}
