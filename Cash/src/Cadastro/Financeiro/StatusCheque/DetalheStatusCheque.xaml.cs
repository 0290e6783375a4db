/*
 * Shows one received-cheque status in a detail form. It takes the default collection view of the
 * context's cash_cheque_recebido_status set and stores it in a static field, then moves the view's
 * current item to the given item. It places a GridDetalheStatusCheque inside a DetalheBase and
 * opens DetalheBase in insert mode when no item is given, or in view mode otherwise. Focus is set
 * during construction and again by two Loaded handlers, which run in the order they are added.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;

namespace Cash.Cadastro.Financeiro.StatusCheque
{
	public class DetalheStatusCheque : UserControl
	{
		private const string Titulo = "Status de Cheque";
		private GridDetalheStatusCheque detalhe;
		/// <summary>
		/// Static, so it is shared by every instance, and each new form overwrites what earlier
		/// forms stored.
		/// </summary>
		public static BindingListCollectionView View;
		private Titanium.Controles.DetalheBase detalheBase;

		public DetalheStatusCheque(CashEntidades contexto, object ItemEdicao)
		{
			View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_cheque_recebido_status);
			View.MoveCurrentTo(ItemEdicao);

			detalhe = new GridDetalheStatusCheque(contexto);
			detalheBase = new Titanium.Controles.DetalheBase();
			AddChild(detalheBase);
			detalheBase.GridDetalheDados.Children.Add(detalhe);
		    Loaded += (c, e) =>
		    {
		        // DetalheBase's editing state picks the focus target: the first field while
		        // editing, the alter button otherwise.
		        if (detalheBase.EstaEditando)
                    detalhe.PrimeiroCampo.Focus();
                else
                    detalheBase.alterarButton.Focus();
		    };
			detalheBase.Titulo = Titulo;
			detalheBase.inicializaBanco(contexto, View);
			if (ItemEdicao == null)
			{
				detalheBase.iniciaInsercao(null);
				detalhe.PrimeiroCampo.Focus();
			}
			else
			{
				detalheBase.iniciaVisualizacao(ItemEdicao);
				detalheBase.alterarButton.Focus();
            }
		    
		    // This handler is added after the first one, so it runs second and its focus choice is
		    // the one that remains.
		    Loaded += (c, e) =>
		    {
		        if (ItemEdicao == null)
		            detalhe.PrimeiroCampo.Focus();
		        else
		            detalheBase.alterarButton.Focus();
		    };
        }
	}
}
