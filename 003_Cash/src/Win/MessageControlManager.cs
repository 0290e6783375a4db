using Cash.CashControls;
using Cash.ViewModel.Common;
using Cash.Views.Common;

namespace Cash.Win
{
    /// <summary>Shows a short message (MessageControl) over the window registered under a token; it closes itself after its seconds.</summary>
    public static class MessageControlManager
    {
        public static DialogEx Show(string tip, string token)
        {
            var viewModel = new MessageControlViewModel { TipStr = tip };
            var control = new MessageControl { DataContext = viewModel };
            control.Loaded += (s, e) => viewModel.LoadedCmd.Execute(null);
            control.Unloaded += (s, e) => viewModel.UnloadedCmd.Execute(null);
            var dialog = DialogEx.Show(control, token);
            _ = dialog.GetResultAsync<bool>();
            return dialog;
        }
    }

    /// <summary>Shows the loading animation (LoadingControl) over the window registered under a token until the caller closes it.</summary>
    public static class LoadingControlManager
    {
        public static DialogEx Show(string token)
        {
            var viewModel = new LoadingControlViewModel();
            var control = new LoadingControl { DataContext = viewModel };
            control.Loaded += (s, e) => viewModel.LoadedCmd.Execute(null);
            control.Unloaded += (s, e) => viewModel.UnloadedCmd.Execute(null);
            var dialog = DialogEx.Show(control, token);
            _ = dialog.GetResultAsync<bool>();
            return dialog;
        }
    }
}
