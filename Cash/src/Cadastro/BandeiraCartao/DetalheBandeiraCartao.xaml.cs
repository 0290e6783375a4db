/*
 * Builds the detail screen for a card brand record by nesting a GridDetalheBandeiraCartao inside a
 * DetalheBase frame and wiring both to the default view of the context's cash_bandeira_cartao
 * collection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Cadastro.BandeiraCartao
{
    public class DetalheBandeiraCartao : UserControl
    {
        const string Titulo = "Bandeira de Cartão";
        private GridDetalheBandeiraCartao detalhe;
        public static System.Windows.Data.BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheBandeiraCartao(CashEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_bandeira_cartao);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheBandeiraCartao(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item means a new record, so the frame opens in insert mode; any other item is
            // opened for viewing after being made the view's current item above.
            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);

        }
    }
}
