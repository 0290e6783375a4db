/*
 * Builds the detail screen for an asset category. It takes the default view of
 * geral_categoria_imobilizado and moves it to the item being edited. It then hosts
 * GridDetalheCategoriaImobilizado inside a DetalheBase and hands over the context and the view.
 * Last, it starts insertion when no item is given, or viewing when one is.
 */
namespace Titanium.Cadastro.VeiculosMaquinasImoveis
{
    using System.Windows.Controls;
    using System.Windows.Data;
    
    using Utilitarios;
    using Controles;
    
    public class DetalheCategoriaImobilizado : UserControl
    {
        private const string Titulo = "Veículo, Máquina ou Imóvel";
        GridDetalheCategoriaImobilizado detalhe;
        /// <summary>
        /// The grid copies this static field in its constructor, so each new screen's view replaces
        /// the one before for every instance.
        /// </summary>
        public static BindingListCollectionView View;
        
        private DetalheBase detalheBase;

        public DetalheCategoriaImobilizado(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_categoria_imobilizado);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheCategoriaImobilizado(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
                detalheBase.iniciaInsercao();
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
