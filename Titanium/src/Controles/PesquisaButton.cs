/*
 * A small 30 by 28 search button that shows an image from the application resources and is kept
 * out of the tab order and unable to take focus. Clicking it focuses the sibling just before it in
 * its parent panel, and Enter pressed on it moves focus onward.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Titanium.Controles
{
    public class PesquisaButton : TitaniumButton
    {
        public PesquisaButton()
        {
            InitializeComponent();
            Content = new StackPanel { Orientation = Orientation.Horizontal };
            Width = 30; Height = 28;

            var imagem = new BitmapImage();
            imagem.BeginInit();
            imagem.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/findF10.png");
            imagem.EndInit();
            (Content as StackPanel).Children.Add(new Image { Source = imagem });
            Background = System.Windows.Media.Brushes.BlueViolet;
            IsTabStop = false;
            Focusable = false;
            Margin = new Thickness(0);
            VerticalAlignment = VerticalAlignment.Center;

            Click += (b, c) =>
            {
                try
                {
                    // Focus goes to the element one index before this button in the parent Panel;
                    // if the parent is not a Panel or the button is at index 0, the exception
                    // raised is caught and ignored.
                    var txtFiltro = (Parent as Panel).Children[(Parent as Panel).Children.IndexOf(this)];
                    if (txtFiltro != null) (Parent as Panel).Children[((Parent) as Panel).Children.IndexOf(this) - 1].Focus();
                }
                catch (Exception)
                { }
            };

            PreviewKeyDown += (sender, args) =>
            {
                if (args.Key == Key.Return)
                {
                    args.Handled = true;
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            };
        }
    }
}
