/*
 * Hosts the employee detail form inside a shared detail frame, positions a shared collection view
 * on the record being edited, and opens the frame in insert mode when no record is given or in
 * view mode otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Cadastro.Funcionarios
{
    public class DetalheFuncionarios : UserControl
    {
        private const string Titulo = "Funcionário";
        private GridDetalheFuncionarios detalhe;
        /// <summary>
        /// Static, so every construction replaces the view seen by all other code; the view covers
        /// the context's whole geral_funcionario set.
        /// </summary>
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheFuncionarios(TitaniumEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.geral_funcionario);
            View.MoveCurrentTo(ItemEdicao);

            detalhe = new GridDetalheFuncionarios(contexto);
            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            // A null item means a new record: MoveCurrentTo(null) above leaves the view with no
            // current item before insertion starts.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
