/*
 * Opens the editor for one advance entry. It points a shared static view at the context's entries,
 * makes the edited record current and nests the entry grid inside a generic detail frame. The
 * frame starts in insert mode for a null record, otherwise in view mode.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Cash.FolhaPagamento.Adiantamento
{
    public class DetalheAdiantamentos : UserControl
    {
        private const string Titulo = "Movimento de Funcionário";

        GridDetalheAdiantamentos detalhe;

        public static BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheAdiantamentos(CashEntidades contexto, object ItemEdicao)
        {
            // This must be set before GridDetalheAdiantamentos is built, because that grid's
            // constructor copies this static View.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_folha_adiantamento);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheAdiantamentos(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
            } 
        }
    }
}
