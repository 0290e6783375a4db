/*
 * Builds the detail screen for a cheque issuer. It points the issuer set's default collection view
 * at the item being edited, places a GridDetalheEmitenteCheque inside a DetalheBase and gives
 * DetalheBase the context and that view. It then starts insert mode when no item is passed, or
 * view mode for an existing item.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;

namespace Cash.Cadastro.Financeiro.EmitenteCheque
{
    public class DetalheEmitenteCheque : UserControl
    {
        private const string Titulo = "Emitente de Cheque";
        GridDetalheEmitenteCheque detalhe;
        /// <summary>
        /// Static, so all instances share this one field: each new screen overwrites the view that
        /// the previous screen stored.
        /// </summary>
        public static BindingListCollectionView View;
        DetalheBase detalheBase;
        public DetalheEmitenteCheque(CashEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.cash_cheque_proprio_emitente);
            View.MoveCurrentTo(ItemEdicao);
            
            detalhe = new GridDetalheEmitenteCheque(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            Loaded += (c, e) => { if (detalheBase.EstaEditando) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus(); };
            
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
                // This focus call runs before the control is shown, so the Loaded handlers focus
                // the field again once it is shown.
                detalhe.PrimeiroCampo.Focus();
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Focus();
            }

            // Loaded handlers run in the order they were added, so this one runs after the
            // EstaEditando handler above and its focus choice is the one that stays.
            Loaded += (c, e) => { if (ItemEdicao == null) detalhe.PrimeiroCampo.Focus(); else detalheBase.alterarButton.Focus(); };
        }
    }
}
