namespace Cash.Movimento.CartaoPrePago
{
    using System.Data.Entity;
    using System.Data.Objects;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Cash.Utilitarios;
    using Titanium;
    using Titanium.Controles;
    using Titanium.Utilitarios;

    /// <summary>
    /// Tela de detalhe de um cartão pré-pago.
    /// </summary>
    public class DetalheCartaoPrePago : UserControl
    {
        /// <summary>
        /// Titulo da Tela.
        /// </summary>
        private const string Titulo = "Cartão Pré-Pago";

        /// <summary>
        /// Grid com os detalhes do cartão pré-pago.
        /// </summary>
        private GridDetalheCartaoPrePago detalhe;

        /// <summary>
        /// CollectionViewSource do cartão pré-pago.
        /// </summary>
        public static BindingListCollectionView View;

        /// <summary>
        /// Componente com a janela de detalhe na tela.
        /// </summary>
        private DetalheBase detalheBase;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="DetalheCartaoPrePago"/>.
        /// </summary>
        /// <param name="contexto">Contexto de dados.</param>
        /// <param name="ItemEdicao">Item a ser editado.</param>
        public DetalheCartaoPrePago(CashEntidades contexto, object ItemEdicao)
        {
            bool visivelAlterar = false;

            // The view wraps the whole entity set, so moving current to the edited item is what
            // points the detail grid at that entry.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_cartao_prepago);
            View.MoveCurrentTo(ItemEdicao);

            // Grid com os detalhes do cartão pré-pago.
            this.detalhe = new GridDetalheCartaoPrePago(contexto, View);

            // Detalhe cartão pré-pago.
            this.detalheBase = new DetalheBase();
            this.AddChild(this.detalheBase);
            this.detalheBase.GridDetalheDados.Children.Add(this.detalhe);

            this.detalheBase.Titulo = Titulo;
            this.detalheBase.inicializaBanco(contexto, View);

            // A null item means a new entry, so the screen opens in insert mode and none of the
            // edit locks apply.
            if (ItemEdicao == null)
            {
                this.detalheBase.iniciaInsercao();
            }
            else
            {
                // Entries that reverse another or were themselves reversed must not be edited, so
                // the edit button is hidden for them.
                if ((ItemEdicao as cash_cartao_prepago).codi_cartao_prepago_estorno > 0 ||
                    (ItemEdicao as cash_cartao_prepago).codi_cartao_prepago_estornado > 0)
                {
                    visivelAlterar = true;
                }

                // Only queried when the reversal check did not already block editing, which saves
                // a database round trip.
                if (!visivelAlterar)
                {
                    // Se o lançamento estiver vinculado a uma parcela cartão, não deixa alterar.
                    int codigoCartaoPrePago = (ItemEdicao as cash_cartao_prepago).codi_cartao_prepago;
                    // An entry tied to an installment in supra_venda_parcela is also locked
                    // against editing.
                    if (contexto.supra_venda_parcela.Any(p => p.codi_cartao_prepago == codigoCartaoPrePago))
                    {
                        visivelAlterar = true;
                    }
                }

                this.detalheBase.iniciaVisualizacao(ItemEdicao);
                // The check runs after iniciaVisualizacao so the collapse is applied to the button
                // in view mode.
                if (visivelAlterar)
                {
                    this.detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
