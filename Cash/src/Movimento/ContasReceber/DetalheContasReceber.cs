/*
 * Builds the detail panel for one receivable account. It filters the context's receivables to the
 * edited record's code, or to code 0 when no item is given, and passes that view and the context
 * to a DetalheBase host. It then nests a GridDetalheContasReceber inside that host. A null item
 * starts insertion. Otherwise the panel opens in viewing mode, and the alter button is hidden when
 * the account is view-only, has receipts, or is grouped.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Titanium;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash;
using System.Windows.Threading;

using Titanium.Controles;
namespace Cash.Movimento.ContasReceber
{
    public class DetalheContasReceber : UserControl
    {
        private const string Titulo = "Conta a Receber";

        private GridDetalheContasReceber detalhe;
        /// <summary>
        /// Static, so each new instance replaces the view that every other instance sees.
        /// </summary>
        public static BindingListCollectionView View;
        public DetalheBase detalheBase;
        public Boolean ApenasVisualizacao = false;
        public DetalheContasReceber(CashEntidades contexto, Object itemEdicao)
        {
            if (itemEdicao != null)
            {
                // The cast assumes a non-null itemEdicao is a cash_conta_receber.
                int codigoItemEdicao = (itemEdicao as cash_conta_receber).codi_conta_receber;
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_receber.Where(p => p.codi_conta_receber == codigoItemEdicao));
                View.MoveCurrentTo(itemEdicao);
            }
            else
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_receber.Where(p => p.codi_conta_receber == 0));

            detalhe = new GridDetalheContasReceber(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (itemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(itemEdicao);
                cash_conta_receber conta = itemEdicao as cash_conta_receber;
             
                    // ApenasVisualizacao is read again when the control loads, so it may be set
                    // after construction.
                    if (ApenasVisualizacao || conta.cash_conta_receber_recebimento.Count > 0)
                        detalheBase.alterarButton.Visibility = Visibility.Hidden;
                    // This only hides the button, never shows it again, so the checks above still
                    // hold after load.
                    this.Loaded += (s, e) =>
                    {
                        if (ApenasVisualizacao)
                            detalheBase.alterarButton.Visibility = Visibility.Hidden;
                    };

                // Grouped accounts cannot be altered. For example, codi_agrupamento 3 hides the
                // button even when there are no receipts.
                if (conta.codi_agrupamento > 0)
                    detalheBase.alterarButton.Visibility = Visibility.Hidden;
                // For example, code 15 gives the title "Conta a Receber Nº 15".
                detalheBase.Titulo += " Nº "+ conta.codi_conta_receber;
            }
        }
    }
}
