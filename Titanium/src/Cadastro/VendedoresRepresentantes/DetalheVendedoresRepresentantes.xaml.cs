/*
 * Builds the detail screen for one seller or representative record. It takes the default
 * collection view of the context's geral_vendedor_representante set and makes the given item
 * current. It then places a GridDetalheVendedoresRepresentantes inside a DetalheBase, hands
 * DetalheBase the context and view, and starts insert mode when ItemEdicao is null or view mode
 * otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Cadastro.VendedoresRepresentantes;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.VendedoresRepresentantes
{
    public class DetalheVendedoresRepresentantes : UserControl
    {
        const string Titulo = "Vendedor, Representante, Gerente";
        public GridDetalheVendedoresRepresentantes detalhe;
        /// <summary>
        /// Static, so it is shared by every instance and replaced each time a detail screen is
        /// built.
        /// </summary>
        public static BindingListCollectionView View;
        DetalheBase detalheBase;

        public DetalheVendedoresRepresentantes(TitaniumEntidades contexto, dynamic ItemEdicao)
        {
            View = CollectionViewSource.GetDefaultView(contexto.geral_vendedor_representante) as BindingListCollectionView;
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheVendedoresRepresentantes(contexto);
            detalheBase = new DetalheBase();
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
            this.AddChild(detalheBase);
        }
    }
}
