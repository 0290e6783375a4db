/*
 * A vertical wrap panel of fixed height 510, so its children fill one column and then wrap into
 * the next.
 */
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Controles
{
    // ReSharper disable once RedundantExtendsListEntry
    public class SubPainelPrincipal : WrapPanel
    {
        public SubPainelPrincipal()
        {
            Orientation = Orientation.Vertical;
            Height = 510;
            Margin = new Thickness(3, 2, 3, 0);
        }
    }
}
