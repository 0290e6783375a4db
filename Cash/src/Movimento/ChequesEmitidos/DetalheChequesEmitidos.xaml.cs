/*
 * Builds the detail screen for one issued cheque. It points the default collection view of the
 * context's cheque set at the item and puts a cheque-specific grid inside the shared detail frame.
 * It then starts the frame in insert mode for a null item and in view mode otherwise.
 */
using Titanium; using System.Data.Objects.DataClasses; using System.Data.Objects; using System.Data; using System.Linq; using System.Windows.Controls; using System.Windows; using System.Windows.Input; using System.Windows.Media; using System.Collections.Generic; using System.Data.Objects.SqlClient; using System.Windows.Data; using Titanium.Controles; using Cash.Movimento.ContaCorrente; using Titanium.Utilitarios;
namespace Cash.Movimento.ChequesEmitidos
{
    public class DetalheChequesEmitidos : UserControl
    {
        private const string Titulo = "Cheque Emitido";
        public GridDetalheChequesEmitidos detalhe;
        /// <summary>
        /// Static, so each new detail screen replaces the view that any earlier instance holds.
        /// </summary>
        public static BindingListCollectionView View;
        public DetalheBase DetalheBaseAtual;
        #region Construtores

        public DetalheChequesEmitidos(CashEntidades contexto, object ItemEdicao)
        {
            //Cria a view da tela
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_cheque_proprio);
            // The view is positioned before the grid and inicializaBanco receive it, so both start
            // on the item being edited.
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheChequesEmitidos(contexto, View);
            //Cria o grid de detalhe do usercontrol padrão e adiciona este grid a ele
            DetalheBaseAtual = new DetalheBase();
            this.AddChild(DetalheBaseAtual);
            DetalheBaseAtual.GridDetalheDados.Children.Add(detalhe);
            DetalheBaseAtual.Titulo = Titulo;
            DetalheBaseAtual.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
            {
                DetalheBaseAtual.iniciaInsercao(null);
            }
            else
            {
                DetalheBaseAtual.iniciaVisualizacao(ItemEdicao);
                // Editing is hidden when the cheque is cancelled, has any non-null compensation
                // date, or is tied to a payable payment.
                if (((cash_cheque_proprio)ItemEdicao).stat_cancelado.EhVerdadeiro()
                    || (((cash_cheque_proprio)ItemEdicao).data_compensacao != null
                    || ((cash_cheque_proprio)ItemEdicao).cash_conta_pagar_pagamento.Any()))
                    DetalheBaseAtual.alterarButton.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
