using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Cash.Cadastro.BancosCaixa
{
    /// <summary>
    /// Host for the account form: places GridDetalheBancosCaixa inside DetalheBase and starts it in
    /// insert or view mode. The grid reads the shared View set here.
    /// </summary>
    public class DetalheBancosCaixa : UserControl
    {
        const string Titulo = "Banco ou Conta de Caixa";
        private GridDetalheBancosCaixa detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheBancosCaixa(CashEntidades contexto, object ItemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_banco_caixa);
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheBancosCaixa(contexto);

            detalheBase = new DetalheBase();
            this.AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null) detalheBase.iniciaInsercao(null);
            else detalheBase.iniciaVisualizacao(ItemEdicao);
        }
    }
}
