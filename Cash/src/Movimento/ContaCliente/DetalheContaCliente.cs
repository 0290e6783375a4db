/*
 * Builds the detail screen for a single customer account entry. It positions the default view of
 * the context's cash_conta_cliente set on the given item, puts a GridDetalheContaCliente inside a
 * DetalheBase frame, and passes the context and view to that frame. With no item the screen opens
 * for insertion. Otherwise it opens read-only, and the edit button is shown only for manual
 * entries with destination "N" that have no reversal links.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCliente
{
    public class DetalheContaCliente : UserControl
    {
        private const string Titulo = "Conta Corrente de Cliente";

        private GridDetalheContaCliente detalhe;
        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheContaCliente(CashEntidades contexto, object ItemEdicao)
        {
            // The grid reads View.CurrentItem when it loads, so moving the current item to
            // ItemEdicao before the grid is built is what tells the grid which record to show.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_cliente);

            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheContaCliente(contexto, View);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                detalheBase.alterarButton.Visibility = Visibility.Collapsed;

                detalheBase.cancelarButton.Focus();

                var registro = ItemEdicao as cash_conta_cliente;
                if (registro.tipo_origem_movimento.Equals("M") && registro.tipo_destino_movimento.Equals("N") &&
                    registro.codi_conta_estornado == 0 && registro.codi_conta_estorno == 0)
                {
                    detalheBase.alterarButton.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
