/*
 * Builds a view-only detail screen for one sale. It points a collection view over the context's
 * sales at the chosen item and nests a sale-specific grid inside a generic detail frame. It then
 * titles the frame with the sale number, adding the service-order number when one is set, and
 * hides the save and alter buttons. View is static, so all instances share it and each
 * construction replaces it. The two nested classes are plain property bags for sold-item and
 * installment-history rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Titanium.Controles;
using System.Windows.Threading;
using Titanium.Utilitarios;
using System.Windows.Media.Animation;

namespace Cash.IxleTia
{
    public class DetalheIxleTia : UserControl
    {
        public GridDetalheIxleTia detalhe;
        public static BindingListCollectionView View;
        public DetalheBase detalheBase;

        public DetalheIxleTia(CashEntidades contexto, object itemEdicao, List<object> listaItensVendidos)
        {
            // With no item, the constructor returns at once. The control then has no child, View
            // is left as it was, and detalhe and detalheBase stay null.
            if (itemEdicao == null)
            {
                return;
            }

            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.supra_venda);
            // The view is moved to the item before the grid and the frame receive it, so both
            // start with this sale as the current one.
            View.MoveCurrentTo(itemEdicao);

            detalhe = new GridDetalheIxleTia(contexto, View, listaItensVendidos);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            this.detalheBase.GridDetalheDados.Children.Add(detalhe);

            this.detalheBase.inicializaBanco(contexto, View);
            this.detalheBase.iniciaVisualizacao(itemEdicao);

            supra_venda venda = itemEdicao as supra_venda;

            // Example: sale number 123 gives "Visualização da Venda nº 123". With service order
            // 45, the next step makes it "Visualização da Venda nº 123 - O.S. nº 45".
            this.detalheBase.Titulo = $"Visualização da Venda nº {venda.nume_venda_empresa.ToString()}";

            if (!GerenciadorObjetos.EstaNuloOuZero(venda.codi_ordem_servico_oficina))
            {
                this.detalheBase.Titulo += $" - O.S. nº {venda.codi_ordem_servico_oficina.ToString()}";
            }

            // With both buttons hidden, the frame only displays the sale.
            this.detalheBase.gravarButton.Visibility = Visibility.Hidden;
            this.detalheBase.alterarButton.Visibility = Visibility.Hidden;
        }

        public class ItemVendido
        {
            public string numeroCodigoBarras { get; set; }

            public string nomeProduto { get; set; }

            public string unidadeMedida { get; set; }

            public decimal qtdeVendida { get; set; }

            public decimal valorUnitario { get; set; }

            public decimal valorBruto { get; set; }

            public decimal valorDesconto { get; set; }

            public decimal percentualDesconto { get; set; }

            public decimal valorLiquido { get; set; }

        }

        public class ItemRastroParcela
        {
            public DateTime dataMovimento { get; set; }

            public string historico { get; set; }

            public decimal valorMovimento { get; set; }

            public decimal saldoAReceber { get; set; }
        }
    }
}
