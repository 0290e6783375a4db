/*
 * Builds WPF Style objects in code for filter labels, data grid cells and data grid column
 * headers. Every getter creates and fills a new Style each time it is read, so two reads never
 * share an instance, and a caller can change or seal one without touching another. The three cell
 * styles differ only in text alignment and carry the same selection trigger. The three header
 * styles differ only in horizontal content alignment and share a vertical green gradient
 * background. None of the styles sets a TargetType.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace Titanium.Utilitarios
{ 
    public class Estilos
    {
        // Esta propriedade é usada para obter o estilo da Label
        public static Style EstiloLabelFiltro
        {
            // Builds a fresh Style on every read with font size 14, bold weight, and a margin of
            // 20 on the left only (Thickness order is left, top, right, bottom).
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(Control.FontSizeProperty, 14d));
                style.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.Bold));
                style.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(20d, 0, 0, 0)));
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do fundo da coluna, e colocar o fundo da coluna na cor desejada.
        public static Style EstiloColunaFundoVerde
        {
            // Returns a new Style with one setter, a GreenYellow background, and no triggers, so a
            // selected cell gets no special look from this style.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(TextBlock.BackgroundProperty, Brushes.GreenYellow));
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad que está alinhado a direita como padrao
        public static Style EstiloColunaAlinhadaDireita
        {
            // Right-aligns the text and leaves a one-unit margin on the right side only (0, 0, 1,
            // 0).
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Right));
                style.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0, 0, 1, 0)));
                // The trigger is active only while the cell's IsSelected is true. It then applies
                // a black background, yellow text, normal weight and a transparent border, and the
                // plain setters return when selection ends.
                var Selecionado = new Trigger() { Property = DataGridCell.IsSelectedProperty, Value = true };
                Selecionado.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                Selecionado.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Yellow));
                Selecionado.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.Normal));
                Selecionado.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));
                // While a trigger is active, its values take precedence over the style's plain
                // setters, whatever order they were added in.
                style.Triggers.Add(Selecionado);
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad que está alinhado ao centro como padrao
        public static Style EstiloColunaAlinhadaCentro
        {
            // Same as the right-aligned cell style, including the selection trigger, except that
            // the text is centered.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center));
                style.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0, 0, 1, 0)));
                var Selecionado = new Trigger() { Property = DataGridCell.IsSelectedProperty, Value = true };
                Selecionado.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                Selecionado.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Yellow));
                Selecionado.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.Normal));
                Selecionado.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));
                style.Triggers.Add(Selecionado);
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad que está alinhado a esquerda como padrao
        public static Style EstiloColunaAlinhadaEsquerda
        {
            // Same as the other two cell styles with left-aligned text. A change to the selection
            // look has to be repeated in all three getters to keep them matching.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Left));
                style.Setters.Add(new Setter(FrameworkElement.MarginProperty, new Thickness(0, 0, 1, 0)));
                var Selecionado = new Trigger() { Property = DataGridCell.IsSelectedProperty, Value = true };
                Selecionado.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Black));
                Selecionado.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.Yellow));
                Selecionado.Setters.Add(new Setter(Control.FontWeightProperty, FontWeights.Normal));
                Selecionado.Setters.Add(new Setter(Control.BorderBrushProperty, Brushes.Transparent));
                style.Triggers.Add(Selecionado);
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad cabeçalho alinhado a esquerda como padrão
        public static Style EstiloCabecalhoAlinhadoEsquerda
        {
            // Header style with no alignment setter, so content keeps the default horizontal
            // alignment. It sets white text, a border of 1 on the left and right only, and padding
            // of 5 on the left and 2 on the right.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
                style.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(1, 0, 1, 0)));
                style.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(5, 0, 2, 0)));
                // Both points sit at the horizontal middle (0.5) and go from top (y 0) to bottom
                // (y 1) in relative coordinates, so the gradient runs straight down.
                var backgroundProperty = new LinearGradientBrush();
                backgroundProperty.StartPoint = new Point(0.5, 0);
                backgroundProperty.EndPoint = new Point(0.5, 1);
                // ColorConverter.ConvertFromString returns object, hence the cast to Color. The
                // first stop is at offset 0 (top) and the second at offset 1 (bottom).
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
                // A new brush is created on each read, just like the style itself, so headers
                // never share one brush object.
                style.Setters.Add(new Setter(Control.BackgroundProperty, backgroundProperty));
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad cabeçalho alinhado ao centro como padrão
        public static Style EstiloCabecalhoAlinhadoCentro
        {
            // Identical to the left header style, plus centered horizontal content alignment.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
                style.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
                style.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(1, 0, 1, 0)));
                style.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(5, 0, 2, 0)));
                var backgroundProperty = new LinearGradientBrush();
                backgroundProperty.StartPoint = new Point(0.5, 0);
                backgroundProperty.EndPoint = new Point(0.5, 1);
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
                style.Setters.Add(new Setter(Control.BackgroundProperty, backgroundProperty));
                return style;
            }
        }
        // Esta propriedade é usada para obter o estilo do datagrad cabeçalho alinhado a direita como padrão
        public static Style EstiloCabecalhoAlinhadoDireita
        {
            // Identical to the left header style, plus right horizontal content alignment.
            get
            {
                var style = new Style();
                style.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Right));
                style.Setters.Add(new Setter(Control.ForegroundProperty, Brushes.White));
                style.Setters.Add(new Setter(Control.BorderThicknessProperty, new Thickness(1, 0, 1, 0)));
                style.Setters.Add(new Setter(Control.PaddingProperty, new Thickness(5, 0, 2, 0)));
                var backgroundProperty = new LinearGradientBrush();
                backgroundProperty.StartPoint = new Point(0.5, 0);
                backgroundProperty.EndPoint = new Point(0.5, 1);
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#538309"), 0));
                backgroundProperty.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#72933F"), 1));
                style.Setters.Add(new Setter(Control.BackgroundProperty, backgroundProperty));
                return style;
            }
        }
    }
}
