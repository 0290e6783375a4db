/*
 * Opens the detail screen for one thirteenth-salary entry. It points a shared static view at the
 * context's entries and moves the view's current item to the given entry. It then nests the entry
 * grid inside a base detail frame titled with the filter's parcel and year. A null item starts
 * insertion; any other item starts viewing.
 */
using System.Data.Objects;
using System.Windows.Data;
using System.Windows.Markup;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.DecimoTerceiro
{
    public class DetalheFolhaPagamento : System.Windows.Controls.UserControl
    {
        private GridDetalheDecimoTerceiro detalhe;
        private string Titulo = "13º Salário - " + SelecaoFiltroDecimoTerceiro.ParcelaAtual + "ª PARCELA";

        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheFolhaPagamento(CashEntidades contexto, object ItemEdicao)
        {
            string ano = SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year.ToString();

            Titulo = Titulo + " - "+ ano;

            View = (BindingListCollectionView) CollectionViewSource.GetDefaultView(contexto.cash_folha_decimo_terceiro);
            View.MoveCurrentTo(ItemEdicao);

            // View must be assigned first, because the grid's constructor copies
            // DetalheFolhaPagamento.View into its own static field.
            detalhe = new GridDetalheDecimoTerceiro(contexto);

            detalheBase = new DetalheBase();

            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);

            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }


    }
}
