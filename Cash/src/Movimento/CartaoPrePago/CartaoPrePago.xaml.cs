/*
 * Detail form for prepaid-card ledger entries, driven by a host grid through IDetalheGrid:
 * InicializaNovo adds a row through the view, AntesDeGravar validates it before saving, and
 * DepoisDeGravar then reprocesses the client limit for that relationship. Entries are credits
 * ("C") or debits ("D"). A reversal saves a mirror entry of the opposite type and links the two
 * rows to each other. The view is kept in a static field, so every instance works on whichever
 * view was passed in last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cash.Movimento.Reprocessamento;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.CartaoPrePago
{
    public partial class GridDetalheCartaoPrePago : UserControl, IDetalheGrid
    {
        /// <summary>
        /// InicializaNovo, AntesDeGravar, DepoisDeGravar and the reversal handler all act on this
        /// view's CurrentItem, so it must point at the edited row.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        private CashEntidades Contexto;

        public Enum PermissaoTela
        {
            get { return Cash.Permissoes.Cash_Movimento_CartaoPrePagoTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        public UIElement PrimeiroCampo
        {
            get { return data_emissaoTextBox; }
        }

        public System.Windows.Data.BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        public GridDetalheCartaoPrePago(CashEntidades contexto, System.Windows.Data.BindingListCollectionView view)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();
            InitializeComponent();
            View = view;
            DataContext = Contexto.cash_cartao_prepago;
        }

        private void GridDetalheCartaoPrePago_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Both buttons are hidden on every load, so their click handlers cannot be reached
            // until something makes the buttons visible again.
            estornoLancamentoButton.Visibility = Visibility.Collapsed;
            recibosButton.Visibility = Visibility.Collapsed;
        }

        #region Implementacao de IDetalheGrid
        public void InicializaNovo(object itemPrevio)
        {

            // AddNew creates the entity and makes it the view's current item, which AntesDeGravar
            // later reads. New entries default to today, a credit, and the relationship chosen in
            // the current filter.
            cash_cartao_prepago item = (cash_cartao_prepago)View.AddNew();
            item.data_movimento = DateTime.Today;
            item.tipo_movimento = "C";
            item.codi_relacionamento = SelecaoFiltroCartaoPrePago.CodigoRelacionamentoAtual;
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, focusing that field: a value of 0,00
        /// or less fails (0,01 passes), then a missing date fails. Returning false tells the host
        /// the entry is not ready.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_cartao_prepago itemAtual = (cash_cartao_prepago)View.CurrentItem;


            if (itemAtual.valo_movimento <= 0)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", O valor do lançamento deve ser MAIOR que 0,00. Por favor, corrija.",
                    CorFundo.AMARELO);
                valorMovimentoTextBox.Focus();
                return false;
            }

            if (!itemAtual.data_movimento.HasValue)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", A data do movimento deve ser informada. Por favor, corrija.",
                    CorFundo.AMARELO);
                data_emissaoTextBox.Focus();
                return false;
            }

            // A date other than today is allowed only after the user confirms; a null date is
            // rejected above.
            if (itemAtual.data_movimento.Value.Date != DateTime.Today)
                if (MensagemAlerta.Pergunta("ATENÇÃO: A data do movimento é diferente da data atual. Confirma esse lançamento?",
                    CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    data_emissaoTextBox.Focus();
                    return false;
                }

            return true;
        }

        /// <summary>
        /// Runs after inserts and edits alike. Reprocessing is skipped when the relationship code
        /// is null or zero.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            Int16? codRelacionamento = ((cash_cartao_prepago)View.CurrentItem).codi_relacionamento;
            if (!codRelacionamento.EstaNuloOuZero())
                new GerenciadorLimiteClientes().ReprocessaLimiteClientes(codRelacionamento.Value);

            return true;
        }


        public void AlteracaoEncerrada()
        {

        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Reverses the selected entry outside the host's save cycle. It re-reads the original from
        /// the context and adds a row with the same value, history, document and relationship,
        /// stamped with the current date and time. The type is flipped: "C" becomes "D", and any
        /// other type becomes "C".
        /// </summary>
        private void estornoLancamentoButtonOnClick(object sender, RoutedEventArgs e)
        {
            cash_cartao_prepago itemAtual = View.CurrentItem as cash_cartao_prepago;

            if (itemAtual == null)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", selecione o lançamento que deseja estornar.",
                    CorFundo.AMARELO);
                return;
            }

            if (MensagemAlerta.Pergunta("Confirma o estorno do lançamento Selecionado ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;

            cash_cartao_prepago cartaoPrePago = Contexto.cash_cartao_prepago.First(p => p.codi_cartao_prepago == itemAtual.codi_cartao_prepago);

            cash_cartao_prepago item = new cash_cartao_prepago();
            item.codi_relacionamento = cartaoPrePago.codi_relacionamento;
            item.codi_cartao_prepago_estornado = cartaoPrePago.codi_cartao_prepago;
            item.valo_movimento = cartaoPrePago.valo_movimento;
            item.data_movimento = DateTime.Now;
            item.tipo_movimento = cartaoPrePago.tipo_movimento == "C" ? "D" : "C";
            item.hist_movimento = cartaoPrePago.hist_movimento;
            item.nume_documento = cartaoPrePago.nume_documento;

            Contexto.cash_cartao_prepago.AddObject(item);
            // The two saves must stay in this order. The new row's key is read from item only
            // after the first save, and the second save stores it on the original as its reversal.
            Contexto.SaveChanges();
            cartaoPrePago.codi_cartao_prepago_estorno = item.codi_cartao_prepago;
            Contexto.SaveChanges();

            // Refreshes the first ListaCartaoPrePago under the owner of this window so the
            // reversal shows up. This requires the window to have such an owner.
            Window.GetWindow(this).Owner.FindChildren<ListaCartaoPrePago>().First().ListaBaseTela.AtualizaLista(false);
            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Lançamento estornado com sucesso.", CorFundo.VERDE);
        }

        private void RecibosButtonOnClick(object sender, RoutedEventArgs e)
        {
        }
        
    }
}
