/*
 * Hosts the carrier detail screen. It positions the default view of the carrier set on the given
 * item, puts the carrier field grid inside the generic detail frame, and opens that frame for
 * insertion or viewing.
 */
using Titanium.Controles;
using System.Windows.Controls;

namespace Titanium.Cadastro.Transportadoras
{
    public class DetalheTransportadoras : UserControl
    {
        private const string Titulo = "Transportadora";
        private GridDetalheTransportadoras detalhe;
        /// <summary>
        /// Static, so it holds the view of whichever detail screen was built last; it is the same
        /// default view that the field grid reads.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheTransportadoras(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (System.Windows.Data.BindingListCollectionView) System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_transportadora);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheTransportadoras(contexto);
            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            // A null item means a new carrier; otherwise the frame opens in view mode on the item
            // the view was just moved to.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
