using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Cash.Movimento.ValeHaver
{
    /// <summary>
    /// Host of the vale-haver screen (written: the folder had the grid and its filter but no host), as
    /// ChequesEmitidos' DetalheChequesEmitidos hosts its grid: the base detail control with GridDetalheValeHaver inside.
    /// </summary>
    public class DetalheValeHaver : UserControl
    {
        private const string Titulo = "Vale Haver";
        public static BindingListCollectionView View;
        public DetalheBase DetalheBaseAtual;

        public DetalheValeHaver(CashEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_vale_haver);
            View.MoveCurrentTo(ItemEdicao);
            var detalhe = new GridDetalheValeHaver(contexto, View);
            DetalheBaseAtual = new DetalheBase();
            AddChild(DetalheBaseAtual);
            DetalheBaseAtual.GridDetalheDados.Children.Add(detalhe);
            DetalheBaseAtual.Titulo = Titulo;
            DetalheBaseAtual.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
                DetalheBaseAtual.iniciaInsercao(null);
            else
                DetalheBaseAtual.iniciaVisualizacao(ItemEdicao);
        }
    }
}
