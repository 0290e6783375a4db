/*
 * Edits commission-account movements in a detail grid that a host screen drives through the
 * IDetalheGrid hooks. The constructor stores the entity context, takes the collection view from
 * the XAML grid and binds the control to the commission table. On load, a label shows where the
 * current entry came from. InicializaNovo fills a newly added row from the current filter, and
 * AntesDeGravar must pass before a save, rejecting a non-positive amount or a future date. The
 * other hooks accept every step unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaComissao
{
    public partial class GridDetalheContaComissao : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so building a second instance replaces the view that every instance, and
        /// ViewAtual, reads.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        private CashEntidades Contexto;

        public GridDetalheContaComissao(CashEntidades contexto)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();

            InitializeComponent();

            View = DetalheContaComissao.View;
            DataContext = Contexto.cash_conta_comissao;
        }

        public Enum PermissaoTela { get { return Permissoes.Cash_Movimento_ContaComissaoVendedorTL; } }
        public List<string> ErrosValidacao { get; set; }
        public UIElement PrimeiroCampo { get { return dataMovimentoTextBox; } }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return camposGrid; } }

        /// <summary>
        /// Runs for the item current when the control loads, and does nothing if there is none.
        /// </summary>
        private void GridDetalheContaComissao_OnLoaded(object sender, RoutedEventArgs e)
        {
            var contaComissao = View.CurrentItem as cash_conta_comissao;
            if (contaComissao == null) return;

            visualizaVendaButton.Visibility = Visibility.Collapsed;

            // Origin is chosen in order: payable account, then sales-order receipt, then manual; a
            // positive payable code wins even if a receipt code is also set.
            if (contaComissao.codi_conta_pagar > 0)
            {
                var contaPagar = Contexto.cash_conta_pagar.FirstOrDefault(p => p.codi_conta_pagar == contaComissao.codi_conta_pagar);
                // The lookup matches on the same code, so both branches print the same number; for
                // code 15 the label reads "Conta a Pagar nº 15".
                origemContaComissaoLabel.Content = "Conta a Pagar nº " + (contaPagar != null ? contaPagar.codi_conta_pagar : contaComissao.codi_conta_pagar);
            }
            else if (contaComissao.codi_pedido_venda_recebimento > 0)
                origemContaComissaoLabel.Content = "Pedido de Venda " + contaComissao.nume_documento;
            else
                origemContaComissaoLabel.Content = "Lançamento MANUAL";

            // After the origin text is set, a reversed entry has " (ESTORNADA)" appended to it,
            // and a reversing entry is labelled as a reversal.
            if (contaComissao.codi_conta_comissao_estorno > 0)
                origemContaComissaoLabel.Content += " (ESTORNADA)";
            else if (contaComissao.codi_conta_comissao_estornado > 0)
                origemContaComissaoLabel.Content = "ESTORNO DE CONTA CORRENTE";
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew makes the new row the view's current item, which AntesDeGravar and
            // validaDataLancamento later read.
            var novaContaComissao = (cash_conta_comissao)View.AddNew();
            var contaPrevia = (cash_conta_comissao)itemPrevio;
            novaContaComissao.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            novaContaComissao.codi_vendedor_representante = SelecaoFiltroContaComissao.CodigoVendedorRepresentanteAtual;
            // Reuses the previous row's date so a run of entries keeps the same day, and falls
            // back to today when there is no previous item.
            novaContaComissao.data_movimento = contaPrevia == null ? DateTime.Today : contaPrevia.data_movimento;
            novaContaComissao.tipo_movimento = "C";
            novaContaComissao.valo_movimento = 0;
            novaContaComissao.codi_safra = SelecaoFiltroContaComissao.CodigoSafraAtual;

            codigoContaComissaoLabel.Content = "NOVO";
            // The handler stays attached, so the first field takes focus on each later visibility
            // change too.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        public bool AntesDeGravar()
        {
            var novaContaComissao = View.CurrentItem as cash_conta_comissao;
            // Zero is rejected along with negatives: 0,00 fails and 0,01 passes. The amount is
            // checked before the date, so only one alert shows per attempt.
            if (novaContaComissao.valo_movimento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do lançamento deve ser MAIOR que 0,00. Por favor, corrija.", CorFundo.LARANJA, 0);
                valorMovimentoTextBox.Focus();
                return false;
            }

            if (!validaDataLancamento()) return false;

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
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

        private void visualizarVendaButtonOnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Compares only the date part with today, so any time later today still passes.
        /// </summary>
        private bool validaDataLancamento()
        {
            var contaComissao = View.CurrentItem as cash_conta_comissao;

            if (contaComissao.data_movimento.Value.Date > DateTime.Today)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é permitido Lançamento com Data Futura.", CorFundo.VERMELHO, 0);
                dataMovimentoTextBox.Focus();
                return false;
            }

            return true;
        }

        private void nume_documentoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Re-checks the date when focus reaches the document-number field, so a future date
            // cannot be skipped by tabbing past it.
            if (!validaDataLancamento()) dataMovimentoTextBox.Focus();
        }
    }
}
