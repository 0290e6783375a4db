using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cash.CashControls
{
    /// <summary>
    /// The cashier's in-window dialog: content laid over the window (or control) registered under a token
    /// (GlobalData.MainToken, MinorToken, LoginToken, ...), dimming it until Close.
    /// </summary>
    public class DialogEx : ContentControl
    {
        private static readonly Dictionary<string, FrameworkElement> Hosts = new Dictionary<string, FrameworkElement>();

        private Adorner _adorner;

        public bool IsClosed { get; private set; }

        public static void Register(string token, FrameworkElement element)
        {
            if (token != null && element != null) Hosts[token] = element;
        }

        public static void Unregister(string token, FrameworkElement element)
        {
            if (token != null && Hosts.TryGetValue(token, out var host) && ReferenceEquals(host, element)) Hosts.Remove(token);
        }

        /// <summary>Shows <paramref name="content"/> over the element registered under <paramref name="token"/>.</summary>
        public static DialogEx Show(object content, string token)
        {
            var dialog = new DialogEx
            {
                Content = content,
                Background = new SolidColorBrush(Color.FromArgb(0x66, 0, 0, 0)),
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            FrameworkElement host = null;
            if (token != null) Hosts.TryGetValue(token, out host);
            host = host ?? Application.Current?.MainWindow;
            var target = host is Window window ? window.Content as UIElement : host;
            var layer = target == null ? null : AdornerLayer.GetAdornerLayer(target);
            if (layer == null)
            {
                dialog.IsClosed = true;
                return dialog;
            }
            dialog._adorner = new DialogAdorner(target, dialog);
            layer.Add(dialog._adorner);
            return dialog;
        }

        public void Close()
        {
            if (IsClosed) return;
            IsClosed = true;
            if (_adorner != null) AdornerLayer.GetAdornerLayer(_adorner.AdornedElement)?.Remove(_adorner);
        }

        private class DialogAdorner : Adorner
        {
            private readonly DialogEx _dialog;

            public DialogAdorner(UIElement adornedElement, DialogEx dialog) : base(adornedElement)
            {
                _dialog = dialog;
                AddVisualChild(dialog);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => _dialog;

            protected override Size MeasureOverride(Size constraint)
            {
                _dialog.Measure(AdornedElement.RenderSize);
                return AdornedElement.RenderSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _dialog.Arrange(new Rect(AdornedElement.RenderSize));
                return finalSize;
            }
        }
    }
}
