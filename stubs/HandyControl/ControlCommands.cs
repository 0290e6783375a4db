// Stand-in for HandyControl's ControlCommands: the routed Close/Confirm the cashier's dialogs bind, and
// PushMainWindow2Top, which brings the application's main window to the front.
using System;
using System.Windows;
using System.Windows.Input;

namespace HandyControl.Interactivity
{
    public static class ControlCommands
    {
        public static RoutedCommand Close { get; } = new RoutedCommand(nameof(Close), typeof(ControlCommands));

        public static RoutedCommand Confirm { get; } = new RoutedCommand(nameof(Confirm), typeof(ControlCommands));

        public static ICommand PushMainWindow2Top { get; } = new PushMainWindow2TopCommand();

        private class PushMainWindow2TopCommand : ICommand
        {
            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter)
            {
                var window = Application.Current?.MainWindow;
                if (window == null) return;
                if (window.Visibility != Visibility.Visible) window.Show();
                if (window.WindowState == WindowState.Minimized) window.WindowState = WindowState.Normal;
                window.Topmost = true;
                window.Topmost = false;
                window.Activate();
            }
        }
    }
}
