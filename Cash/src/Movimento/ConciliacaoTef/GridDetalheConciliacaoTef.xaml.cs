/*
 * Field grid shown inside the reconciliation detail host. It takes the view from
 * DetalheConciliacaoTef.View, so that screen must set the view before creating the grid. The
 * view's current item becomes the DataContext for the XAML bindings. Every IDetalheGrid hook
 * returns true or does nothing, so this grid adds no validation or extra steps to saving,
 * cancelling or editing.
 */
namespace Cash.Movimento.ConciliacaoTef
{
   using System;
   using System.Collections.Generic;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Data;
   using Titanium.Controles;

   public partial class GridDetalheConciliacaoTef : UserControl, IDetalheGrid
   {
      public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContasAReceberTL; } }

      /// <summary>
      /// Static fields are shared by all instances, so each new grid overwrites the view and
      /// context of the previous one.
      /// </summary>
      private static BindingListCollectionView View;

      private static CashEntidades Contexto;

      public List<string> ErrosValidacao { get; set; }

      public UIElement PrimeiroCampo { get; set; }

      public BindingListCollectionView ViewAtual { get { return View; } }

      public Panel ContainerCampos { get { return camposGrid; } }

      public GridDetalheConciliacaoTef(CashEntidades contexto)
      {
         Contexto = contexto;
         ErrosValidacao = new List<string>();

         View = DetalheConciliacaoTef.View;
         InitializeComponent();

         // If the view has no current item, as with an empty filter result, this is null and the
         // bound fields show nothing.
         var conciliacao = View.CurrentItem as cash_conciliacao_tef;
         DataContext = conciliacao;
      }

      public void InicializaNovo(object itemPrevio)
      {
      }

      public bool AntesDeGravar()
      {
         return true;
      }

      public bool DepoisDeGravar(bool isInsercao, object item)
      {
         return true;
      }

      public void AlteracaoEncerrada()
      {
      }

      public bool AoCancelar()
      {
         return true;
      }

      public bool AoAlterarOuIncluir()
      {
         return true;
      }

    }
}
