/*
 * Shows one form of payment in a detail form, in the same way as the cheque-status detail. It
 * takes the default view of cash_forma_pagamento, moves it to the given item and embeds
 * GridDetalheFormaPagamento in a DetalheBase. It then starts insertion when the item is null and
 * viewing otherwise.
 */
using System.Data.Objects;
using System.Windows.Controls;
using Titanium;

namespace Cash.Cadastro.FormaPagamento
{
    public sealed class DetalheFormaPagamento : UserControl
    {
		private const string Titulo = "Forma de Pagamento";
		private readonly GridDetalheFormaPagamento detalhe;
        /// <summary>
        /// Static: a second instance replaces the view stored by the first.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View;
	    private readonly Titanium.Controles.DetalheBase detalheBase;

		public DetalheFormaPagamento(CashEntidades contexto, object ItemEdicao)
		{
			View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.cash_forma_pagamento);
			View.MoveCurrentTo(ItemEdicao);

			detalhe = new GridDetalheFormaPagamento(contexto);
	        detalheBase = new Titanium.Controles.DetalheBase();
	        AddChild(detalheBase);

			detalheBase.GridDetalheDados.Children.Add(detalhe);
			detalheBase.Titulo = Titulo;
			detalheBase.inicializaBanco(contexto, View);
			// A null item means a new record, so DetalheBase starts an insert instead of showing
			// an existing one.
			if (ItemEdicao == null)
				detalheBase.iniciaInsercao(null);
			else
				detalheBase.iniciaVisualizacao(ItemEdicao);
		}
    }
}
