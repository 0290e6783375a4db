/*
 * Builds the detail screen for one daily cash entry, either to insert a new entry or to view an
 * existing one. The constructor fills the shared view with the one matching row, or a filter on
 * code 0 when inserting. It then hosts the entry grid inside a DetalheBase, passes it the context
 * and view, and starts insert or view mode. Whether editing is offered depends on the cash-day
 * status chosen in SelecaoFiltroCaixaDiario and on the entry's origin type.
 */
namespace Cash.Movimento.CaixaDiario
{
    #region Uso Geral
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Data.Objects;
    using System.Windows.Data;
    using Titanium;
    using Titanium.Controles;
    using static Titanium.Login;
    #endregion

    public sealed class DetalheCaixaDiario : UserControl
    {
        #region Membros específicos da classe
        const string Titulo = "Caixa Diário ";
        #endregion

        private readonly GridDetalheCaixaDiario detalhe;
        /// <summary>
        /// Static, so it is shared by every instance and each construction overwrites it.
        /// </summary>
        public static BindingListCollectionView View;
        readonly DetalheBase detalheBase;

        public DetalheCaixaDiario(CashEntidades contexto, Object itemEdicao)
        {
            // Any status other than "A" makes the entry read-only.
            bool gridSomenteLeitura = SelecaoFiltroCaixaDiario.StatusCaixaDiarioAtual != "A";

            // A new entry in a cash day that is not open is refused: only the alert is shown, and
            // the control stays empty with its fields null.
            if (gridSomenteLeitura && itemEdicao == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario +
                    ", esse Caixa Diário NÃO ESTÁ ABERTO.");
            }
            else
            {
                if (itemEdicao != null)
                {
                    int codigoItemEdicao = (itemEdicao as cash_caixa_diario).codi_caixa_diario;
                    View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_caixa_diario.Where(p => p.codi_caixa_diario == codigoItemEdicao));
                    View.MoveCurrentTo(itemEdicao);
                }
                else
                    View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_caixa_diario.Where(p => p.codi_caixa_diario == 0));

                detalhe = new GridDetalheCaixaDiario(contexto);

                detalheBase = new DetalheBase();
                this.AddChild(detalheBase);
                detalheBase.GridDetalheDados.Children.Add(detalhe);

                detalheBase.Titulo = Titulo;
                detalheBase.inicializaBanco(contexto, View);

                if (itemEdicao == null)
                    detalheBase.iniciaInsercao(null);
                else
                {
                    // In an open cash day, an entry whose origin is above 3 becomes read-only
                    // unless it is a cash supply or a manual other-income entry; for example,
                    // origin 2 stays editable.
                    if (!gridSomenteLeitura)
                        gridSomenteLeitura = ((itemEdicao as cash_caixa_diario).tipo_origem_movimento > 3) &&
                            ((itemEdicao as cash_caixa_diario).tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.SuprimentoCaixa) &&
                            ((itemEdicao as cash_caixa_diario).tipo_origem_movimento != (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.OutrasEntradasManual);

                    detalheBase.iniciaVisualizacao(itemEdicao);

                    // Hiding the edit button keeps a read-only entry in view mode.
                    if (gridSomenteLeitura)
                        detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
