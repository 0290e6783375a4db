/*
 * Builds the detail screen for one payable provision record. It points the shared collection view
 * at the context's provision set and makes the given item current. It then hosts a
 * GridDetalheProvisaoContasPagar inside a DetalheBase and hands the context and view to that base.
 * Finally it starts insert mode when no item is given, or view mode for the given item.
 */
using System.Data.Objects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagarProvisao
{
    public class DetalheProvisaoContasPagar : UserControl
    {
        private const string Titulo = "Provisão de Contas a Pagar";

        private GridDetalheProvisaoContasPagar detalhe;
        /// <summary>
        /// Static, so every instance shares it, and each new detail screen replaces it with a view
        /// over its own context.
        /// </summary>
        public static BindingListCollectionView View;

        private Titanium.Controles.DetalheBase detalheBase;

        public bool ApenasVisualizacao = false;

        public DetalheProvisaoContasPagar(CashEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.cash_conta_pagar_provisao);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheProvisaoContasPagar(contexto);

            detalheBase = new Titanium.Controles.DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            // The view must already be positioned on the edited item before it is handed over
            // here, which is why MoveCurrentTo runs first.
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao();
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                if(ApenasVisualizacao)
                {
                    detalheBase.alterarButton.Visibility = Visibility.Hidden;
                    detalheBase.cancelarButton.Focus();
                }
            }
        }
    }
}
