// Stand-in for WpfAnimatedGif.ImageBehavior (WpfAnimatedGif, not served by NuGet here): the attached property
// AnimatedSource plays every frame of a GIF in an Image, each frame drawn over the ones before at its offset,
// with the GIF's own delays, in a loop.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached(
            "AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null, AnimatedSourceAlterado));

        public static ImageSource GetAnimatedSource(Image imagem) => (ImageSource) imagem.GetValue(AnimatedSourceProperty);

        public static void SetAnimatedSource(Image imagem, ImageSource valor) => imagem.SetValue(AnimatedSourceProperty, valor);

        private static void AnimatedSourceAlterado(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var imagem = d as Image;
            if (imagem == null) return;
            imagem.BeginAnimation(Image.SourceProperty, null);
            var fonte = e.NewValue as ImageSource;
            imagem.Source = fonte;
            var quadros = Quadros(fonte);
            if (quadros == null || quadros.Frames.Count < 2) return;

            var animacao = new ObjectAnimationUsingKeyFrames { RepeatBehavior = RepeatBehavior.Forever };
            var largura = quadros.Frames[0].PixelWidth;
            var altura = quadros.Frames[0].PixelHeight;
            if (quadros.Metadata is BitmapMetadata geral)
            {
                largura = Convert.ToInt32(geral.GetQuery("/logscrdesc/Width") ?? largura);
                altura = Convert.ToInt32(geral.GetQuery("/logscrdesc/Height") ?? altura);
            }
            BitmapSource anterior = null;
            var tempo = TimeSpan.Zero;
            foreach (var quadro in quadros.Frames)
            {
                var dados = quadro.Metadata as BitmapMetadata;
                int x = Convert.ToInt32(dados?.GetQuery("/imgdesc/Left") ?? 0);
                int y = Convert.ToInt32(dados?.GetQuery("/imgdesc/Top") ?? 0);
                int atraso = Convert.ToInt32(dados?.GetQuery("/grctlext/Delay") ?? 10);
                var visual = new DrawingVisual();
                using (var desenho = visual.RenderOpen())
                {
                    if (anterior != null) desenho.DrawImage(anterior, new Rect(0, 0, largura, altura));
                    desenho.DrawImage(quadro, new Rect(x, y, quadro.PixelWidth, quadro.PixelHeight));
                }
                var composto = new RenderTargetBitmap(largura, altura, 96, 96, PixelFormats.Pbgra32);
                composto.Render(visual);
                composto.Freeze();
                animacao.KeyFrames.Add(new DiscreteObjectKeyFrame(composto, KeyTime.FromTimeSpan(tempo)));
                tempo += TimeSpan.FromMilliseconds(Math.Max(atraso, 2) * 10);
                anterior = composto;
            }
            animacao.Duration = tempo;
            imagem.BeginAnimation(Image.SourceProperty, animacao);
        }

        /// <summary>The decoder of the GIF behind the source (a BitmapImage's UriSource or StreamSource, or a frame's decoder).</summary>
        private static BitmapDecoder Quadros(ImageSource fonte)
        {
            try
            {
                if (fonte is BitmapFrame quadro && quadro.Decoder != null) return quadro.Decoder;
                if (fonte is BitmapImage bitmap)
                {
                    if (bitmap.StreamSource != null)
                    {
                        bitmap.StreamSource.Position = 0;
                        return new GifBitmapDecoder(bitmap.StreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    }
                    if (bitmap.UriSource != null)
                    {
                        var uri = bitmap.UriSource.IsAbsoluteUri || bitmap.BaseUri == null ? bitmap.UriSource : new Uri(bitmap.BaseUri, bitmap.UriSource);
                        return new GifBitmapDecoder(uri, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    }
                }
            }
            catch (NotSupportedException)
            {
                // not a GIF: the image stays still
            }
            catch (FileFormatException)
            {
            }
            return null;
        }
    }
}
