using Cash.CashControls;
using Cash.ViewModel.Common;
using Cash.Views.Common;
using System.Windows;

namespace Cash.Win
{
    /// <summary>Shows a short message (MessageControl) over the window registered under a token; it closes itself after its seconds.
    /// Both managers build their controls on the UI thread, whichever thread calls them (the view models call them from workers).</summary>
    public static class MessageControlManager
    {
        public static DialogEx Show(string tip, string token) => Application.Current.Dispatcher.Invoke(() =>
        {
            var viewModel = new MessageControlViewModel { TipStr = tip };
            var control = new MessageControl { DataContext = viewModel };
            control.Loaded += (s, e) => viewModel.LoadedCmd.Execute(null);
            control.Unloaded += (s, e) => viewModel.UnloadedCmd.Execute(null);
            var dialog = DialogEx.Show(control, token);
            _ = dialog.GetResultAsync<bool>();
            return dialog;
        });
    }

    /// <summary>Shows the loading animation (LoadingControl) over the window registered under a token until the caller closes it.</summary>
    public static class LoadingControlManager
    {
        public static DialogEx Show(string token) => Application.Current.Dispatcher.Invoke(() =>
        {
            var viewModel = new LoadingControlViewModel();
            var control = new LoadingControl { DataContext = viewModel };
            control.Loaded += (s, e) => viewModel.LoadedCmd.Execute(null);
            control.Unloaded += (s, e) => viewModel.UnloadedCmd.Execute(null);
            var dialog = DialogEx.Show(control, token);
            _ = dialog.GetResultAsync<bool>();
            return dialog;
        });
    }
}
