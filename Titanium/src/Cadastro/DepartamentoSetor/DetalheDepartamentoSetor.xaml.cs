/*
 * Hosts the department/sector grid inside the shared DetalheBase frame. It gets the default view
 * of the context's department set and passes it to the frame. With no item it starts an insertion;
 * otherwise it makes the item current and opens it for viewing.
 */
using System.Windows.Controls;
using Titanium.Controles;

namespace Titanium.Cadastro.DepartamentoSetor
{
   public class DetalheDepartamentoSetor : UserControl
   {
      private const string Titulo = "Departamento/Setor";
      GridDetalheDepartamentoSetor detalhe;
      public static System.Windows.Data.BindingListCollectionView View;
      DetalheBase detalheBase;

      public DetalheDepartamentoSetor(TitaniumEntidades contexto, object ItemEdicao)
      {
         View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.geral_departamento_setor);
         
         detalhe = new GridDetalheDepartamentoSetor(contexto);
         detalheBase = new DetalheBase();
         AddChild(detalheBase);
         detalheBase.GridDetalheDados.Children.Add(detalhe);
         detalheBase.Titulo = Titulo;
         detalheBase.inicializaBanco(contexto, View);
         if (ItemEdicao == null)
            detalheBase.iniciaInsercao();
         else
         {
            // The view is moved to the record first, so its current item is the record before
            // viewing starts.
            View.MoveCurrentTo(ItemEdicao);
            detalheBase.iniciaVisualizacao(ItemEdicao);
         }
      }
   }
}
