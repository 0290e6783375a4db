/*
 * Builds the detail screen for one TEF reconciliation record. The constructor filters the records
 * down to the edited one, or to code zero when there is none, and stores that view in a static
 * field. It then creates the field grid, which reads the static view, and places the grid inside a
 * DetalheBase host. Finally it starts the host in insertion mode or read-only viewing mode.
 */
namespace Cash.Movimento.ConciliacaoTef
{
    using System;
    using System.Data.Objects;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Titanium;
    using Titanium.Controles;
    using Titanium.Utilitarios;

   public class ItemConciliacao
   {
      public int codigoParcela { get; set; }
      public int numeroVenda { get; set; }
      public DateTime dataVenda { get; set; }
      public decimal valorVenda { get; set; }
      public decimal valorTaxa { get; set; }
      public decimal percentualTaxa { get; set; }
      public decimal valorRecebido { get; set; }
      public decimal valorDiferença { get; set; }
   }

   public class DetalheConciliacaoTef : UserControl
   {
      private const string Titulo = "Conciliação de Recebimentos - TEF";

      private GridDetalheConciliacaoTef detalhe;

      public static BindingListCollectionView View;

      public DetalheBase detalheBase;

      public bool ApenasVisualizacao = false;

      public DetalheConciliacaoTef(CashEntidades contexto, Object itemEdicao)
      {
         if (itemEdicao != null)
         {
            int codigoItemEdicao = (itemEdicao as cash_conciliacao_tef).codi_conciliacao_tef;
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(contexto.cash_conciliacao_tef
                                                   .Where( p => p.codi_conciliacao_tef == codigoItemEdicao));
         // Makes the edited record the current item, which is what the grid reads as its
         // DataContext.
         View.MoveCurrentTo(itemEdicao);
         }
         else
            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(contexto.cash_conciliacao_tef.Where(p => p.codi_conciliacao_tef == 0));

         detalhe = new GridDetalheConciliacaoTef(contexto);
         
         detalheBase = new DetalheBase();
         AddChild(detalheBase);

         detalheBase.GridDetalheDados.Children.Add(detalhe);
         detalheBase.Titulo = Titulo;

         detalheBase.inicializaBanco(contexto, View);
         if (itemEdicao == null)
            detalheBase.iniciaInsercao();
         else
         {
            detalheBase.iniciaVisualizacao(itemEdicao);
            // Hiding the edit button leaves existing records open only for viewing.
            detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
         }
            
      }

   }
}
