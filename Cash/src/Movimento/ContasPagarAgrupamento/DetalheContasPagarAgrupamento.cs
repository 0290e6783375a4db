/*
 * Builds the detail screen for one payable grouping by placing a GridDetalheContasPagarAgrupamento
 * inside a DetalheBase control. The constructor points the shared View at the grouping rows whose
 * code equals the edited item's code, or code 0 when inserting. It then gives DetalheBase the
 * context and that view, and starts insertion or viewing. A viewed grouping whose situ_conta is
 * not "A PAGAR" gets its alter button collapsed.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;

namespace Cash.Movimento.ContasPagarAgrupamento
{
    public class DetalheContasPagarAgrupamento : UserControl
    {
        const String Titulo = "Agrupamento de Contas a Pagar";
        public GridDetalheContasPagarAgrupamento detalhe;
        /// <summary>
        /// Static, so each new detail screen replaces the view held by any earlier one.
        /// </summary>
        public static BindingListCollectionView View;
        public global::Titanium.Controles.DetalheBase detalheBase;
        public DetalheContasPagarAgrupamento(CashEntidades contexto, Object itemEdicao)
        {
            if (itemEdicao != null)
            {
                // itemEdicao must be a cash_conta_pagar_agrupamento here; any other type makes the
                // as-cast null and the member access throws.
                int codigoItemEdicao = (itemEdicao as cash_conta_pagar_agrupamento).codi_conta_pagar_agrupamento;

                // Filtering on the single code leaves the view with only the edited row, which
                // MoveCurrentTo then makes current.
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView( contexto.cash_conta_pagar_agrupamento.Where(p => p.codi_conta_pagar_agrupamento == codigoItemEdicao));

                View.MoveCurrentTo(itemEdicao);
            }
            else
                View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_pagar_agrupamento.Where(p => p.codi_conta_pagar_agrupamento == 0));

            detalhe = new GridDetalheContasPagarAgrupamento(contexto);

            detalheBase = new global::Titanium.Controles.DetalheBase();
            detalheBase.FechaAposInsercao = true;
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (itemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                var contaAgrupamento = itemEdicao as cash_conta_pagar_agrupamento;

                // The n0 format adds group separators and no decimals, so code 1234 reads "nº
                // 1.234" under a Brazilian culture.
                detalheBase.Titulo = Titulo + " nº " + string.Format("{0:n0}", contaAgrupamento.codi_conta_pagar_agrupamento);
                detalheBase.iniciaVisualizacao(itemEdicao);

                //se não for ABERTO, inibe a alteração
                if (contaAgrupamento.situ_conta != "A PAGAR")
                    detalheBase.alterarButton.Visibility = Visibility.Collapsed;
            }
        }
    }
}
