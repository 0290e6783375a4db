/*
 * Attached property that, when set on a WPF Frame, hides the frame's navigation bar and cancels
 * its back and refresh navigations. The change callback subscribes the cancelling handler each
 * time the value changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Cash.Assist
{
    public static class DisableNavigation
    {
        public static readonly DependencyProperty DisableProperty =
            DependencyProperty.RegisterAttached("Disable", typeof(bool), typeof(DisableNavigation), new PropertyMetadata(false, DisableChanged));

        public static bool GetDisable(DependencyObject o)
        {
            return (bool)o.GetValue(DisableProperty);
        }
        public static void SetDisable(DependencyObject o, bool value)
        {
            o.SetValue(DisableProperty, value);
        }

        public static void DisableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only Frame targets work; attaching the property to any other element throws
            // InvalidCastException here.
            var control = (Frame)sender;
            control.Navigating += DontNavigating;
            control.NavigationUIVisibility = NavigationUIVisibility.Hidden;
        }

        /// <summary>
        /// Only Back and Refresh are cancelled, so New and Forward navigations still go through.
        /// </summary>
        private static void DontNavigating(object sender, NavigatingCancelEventArgs e)
        {
            //指定是否要进行此次导航
            if (e.NavigationMode == NavigationMode.Refresh)
            {
                e.Cancel = true;
            }
            if (e.NavigationMode == NavigationMode.Back)
            {
                e.Cancel = true;
            }
        }
    }
}
