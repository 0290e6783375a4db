/*
 * Builds a detail screen for bank collection slips. It points a shared collection view at the
 * given item, places a grid inside a DetalheBase frame, and opens in insert mode when the item is
 * null, otherwise in viewing mode.
 */
using System;
using System.Windows.Controls;
using Titanium.Controles;
using System.Data.Objects;
using System.Windows.Data;

namespace Cash.Movimento.ContasReceberBoleto
{
    public class DetalheContasReceberBoletos : UserControl
    {
        const String Titulo = "Boleto de Cobrança Bancária";

        GridDetalheContasReceberBoletos detalhe;
        /// <summary>
        /// Static, so each new screen replaces the view held by any earlier one.
        /// </summary>
        public static BindingListCollectionView View;

        DetalheBase detalheBase;

        public DetalheContasReceberBoletos(CashEntidades contexto, Object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_boleto_cobranca);
            // Positioned before the grid is built, so the grid starts on this item.
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheContasReceberBoletos(contexto, View);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                // Collapsing the alter button leaves existing slips viewable only, with focus on
                // cancel.
                detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
                detalheBase.cancelarButton.Focus();
            }
        }
    }
}
