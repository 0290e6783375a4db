/*
 * Builds the detail screen for one commission entry by placing a commission data grid inside a
 * shared detail frame, with both bound to the default collection view of the context's commission
 * set. When no item is passed, the screen opens in insert mode. Otherwise it shows the item, and
 * it hides the edit button when the entry came from a payable or a sales order receipt, or belongs
 * to a reversal pair.
 */
using System;
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cash.Movimento.ContaComissao
{
    public class DetalheContaComissao : UserControl
    {
        private const String Titulo = "Comissão de Vendedores e Representantes";
        private GridDetalheContaComissao detalhe;
        public static BindingListCollectionView View;
        private Titanium.Controles.DetalheBase detalheBase;

        public DetalheContaComissao(CashEntidades contexto, object ItemEdicao)
        {
            // View is static, so each new detail screen replaces the view that every other reader
            // of DetalheContaComissao.View sees.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_comissao);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheContaComissao(contexto);

            detalheBase = new Titanium.Controles.DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;
            // The frame receives the context and view before any mode is started, because the
            // insert and view modes act on them.
            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);

                var _contaVisualizar = ItemEdicao as cash_conta_comissao;

                // Entries generated elsewhere, and both sides of a reversal pair, must not be
                // edited here, so only Cancel stays available and it takes the focus.
                if ((_contaVisualizar.codi_conta_pagar > 0)||
                    (_contaVisualizar.codi_pedido_venda_recebimento > 0)||
                    (_contaVisualizar.codi_conta_comissao_estornado > 0)||
                    (_contaVisualizar.codi_conta_comissao_estorno > 0))
                {
                    detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                    detalheBase.cancelarButton.Focus();
                }
            }
        }
    }

}
