// Stand-in for HandyControl's helpers the cashier calls: FunctionEventArgs<T>, IDialogResultable<T>,
// AnimationHelper.CreateAnimation, ResourceHelper.GetResource, PanelElement.FluidMoveBehavior, NotifyIcon, TabItem.
using System;
using System.Windows;
using System.Windows.Media.Animation;
using HandyControl.Interactivity;

namespace HandyControl.Data
{
    /// <summary>A routed event's argument carrying one value (Info), e.g. the page a pager moved to.</summary>
    public class FunctionEventArgs<T> : RoutedEventArgs
    {
        public FunctionEventArgs(T info) { Info = info; }

        public FunctionEventArgs(RoutedEvent routedEvent, object source, T info) : base(routedEvent, source) { Info = info; }

        public T Info { get; set; }
    }
}

namespace HandyControl.Tools.Extension
{
    /// <summary>A dialog's view model: the result it hands back, and how it closes its dialog.</summary>
    public interface IDialogResultable<T>
    {
        T Result { get; set; }

        Action CloseAction { get; set; }
    }
}

namespace HandyControl.Tools
{
    public static class AnimationHelper
    {
        /// <summary>A DoubleAnimation to <paramref name="toValue"/> over <paramref name="milliseconds"/> ms.</summary>
        public static DoubleAnimation CreateAnimation(double toValue, double milliseconds = 200) =>
            new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(milliseconds)));
    }

    public static class ResourceHelper
    {
        /// <summary>The application resource under <paramref name="key"/>, or default when there is none.</summary>
        public static T GetResource<T>(string key) =>
            Application.Current?.TryFindResource(key) is T resource ? resource : default;
    }
}

namespace HandyControl.Interactivity
{
    /// <summary>Marks a panel whose children glide to their new places; this stand-in only holds the duration.</summary>
    public class FluidMoveBehavior
    {
        public Duration Duration { get; set; }
    }
}

namespace HandyControl.Controls
{
    public static class PanelElement
    {
        public static readonly DependencyProperty FluidMoveBehaviorProperty = DependencyProperty.RegisterAttached(
            "FluidMoveBehavior", typeof(FluidMoveBehavior), typeof(PanelElement), new PropertyMetadata(null));

        public static void SetFluidMoveBehavior(DependencyObject element, FluidMoveBehavior value) =>
            element.SetValue(FluidMoveBehaviorProperty, value);

        public static FluidMoveBehavior GetFluidMoveBehavior(DependencyObject element) =>
            (FluidMoveBehavior)element.GetValue(FluidMoveBehaviorProperty);
    }

    public class TabItem : System.Windows.Controls.TabItem
    {
        public bool ShowCloseButton { get; set; }
    }

    /// <summary>The tray icon element of a window (text and icon); this stand-in shows no tray icon.</summary>
    public class NotifyIcon : FrameworkElement, IDisposable
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(NotifyIcon), new PropertyMetadata(null));
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(System.Windows.Media.ImageSource), typeof(NotifyIcon), new PropertyMetadata(null));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public System.Windows.Media.ImageSource Icon
        {
            get => (System.Windows.Media.ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public void Dispose() => Visibility = Visibility.Collapsed;
    }
}

namespace HandyControl.Tools.Extension
{
    public static class WindowExtension
    {
        /// <summary>Shows the window, taking the focus only when <paramref name="activated"/> is true.</summary>
        public static void Show(this Window window, bool activated)
        {
            window.ShowActivated = activated;
            window.Show();
        }
    }
}

namespace HandyControl.Controls
{
    /// <summary>A ScrollViewer with the inertia switch (touch panning keeps moving); this stand-in only holds it.</summary>
    public class ScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public bool IsInertiaEnabled { get; set; }
    }

    /// <summary>Attached corner radius of a control's border.</summary>
    public static class BorderElement
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached(
            "CornerRadius", typeof(CornerRadius), typeof(BorderElement), new FrameworkPropertyMetadata(default(CornerRadius), FrameworkPropertyMetadataOptions.Inherits));

        public static void SetCornerRadius(DependencyObject element, CornerRadius value) => element.SetValue(CornerRadiusProperty, value);

        public static CornerRadius GetCornerRadius(DependencyObject element) => (CornerRadius)element.GetValue(CornerRadiusProperty);
    }

    /// <summary>Attached icon geometry of a control.</summary>
    public static class IconElement
    {
        public static readonly DependencyProperty GeometryProperty = DependencyProperty.RegisterAttached(
            "Geometry", typeof(System.Windows.Media.Geometry), typeof(IconElement), new PropertyMetadata(null));

        public static void SetGeometry(DependencyObject element, System.Windows.Media.Geometry value) => element.SetValue(GeometryProperty, value);

        public static System.Windows.Media.Geometry GetGeometry(DependencyObject element) => (System.Windows.Media.Geometry)element.GetValue(GeometryProperty);
    }
}
