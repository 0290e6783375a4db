/*
 * Builds the accounts-payable detail form around a nested DetalheBase. It points the default
 * collection view of the context's cash_conta_pagar set at the item being edited, places a
 * GridDetalheContasPagar inside DetalheBase's data grid, and gives DetalheBase the context and
 * view. A null item starts insertion; otherwise the form opens for viewing, and the edit button
 * may be hidden.
 */
using System.Data.Objects;

namespace Cash.Movimento.ContasPagar
{
    using System.Windows.Controls;
    using System.Windows.Data;
    using Titanium;
    using Titanium.Controles;
    using Titanium.Utilitarios;

    public sealed class DetalheContasPagar : UserControl
    {


        #region "Atributos"



        const string Titulo = "Conta a Pagar";

        readonly GridDetalheContasPagar detalhe;

        /// <summary>
        /// Static, so every instance shares it, and each new form replaces it with the default view
        /// of the same set.
        /// </summary>
        public static BindingListCollectionView View;


        private readonly DetalheBase detalheBase;


        public bool ApenasVisualizacao = false;


        #endregion


        #region "Construtor"

        public DetalheContasPagar(CashEntidades contexto, object ItemEdicao)
        {

            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_pagar);
            // Positions the view on the item before DetalheBase receives the view.
            View.MoveCurrentTo(ItemEdicao);
            detalhe = new GridDetalheContasPagar(contexto);

            detalheBase = new DetalheBase();

            // ReSharper disable once CSharpWarnings::CS0618
            AddChild(detalheBase);
            
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            

            detalheBase.inicializaBanco(contexto, View);
            if (ItemEdicao == null)
                detalheBase.iniciaInsercao(null);
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);
                // ApenasVisualizacao can only be set after the constructor returns, so it is
                // checked again once the form is loaded.
                Loaded += (s, e) =>
                {
                    if (ApenasVisualizacao)
                    {
                        detalheBase.alterarButton.Visibility = System.Windows.Visibility.Hidden;
                        detalheBase.cancelarButton.Focus();
                    }
                };
                // Editing is hidden for a "LIQUIDADA" account unless the upper-cased system name
                // is "FARM-S", when ApenasVisualizacao is already true, or when codi_provisao is
                // neither null nor zero.
                if ((((cash_conta_pagar)ItemEdicao).situ_conta == "LIQUIDADA" && Login.NomeSistema.ToUpper() != "FARM-S") || ApenasVisualizacao ||
                    !((cash_conta_pagar) ItemEdicao).codi_provisao.EstaNuloOuZero())
                {
                    detalheBase.alterarButton.Visibility = System.Windows.Visibility.Hidden;
                    detalheBase.cancelarButton.Focus();
                }
            }
        }

        #endregion
    }
}
