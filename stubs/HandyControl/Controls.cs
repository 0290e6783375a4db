// Stand-in for HandyControl's controls that the cashier's XAML names: TextBox, ComboBox, SimpleText, SimplePanel,
// SimpleStackPanel, UniformSpacingPanel, Pagination, and the attached InfoElement.Title/Placeholder.
using System;
using System.Windows;
using System.Windows.Controls;
using HandyControl.Data;

namespace HandyControl.Data
{
    public enum VisualWrapping { NoWrap, Wrap }
}

namespace HandyControl.Controls
{
    public class TextBox : System.Windows.Controls.TextBox { }

    public class ComboBox : System.Windows.Controls.ComboBox { }

    public class SimpleText : TextBlock { }

    public class SimpleStackPanel : StackPanel { }

    /// <summary>Lays every child over the others in the whole area.</summary>
    public class SimplePanel : Panel
    {
        protected override Size MeasureOverride(Size constraint)
        {
            var size = new Size();
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(constraint);
                size.Width = Math.Max(size.Width, child.DesiredSize.Width);
                size.Height = Math.Max(size.Height, child.DesiredSize.Height);
            }
            return size;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (UIElement child in InternalChildren) child.Arrange(new Rect(arrangeSize));
            return arrangeSize;
        }
    }

    /// <summary>Lays children out in a row with Spacing between them, wrapping to a new row when ChildWrapping is Wrap.</summary>
    public class UniformSpacingPanel : Panel
    {
        public static readonly DependencyProperty SpacingProperty = DependencyProperty.Register("Spacing", typeof(double),
            typeof(UniformSpacingPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty ChildWrappingProperty = DependencyProperty.Register("ChildWrapping", typeof(VisualWrapping),
            typeof(UniformSpacingPanel), new FrameworkPropertyMetadata(VisualWrapping.NoWrap, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public VisualWrapping ChildWrapping { get => (VisualWrapping)GetValue(ChildWrappingProperty); set => SetValue(ChildWrappingProperty, value); }

        protected override Size MeasureOverride(Size constraint)
        {
            foreach (UIElement child in InternalChildren) child.Measure(constraint);
            return Layout(constraint.Width, false);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            Layout(arrangeSize.Width, true);
            return arrangeSize;
        }

        private Size Layout(double width, bool arrange)
        {
            double x = 0, y = 0, rowHeight = 0, maxWidth = 0;
            foreach (UIElement child in InternalChildren)
            {
                var size = child.DesiredSize;
                if (x > 0 && ChildWrapping == VisualWrapping.Wrap && x + size.Width > width)
                {
                    x = 0;
                    y += rowHeight + Spacing;
                    rowHeight = 0;
                }
                if (arrange) child.Arrange(new Rect(new Point(x, y), size));
                x += size.Width + Spacing;
                maxWidth = Math.Max(maxWidth, x - Spacing);
                rowHeight = Math.Max(rowHeight, size.Height);
            }
            return new Size(maxWidth, y + rowHeight);
        }
    }

    /// <summary>
    /// Pages through a list: a previous and a next button around "page/count". A click moves PageIndex within
    /// 1..MaxPageCount and raises PageUpdated with the new page; setting PageIndex from a binding raises nothing.
    /// </summary>
    public class Pagination : StackPanel
    {
        public static readonly DependencyProperty MaxPageCountProperty = DependencyProperty.Register("MaxPageCount", typeof(int),
            typeof(Pagination), new PropertyMetadata(1, (d, e) => ((Pagination)d).ShowPage()));
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int),
            typeof(Pagination), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((Pagination)d).ShowPage()));
        public static readonly RoutedEvent PageUpdatedEvent = EventManager.RegisterRoutedEvent("PageUpdated", RoutingStrategy.Bubble,
            typeof(EventHandler<FunctionEventArgs<int>>), typeof(Pagination));

        private readonly TextBlock page = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(8, 0, 8, 0) };

        public Pagination()
        {
            Orientation = Orientation.Horizontal;
            Children.Add(PageButton("<", -1));
            Children.Add(page);
            Children.Add(PageButton(">", 1));
            ShowPage();
        }

        public int MaxPageCount { get => (int)GetValue(MaxPageCountProperty); set => SetValue(MaxPageCountProperty, value); }
        public int PageIndex { get => (int)GetValue(PageIndexProperty); set => SetValue(PageIndexProperty, value); }

        public event EventHandler<FunctionEventArgs<int>> PageUpdated
        {
            add => AddHandler(PageUpdatedEvent, value);
            remove => RemoveHandler(PageUpdatedEvent, value);
        }

        private Button PageButton(string text, int step)
        {
            var button = new Button { Content = text };
            button.Click += (sender, e) =>
            {
                int index = Math.Max(1, Math.Min(MaxPageCount, PageIndex + step));
                if (index == PageIndex) return;
                PageIndex = index;
                RaiseEvent(new FunctionEventArgs<int>(PageUpdatedEvent, this, index));
            };
            return button;
        }

        private void ShowPage() => page.Text = $"{PageIndex}/{MaxPageCount}";
    }

    public static class InfoElement
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.RegisterAttached("Title", typeof(string), typeof(InfoElement), new PropertyMetadata(null));
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(InfoElement), new PropertyMetadata(null));

        public static string GetTitle(DependencyObject element) => (string)element.GetValue(TitleProperty);
        public static void SetTitle(DependencyObject element, string value) => element.SetValue(TitleProperty, value);
        public static string GetPlaceholder(DependencyObject element) => (string)element.GetValue(PlaceholderProperty);
        public static void SetPlaceholder(DependencyObject element, string value) => element.SetValue(PlaceholderProperty, value);
    }
}
