/*
 * Builds the detail screen for a driver or operator record. It works the same way as the other
 * detail screens: it takes the default view of geral_motorista_operador and positions it. It then
 * hosts GridDetalheMotoristaOperador in a DetalheBase and starts either insertion or viewing. Here
 * the grid reads the static View of this class instead of fetching its own.
 */
namespace Titanium.Cadastro.MotoristaOperador
{
    using System.Windows.Controls;
    using System.Windows.Data;

    using Utilitarios;
    using Controles;
    using System.Windows;
    
    public class DetalheMotoristaOperadorExtracaoMadeira : UserControl
    {
        private const string Titulo = "Motorista/Operador";
        GridDetalheMotoristaOperador detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheMotoristaOperadorExtracaoMadeira(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_motorista_operador);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheMotoristaOperador(contexto);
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
