/*
 * Sets up the detail screen for one received cheque. It points the shared default view of the
 * context's cheque collection at the item and nests the cheque field grid inside a DetalheBase
 * host. It then links the host to the context and view. A null item or an unsaved one (code 0)
 * opens in insert mode; any other item opens read-only in view mode.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;

namespace Cash.Movimento.ChequesRecebidos
{
    public sealed class DetalheChequesRecebidos : UserControl
    {
        private const string Titulo = "Cheque Recebido";
        public GridDetalheChequesRecebidos detalhe;
        /// <summary>
        /// Static, so every construction replaces the view that all instances read.
        /// </summary>
        public static BindingListCollectionView View;
        public DetalheBase DetalheBaseAtual;
        public bool ApenasVisualizacao;

        public DetalheChequesRecebidos(CashEntidades contexto, object ItemEdicao)
        {
            // WPF hands out one default view per source collection, so the grid gets this same
            // view and its CurrentItem is the item selected here.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_cheque_recebido);

            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheChequesRecebidos(contexto);

            DetalheBaseAtual = new DetalheBase();

            AddChild(DetalheBaseAtual);

            DetalheBaseAtual.GridDetalheDados.Children.Add(detalhe);
            DetalheBaseAtual.Titulo = Titulo;
            DetalheBaseAtual.inicializaBanco(contexto, View);

            if (ItemEdicao == null || (ItemEdicao as cash_cheque_recebido).codi_cheque == 0)
            {
                // The host closes after insertion only when a prefilled unsaved item was passed
                // in, not when starting from null.
                DetalheBaseAtual.FechaAposInsercao = ItemEdicao != null;
                DetalheBaseAtual.iniciaInsercao(ItemEdicao);
            }
            else
                DetalheBaseAtual.iniciaVisualizacao(ItemEdicao);
        }
    }
}
