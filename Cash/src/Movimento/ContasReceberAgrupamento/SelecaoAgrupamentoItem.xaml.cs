/*
 * Looks up a receivable by the code typed in the text box within the shared context and works out
 * the open, surcharge, deduction and already-settled amounts on ItemAtual, showing them in the
 * labels. It rejects a receivable that is already in this grouping, already in another grouping,
 * or fully received. Only the login "TPS" may override that last case. Validation runs when the
 * text box loses focus and again on confirm, through the button or F9. A confirmed receivable gets
 * this grouping's code and SelecaoSucesso is raised; Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamento
{
    public partial class SelecaoAgrupamentoItem : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Replaced with a new object and rebound as DataContext on every LimparTela, so a
        /// reference taken earlier keeps pointing at the old item.
        /// </summary>
        public cash_agrupamento_conta_receber_item ItemAtual { get; set; }

        /// <summary>
        /// Its item collection is what the duplicate check compares against, and its code is copied
        /// onto the receivable on confirm.
        /// </summary>
        public cash_agrupamento_conta_receber AgrupamentoAtual;
        public CashEntidades Contexto;
        /// <summary>
        /// Raised with null sender and arguments, and only after a confirmed validation.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public SelecaoAgrupamentoItem(cash_agrupamento_conta_receber agrupamentoAtual, CashEntidades contexto)
        {
            AgrupamentoAtual = agrupamentoAtual;
            Contexto = contexto;
            InitializeComponent();
            // Must follow InitializeComponent because LimparTela focuses contaReceberTextBox,
            // which exists only after the XAML is loaded.
            LimparTela();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        

        public void LimparTela()
        {
            // Code 0 marks that no receivable is selected yet.
            ItemAtual = new cash_agrupamento_conta_receber_item { codi_conta_receber = 0 };
            // LimparTela does not reset the labels, so after a rejection they still show the
            // rejected receivable until another lookup succeeds.
            DataContext = ItemAtual;
            contaReceberTextBox.Focus();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handled in the preview phase so Escape and F9 work whichever child control has focus.
        /// </summary>
        private void SelecaoAgrupamentoItem_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_OnClick(null, null);
            }
        }

        private void SelecaoAgrupamentoItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            var width = SystemParameters.PrimaryScreenWidth;
            // Centres the window on the primary screen: with a 1920-wide screen and an 800-wide
            // window, Left = 960 - 400 = 560.
            Left = width / 2 - Width / 2;
            Top = 50;
        }
        
        private void contaReceberTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ValidarContaAReceber();
        }

        private bool ValidarContaAReceber()
        {
            var codigoContaReceber = 0;
            // Non-numeric text leaves the code at 0, which is then looked up like any other code.
            int.TryParse(contaReceberTextBox.Text, out codigoContaReceber);
            var contaReceber = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == codigoContaReceber);
            if (contaReceber == null)
            {
                LimparTela();
                nomeClienteLabel.Content = "Lançamento NÃO LOCALIZADO.";
                contaReceberTextBox.Focus();
                return false;
            }
            
            ItemAtual.codi_conta_receber = contaReceber.codi_conta_receber;
            // Starts from the stored open amount, with null treated as 0, and adds back receipts
            // made through a grouping. For example, an open amount of 100 plus a grouped receipt
            // of 30 gives 130.
            ItemAtual.valo_aberto = contaReceber.valo_aberto ?? 0;
            ItemAtual.valo_aberto += contaReceber.cash_conta_receber_recebimento
                .Where(p => p.codi_agrupamento_conta_receber_recebimento.GetValueOrDefault() > 0).Sum(q => q.valo_recebimento ?? 0);

            // Types J, A and M count as surcharges and D as a deduction; any other type is in
            // neither sum.
            ItemAtual.valo_acrescimo =
                contaReceber.cash_conta_receber_dedu_acres.Where(
                    p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(
                    q => q.valo_dedu_acres);
            ItemAtual.valo_deducao =
                contaReceber.cash_conta_receber_dedu_acres.Where(
                    p => p.tipo_dedu_acres == "D")
                    .Sum(q => q.valo_dedu_acres);

            // Only receipts with no grouping receipt code (null or 0) count as settled.
            ItemAtual.valo_liquidado =
                contaReceber.cash_conta_receber_recebimento.Where(
                    p => p.codi_agrupamento_conta_receber_recebimento.GetValueOrDefault() == 0).Sum(
                    q => q.valo_recebimento ?? 0);

            dataEmissaoLabel.Content = contaReceber.data_emissao.Value.ToShortDateString();
            nomeClienteLabel.Content = contaReceber.geral_relacionamento.nome_razao_social;
            vencimentoLabel.Content = contaReceber.data_vencimento.Value.ToShortDateString();
            valorDocumentoLabel.Content = $"{contaReceber.valo_documento ?? 0:c2}";
            valorLiquidoLabel.Content = $"{contaReceber.valo_liquido ?? 0:c2}";
            valorRecebidoLabel.Content = $"{ItemAtual.valo_liquidado:c2}";
            valorAbertoLabel.Content = $"{ItemAtual.valo_aberto:c2}";

            // Checks run in this order, and the first one that fails shows its message, clears the
            // item and returns false.
            if (AgrupamentoAtual.cash_agrupamento_conta_receber_item.Any(p => p.codi_conta_receber == contaReceber.codi_conta_receber))
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", o Lançamento já está lançado nesse agrupamento.", CorFundo.VERMELHO);
                LimparTela();
                contaReceberTextBox.Focus();
                return false;
            }
            if (!contaReceber.codi_agrupamento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", o Lançamento já está lançado no AGRUPAMENTO nº " + contaReceber.codi_agrupamento, CorFundo.VERMELHO);
                LimparTela();
                contaReceberTextBox.Focus();
                return false;
            }
            
            // Tests the stored open amount, not the adjusted ItemAtual.valo_aberto. A null value
            // compares false in C#, so it passes this check.
            if (contaReceber.valo_aberto <= 0)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", o Lançamento já está TOTALMENTE RECEBIDO.", CorFundo.VERMELHO);
                // Short-circuit evaluation means the question is asked only for login "TPS"; every
                // other user is rejected without being asked.
                if (Titanium.Login.UsuarioRegistrado.logi_usuario != "TPS" || MensagemAlerta.Pergunta("Posso incluir assim mesmo ? ", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    LimparTela();
                    contaReceberTextBox.Focus();
                    return false;
                }
            }
            
            return true;
        }

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This validates again because F9 can be pressed while the textbox still has focus,
            // when LostKeyboardFocus has not fired. The window closes whether or not validation
            // passed.
            // The receivable is linked to the grouping only once confirmed, since a link set by the
            // first validation would make this one refuse it as already grouped. It is stored when
            // the shared context is saved.
            if (ValidarContaAReceber())
            {
                // Re-queries the context by the validated code, so the tracked entity itself is
                // changed.
                Contexto.cash_conta_receber.First(p => p.codi_conta_receber == ItemAtual.codi_conta_receber).codi_agrupamento = AgrupamentoAtual.codi_agrupamento_conta_receber;
                SelecaoSucesso(null,null);
            }
            Close();
        }
    }
}
