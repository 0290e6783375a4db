/*
 * Opens a freight letter in the shared detail frame. It takes the default collection view of the
 * context's geral_carta_frete set, keeps it in the static View and makes the edited item current.
 * It then nests a GridDetalheCartaFrete inside a DetalheBase, which receives the title, context
 * and view; a null item starts insertion and any other opens for viewing.
 */
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium.Movimento.CartaFrete
{
    public class DetalheCartaFrete : UserControl
    {
        private const string Titulo = "Carta Frete";
        private readonly GridDetalheCartaFrete detalhe;

        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheCartaFrete(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView
                (contexto.geral_carta_frete);

            View.MoveCurrentTo(ItemEdicao);

            // Must run after View is assigned, because the grid's constructor copies
            // DetalheCartaFrete.View.
            detalhe = new GridDetalheCartaFrete(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao();
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
            }
        }
    }
}
