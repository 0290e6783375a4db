/*
 * Opens the detail form for one access-point record, either blank for insertion or showing a given
 * item. It places GridDetalhePontoAcesso inside a DetalheBase frame and binds both the frame and
 * the static View to the context's access-point collection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.PontoAcesso
{
    public class DetalhePontoAcesso : UserControl
    {
        private const string Titulo = "Cadastro de Ponto de Acesso";
        private GridDetalhePontoAcesso detalhe;

        /// <summary>
        /// Static, so each new detail form replaces the view that any earlier one set.
        /// </summary>
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalhePontoAcesso(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.sistema_ponto_de_acesso);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalhePontoAcesso(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item starts insertion; otherwise the frame opens the given item for viewing.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
