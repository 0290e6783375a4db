/*
 * Builds the detail screen for a sistema_clientepacto record by placing a
 * GridDetalheClienteValrazo inside a DetalheBase shell. The context's default view is positioned
 * on the given item and handed to the shell. A null item starts insertion; any other item opens in
 * viewing mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Ambiente.ClienteValrazo
{
    public partial class DetalheClienteValrazo : UserControl
    {
        private const string Titulo = "Cliente Valrazo";

        private readonly GridDetalheClienteValrazo detalhe;
        public BindingListCollectionView View;
        private readonly DetalheBase detalheBase;

        public DetalheClienteValrazo(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.sistema_clientepacto);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheClienteValrazo(contexto);

            detalheBase = new DetalheBase();

            //Adiciona o detalheBase à UserControl, para poder usar o trigger AlterarDetalheCampo
            AddChild(detalheBase);

            // The grid goes into the shell's GridDetalheDados panel, and the shell receives the
            // context and the view before either mode is started.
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
