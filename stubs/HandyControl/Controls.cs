// Stand-in for HandyControl's controls that the cashier's XAML names: TextBox, ComboBox, SimpleText, SimplePanel,
// SimpleStackPanel, UniformSpacingPanel, and the attached InfoElement.Title/Placeholder.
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
