/*
 * Builds the detail screen for one brand or manufacturer record. It takes the default collection
 * view of the context's geral_marca_fabricante set and moves it to the item being edited. It then
 * places a GridDetalheMarcasFabricantes inside a DetalheBase and hands DetalheBase the context and
 * the view. Last, it starts either insertion or viewing. The grid asks for the default view of the
 * same set, so both work on one shared current item.
 */
namespace Titanium.Cadastro.MarcasFabricantes
{
    using System.Windows.Controls;
    using System.Windows.Data;

    using Utilitarios;
    using Controles;
    
    public class DetalheMarcasFabricantes : UserControl
    {
        private const string Titulo = "Marca ou Fabricante";
        GridDetalheMarcasFabricantes detalhe;
        /// <summary>
        /// Static, so every instance shares it, and each new detail screen replaces the view set by
        /// the one before.
        /// </summary>
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheMarcasFabricantes(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_marca_fabricante);
            // Positioning happens before the grid and DetalheBase are built, so they start on the
            // chosen record.
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheMarcasFabricantes(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null ItemEdicao starts a new record. Otherwise the passed record is shown.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao();
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
