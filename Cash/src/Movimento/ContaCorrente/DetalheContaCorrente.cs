/*
 * Opens one current-account entry in a detail screen, or starts a new one when no entry is passed.
 * It points the static View at the entity set filtered to that entry's code, or to code 0 for a
 * new entry. It then places a GridDetalheContaCorrente inside a DetalheBase and binds the base to
 * the context and view. Finally it starts insertion or view mode, and for an existing entry whose
 * origin is not "M" it hides the edit button.
 */
using System.Linq;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCorrente
{
    public class DetalheContaCorrente : UserControl
    {
        #region [ Constantes ]

        private const string Titulo = "Lançamento na Conta Corrente / Caixa";

        #endregion


        #region [ Atributos ]

        private GridDetalheContaCorrente detalhe;
        private DetalheBase detalheBase;

        /// <summary>
        /// Static, so each constructor call replaces the view for every other reader of
        /// DetalheContaCorrente.View.
        /// </summary>
        public static System.Windows.Data.BindingListCollectionView View;

        #endregion


        #region [ Construtores ]

        public DetalheContaCorrente(CashEntidades contexto, object itemEdicao)
        {
            if (itemEdicao != null)
            {
                int codigo = (itemEdicao as cash_conta_corrente).codi_conta_corrente;

                View = (System.Windows.Data.BindingListCollectionView) System.Windows.Data.CollectionViewSource.GetDefaultView(
                    contexto.cash_conta_corrente.Where(x => x.codi_conta_corrente == codigo));

                View.MoveCurrentTo(itemEdicao);
            }
            else
                View = (System.Windows.Data.BindingListCollectionView) System.Windows.Data.CollectionViewSource.GetDefaultView(
                    contexto.cash_conta_corrente.Where(x => x.codi_conta_corrente == 0));

            detalhe = new GridDetalheContaCorrente(contexto);

            detalheBase = new DetalheBase();

            AddChild(detalheBase);

            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);

            if (itemEdicao == null)
                detalheBase.iniciaInsercao();
            else
            {
                detalheBase.iniciaVisualizacao(itemEdicao);

                cash_conta_corrente modeloConta = itemEdicao as cash_conta_corrente;

                // A null origin also differs from "M", so those entries lose the edit button too
                // and focus moves to cancel.
                if (modeloConta.tipo_conta_origem != "M")
                {
                    detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
                    detalheBase.cancelarButton.Focus();
                }
            }
        }

        #endregion
    }
}
