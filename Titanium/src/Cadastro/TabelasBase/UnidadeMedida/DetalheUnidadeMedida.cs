/*
 * Builds the detail screen for one unit of measure. It takes the default view over the context's
 * unit table and moves the view's current position to the item being edited. It then nests a
 * GridDetalheUnidadeMedida inside a DetalheBase and gives that base the context and the view. A
 * null item starts an insert; any other item starts viewing that item.
 */
using Titanium.Controles;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Cadastro.TabelasBase.UnidadeMedida
{
    public class DetalheUnidadeMedida : UserControl
    {
        private const string Titulo = "Unidade de Medida";

        GridDetalheUnidadeMedida detalhe;

        /// <summary>
        /// Static, so every instance shares this one field and the most recently built screen
        /// overwrites it.
        /// </summary>
        public static BindingListCollectionView View;

        DetalheBase detalheBase;

        public DetalheUnidadeMedida(TitaniumEntidades contexto, object ItemEdicao)
        {

            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_unidade_medida);

            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheUnidadeMedida(contexto);

            detalheBase = new DetalheBase();

            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);

            // The view is already positioned on ItemEdicao, so the base starts on that row.
            if(ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
            
        }
    }
}
