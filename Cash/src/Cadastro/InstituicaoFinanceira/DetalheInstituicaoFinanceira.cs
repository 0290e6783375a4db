/*
 * Hosts the financial institution detail form inside a DetalheBase. The constructor moves the
 * context's default institution view to the edited item and embeds a
 * GridDetalheInstituicaoFinanceira in the base. It then wires the base to the context and view,
 * and starts insert mode when no item is given or view mode otherwise.
 */
using System.Windows.Controls;
using Titanium.Controles;

namespace Cash.Cadastro.InstituicaoFinanceira
{
    public class DetalheInstituicaoFinanceira : UserControl
    {
        private const string Titulo = "Instituição Financeira";

        private GridDetalheInstituicaoFinanceira detalhe;
        /// <summary>
        /// Static, so it holds the view set by the most recently constructed detail.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View;

        private DetalheBase detalheBase;

        public DetalheInstituicaoFinanceira(CashEntidades contexto, object ItemEdicao)
        {
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(contexto.cash_instituicao_financeira);
            View.MoveCurrentTo(ItemEdicao);


            // Init Detalhe
            detalhe = new GridDetalheInstituicaoFinanceira(contexto);

            // Inicializa DetalheBase com detalhe
            this.detalheBase = new DetalheBase();
            this.AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;

            // Inicia Banco, de dois modos baseados no parâmetro
            detalheBase.inicializaBanco(contexto, View);
            // A null item means a new record; any other value is opened for viewing.
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
                detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
