using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado
{
    /// <summary>
    /// Lógica interna para DetalheVeiculosMaquinasImobilizado.xaml
    /// </summary>
    public class DetalheVeiculosMaquinasImobilizado : UserControl
    {
        private const string Titulo = "Veículo, Máquina ou Imobilizado";
        private GridDetalheVeiculosMaquinasImobilizado detalhe;

        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheVeiculosMaquinasImobilizado(TitaniumEntidades contexto, object ItemEdicao)
        {
            // The default view of the entity set is the one the grid copies into its own View. It
            // must be assigned before the grid is created below.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_veiculo_maquina);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheVeiculosMaquinasImobilizado(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            detalheBase.inicializaBanco(contexto, View);
            // A null ItemEdicao starts an insert. Otherwise the record opens in view mode.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
