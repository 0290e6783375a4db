/*
 * Supplies the fields grid that DetalheBase drives through IDetalheGrid. The constructor binds the
 * grid to the status set and takes that set's default view. InicializaNovo adds a new status
 * through that view. The save, cancel and edit hooks accept every request.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Cadastro.Financeiro.StatusCheque
{
	public partial class GridDetalheStatusCheque : IDetalheGrid
	{
		/// <summary>
		/// Per instance, so each grid keeps the view of its own context.
		/// </summary>
		private BindingListCollectionView View;
		public Enum PermissaoTela => Permissoes.Cash_Cadastro_StatusChequeTL;
		public List<string> ErrosValidacao { get; set; }
		public BindingListCollectionView ViewAtual => View;
		public Panel ContainerCampos => camposGrid;
		public UIElement PrimeiroCampo => abreviacaoTextBox;

		public GridDetalheStatusCheque(CashEntidades contexto)
		{
			// The DataContext is set before InitializeComponent, so the bindings built from the
			// XAML already see the set.
			DataContext = contexto.cash_cheque_recebido_status;
			InitializeComponent();
			ErrosValidacao = new List<string>();
			// GetDefaultView returns the same view for the same collection, so this is the view
			// DetalheStatusCheque hands to DetalheBase.
			View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);
		}

		public void InicializaNovo(object itemPrevio)
		{
			// AddNew appends a new status entity to the view and makes it the current item, which
			// the bound fields then edit.
			var novoItem = (cash_cheque_recebido_status)View.AddNew();
		}
		/// <summary>
		/// Each hook returns true, so nothing blocks saving, cancelling or starting an edit.
		/// </summary>
		public bool AntesDeGravar()
		{
			return true;
		}

		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			return true;
		}

		public bool AoCancelar()
		{
			return true;
		}

		public bool AoAlterarOuIncluir()
		{
			return true;
		}

		public void AlteracaoEncerrada() { }
	}
}
