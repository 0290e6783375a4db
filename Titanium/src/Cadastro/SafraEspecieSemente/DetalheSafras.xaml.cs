/*
 * Hosts the season grid inside the shared DetalheBase frame, using the default view of the
 * context's season set. The view is moved to ItemEdicao before the grid is built. With no item the
 * frame starts an insertion; otherwise it opens the item for viewing.
 */
using Titanium.Controles;
using System.Windows.Controls;

namespace Titanium.Cadastro.SafraEspecieSemente
{
   public class DetalheSafras : UserControl
   {
      private const string Titulo = "Safra";
      GridDetalheSafra detalhe;
      public static System.Windows.Data.BindingListCollectionView View;
      DetalheBase detalheBase;

      public DetalheSafras(TitaniumEntidades contexto, object ItemEdicao)
      {
         View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.farms_safra);
         View.MoveCurrentTo(ItemEdicao);

         detalhe = new GridDetalheSafra(contexto);
         detalheBase = new DetalheBase();
         AddChild(detalheBase);
         detalheBase.GridDetalheDados.Children.Add(detalhe);
         detalheBase.Titulo = Titulo;
         detalheBase.inicializaBanco(contexto, View);
         if (ItemEdicao == null)
            detalheBase.iniciaInsercao();
         else
            detalheBase.iniciaVisualizacao(ItemEdicao);
      }
   }
}
