using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ContasPagarAgrupamento
{
    /// <summary>
    /// Janela que seleciona uma conta a pagar para o agrupamento.
    /// </summary>
    public partial class SelecaoItemAgrupamentoPagar
    {
        #region [PROPRIEDADES]

        /// <summary>
        /// The caller's grouping. Duplicate checks run against its items as they are held in
        /// memory.
        /// </summary>
        public cash_conta_pagar_agrupamento AgrupamentoAtual;

        public CashEntidades Contexto;
        
        /// <summary>
        /// Propriedade que informa o item selecionado pelo usuário.
        /// </summary>
        public cash_conta_pagar_agrupamento_item ItemAtual { get; set; }

        /// <summary>
        /// Evento que avisa o pai que houve seleção
        /// </summary>
        public new event EventHandler SelecaoSucesso;

        #endregion

        #region [CONSTRUTOR]

        /// <summary>
        /// Construtor da janela de seleção de item do agrupamento.
        /// </summary>
        public SelecaoItemAgrupamentoPagar(cash_conta_pagar_agrupamento agrupamentoAtual, CashEntidades contexto)
        {
            // Lookups and the grouping mark at the end of validation go through the caller's
            // context. Nothing is saved in this window.
            AgrupamentoAtual = agrupamentoAtual;
            Contexto = contexto;
            InitializeComponent();
            LimparTela();
        }

        #endregion

        #region [PROPERTY CHANGED]
        /// <summary>
        /// Evento que avisa os Bindings quando alguma coisa mudou no Objeto Manutencao
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void LimparTela()
        {
            // Swapping in a new item rebinds DataContext. Code 0 means no bill is chosen yet.
            ItemAtual = new cash_conta_pagar_agrupamento_item { codi_conta_pagar = 0 };
            DataContext = ItemAtual;
            contaPagarTextBox.Focus();
        }
        #endregion

        /// <summary>
        /// Trata evento do botão de cancelar.
        /// </summary>
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        
        /// <summary>
        /// Método que pega eventos do teclado para fechar a janela caso seja pressionado <c>Esc</c>.
        /// </summary>
        private void SelecaoItemAgrupamentoPagar_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Both shortcuts call the button handlers with null arguments, which those handlers
            // never read.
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

        /// <summary>
        /// Ajustes para centralizar a janela.
        /// </summary>
        private void SelecaoItemAgrupamentoPagar_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Centers the window horizontally on the primary screen, 50 from the top. For example,
            // a screen 1920 wide and this window 600 wide give Left = 960 - 300 = 660.
            double altura = SystemParameters.PrimaryScreenWidth;
            Left = altura / 2 - Width / 2;
            Top = 50;
        }

        private void contaPagarTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Validates as soon as the field loses focus, so the amounts show before Confirm.
            // Confirm validates again.
            ValidarContaAPagar();
        }

        /// <summary>
        /// Valida conta a pagar antes de acrescenta-la ao agrupamento.
        /// </summary>
        private bool ValidarContaAPagar()
        {
            var codigoContaReceber = 0;
            // Empty or non-numeric text leaves the code at 0, and 0 is looked up like any other
            // code.
            int.TryParse(contaPagarTextBox.Text, out codigoContaReceber);
            var contaPagar = Contexto.cash_conta_pagar.FirstOrDefault(p => p.codi_conta_pagar == codigoContaReceber);
            if (contaPagar == null)
            {
                LimparTela();
                nomeClienteLabel.Content = "Lançamento NÃO LOCALIZADO.";
                contaPagarTextBox.Focus();
                return false;
            }

            ItemAtual.codi_conta_pagar = contaPagar.codi_conta_pagar;
            // Payments made through a grouping are added back as still open. For example, open 100
            // plus a grouped payment of 30 gives 130.
            ItemAtual.valo_aberto = contaPagar.valo_aberto ?? 0;
            ItemAtual.valo_aberto += contaPagar.cash_conta_pagar_pagamento.Where(p => p.codi_agrupamento > 0).Sum(q => q.valo_pagamento ?? 0);
            // J, A and M count as additions and D as deductions. Any other type is left out of
            // both.
            ItemAtual.valo_acrescimo = contaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(q => q.valo_dedu_acres ?? 0);
            ItemAtual.valo_deducao = contaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres ?? 0);
            // Only payments with no grouping (null or 0) count as already paid.
            ItemAtual.valo_liquidado = contaPagar.cash_conta_pagar_pagamento.Where(p => (p.codi_agrupamento ?? 0) == 0).Sum(q => q.valo_pagamento ?? 0);

            // The emission and due dates must be set, because .Value throws on null.
            dataEmissaoLabel.Content = contaPagar.data_emissao.Value.ToShortDateString();
            nomeClienteLabel.Content = contaPagar.geral_relacionamento.nome_razao_social;
            vencimentoLabel.Content = contaPagar.data_vencimento.Value.ToShortDateString();
            valorDocumentoLabel.Content = string.Format("{0:c2}", contaPagar.valo_documento ?? 0);
            valorLiquidoLabel.Content = string.Format("{0:c2}", contaPagar.valo_liquido ?? 0);
            valorRecebidoLabel.Content = string.Format("{0:c2}", ItemAtual.valo_liquidado);
            valorAbertoLabel.Content = string.Format("{0:c2}", ItemAtual.valo_aberto);
            
            if (AgrupamentoAtual.cash_conta_pagar_agrupamento_item.Any(p => p.codi_conta_pagar == contaPagar.codi_conta_pagar))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Lançamento já está lançado nesse agrupamento.");
                LimparTela();
                contaPagarTextBox.Focus();
                return false;
            }

            if (!contaPagar.codi_agrupamento.EstaNuloOuZero())
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Lançamento já está lançado no AGRUPAMENTO nº " + contaPagar.codi_agrupamento);
                LimparTela();
                contaPagarTextBox.Focus();
                return false;
            }

            // A null open amount makes this comparison false, so the bill passes. Only the SUPORTE
            // login may include a fully paid bill, and only after answering Yes.
            if (contaPagar.valo_aberto <= 0M)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Lançamento já está TOTALMENTE RECEBIDO.");
                if (UsuarioRegistrado.logi_usuario != "SUPORTE" || MensagemAlerta.Pergunta("Posso incluir assim mesmo ? ", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                {
                    LimparTela();
                    contaPagarTextBox.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Confirma o item e avisa o pai quando ele for válido.
        /// </summary>
        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The window closes either way. Only a valid bill notifies the caller.
            // The bill is linked to the grouping only once confirmed, since a link set by the
            // first validation would make this one refuse it as already grouped. It is stored when
            // the shared context is saved.
            if (ValidarContaAPagar())
            {
                Contexto.cash_conta_pagar.First(p => p.codi_conta_pagar == ItemAtual.codi_conta_pagar).codi_agrupamento = AgrupamentoAtual.codi_conta_pagar_agrupamento;
                SelecaoSucesso?.Invoke(null, null);
            }
            Close();
        }
    }
}
