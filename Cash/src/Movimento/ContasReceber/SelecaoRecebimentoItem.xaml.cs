/*
 * Edits one receipt against an account receivable, shown as a row inside a SelecaoRecebimento
 * panel. The constructor fills the row from a new or stored receipt and picks which fields and
 * buttons show, GravarButton_OnClick checks and books it, and ExcluirButton_OnClick reverses and
 * deletes it. Booking depends on the modality code: caixa entries for 1 and 14, a received cheque
 * for 4 and 5, a bank movement for 13, 15, 17 and 21, a new card receivable for 2, 3, 19 and 20,
 * and limit changes for 12. Every entity passes through the CashEntidades context handed in by the
 * caller. When the account is tied to a grain sale contract, the fields PesoKgRecebido,
 * ValorPtaxDolar and ValorRecebidoDolar carry weight and dollar figures between the lost-focus
 * handlers, saving and deleting, and the contract's link rows and status are kept in step.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ContasReceber;
using Cash.Movimento.ContasReceber.Relatorios;
using Cash.Movimento.CaixaDiario;
using Cash.Utilitarios;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using System.Collections.Generic;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Interação lógica para SelecaoRecebimentoItem.xaml
    /// </summary>
    public partial class SelecaoRecebimentoItem
    {
        /// <summary>
        /// The receipt this row edits. The row treats it as new while its codi_conta_receber is
        /// null. Saving sets that key, adds the receipt to the context and stamps the user, so a
        /// row rebuilt from it later opens in read-only mode.
        /// </summary>
        public cash_conta_receber_recebimento Recebimento;
        /// <summary>
        /// The account being paid. Its valo_aberto caps the amount of a receipt, its valo_liquido
        /// is the base for the proportional rateio split, and its codi_venda_grao_comercial, when
        /// above zero, turns on the grain contract fields and checks.
        /// </summary>
        public cash_conta_receber ContaReceberAtual;
        /// <summary>
        /// Context shared with the caller. Every lookup, add and delete in this row goes through
        /// it, so each SaveChanges here also writes whatever else is pending in the same context.
        /// </summary>
        private CashEntidades Contexto;

        /// <summary>
        /// Raised as the last step of a deletion, after SaveChanges and after the row has left the
        /// parent panel, with null sender and arguments.
        /// </summary>
        public event EventHandler RecebimentoExcluido;
        /// <summary>
        /// Raised as the last step of a successful save, with null sender and arguments.
        /// </summary>
        public event EventHandler RecebimentoGravado;

        /// <summary>
        /// Holds two different weights by phase. For a new receipt on a contract the constructor
        /// puts the contract's stored weight total here; for a stored receipt it is that receipt's
        /// own linked weight; after saving it is the weight just stored.
        /// ValorRecebimentoTextBox_OnLostFocus and ExcluirButton_OnClick read it in the meaning of
        /// their phase.
        /// </summary>
        private decimal PesoKgRecebido = 0;
        /// <summary>
        /// Conversion rate typed by the user, set by CalculaRecebtoDolar; saving stores it in the
        /// contract link and divides the amount in reais by it to get dollars.
        /// </summary>
        private decimal ValorPtaxDolar = 0;
        /// <summary>
        /// Dollar value of this receipt alone, set by CalculaRecebtoDolar. Not the same as the
        /// local valorRecebidoDolar in GravarButton_OnClick, which sums the contract's stored
        /// links.
        /// </summary>
        private decimal ValorRecebidoDolar = 0;

        /// <summary>
        /// All three arguments are read right away, so none may be null; the receipt's modality,
        /// value and date decide what the row shows first.
        /// </summary>
        public SelecaoRecebimentoItem(cash_conta_receber_recebimento recebimento, CashEntidades contexto, cash_conta_receber contaReceberAtual)
        {
            Recebimento         = recebimento;
            ContaReceberAtual   = contaReceberAtual;
            Contexto            = contexto;

            InitializeComponent();

            // A contract code of zero means no grain sale, so the weight, bag and dollar panel
            // stays hidden.
            if (ContaReceberAtual.codi_venda_grao_comercial == 0)
                vendaGraoComercialFarmsStackPanel.Visibility = Visibility.Collapsed;
            else
            {
                vendaGraoComercialFarmsStackPanel.Visibility = Visibility.Visible;

                // In edit mode the stored contract link fills the weight, bag and dollar fields,
                // and PesoKgRecebido keeps its weight for a deletion.
                var linkDeVenda = Contexto.farms_venda_grao_comercial_recebimento.FirstOrDefault(p => p.codi_conta_receber_recebimento == Recebimento.codi_conta_receber_recebimento);

                if (linkDeVenda != null)
                {
                    PesoKgRecebido = linkDeVenda.peso_kg_recebido;
                    pesoKgRecebidoTextBox.Text  = string.Format("{0:n0}", linkDeVenda.peso_kg_recebido);
                    qtdeScRecebidoTextBox.Text  = string.Format("{0:n2}", linkDeVenda.qtde_sc_recebido);
                    valorRecebidoDolarTextBox.Text  = string.Format("{0:n2}", linkDeVenda.valo_recebido_dolar);
                    // The rate is rebuilt from the stored link, e.g. 52,000 reais over 10,000
                    // dollars gives 5.20; with no stored dollars the rate box is left empty rather
                    // than dividing by zero.
                    if (linkDeVenda.valo_recebido_dolar > 0)
                        valorPtaxDolarTextBox.Text  = string.Format("{0:n2}", linkDeVenda.valo_recebido_real / linkDeVenda.valo_recebido_dolar);
                }
            }

            // The VALE HAVER entry is dropped from the choices by a case-insensitive text match,
            // so it cannot be picked in this row.
            var listaMeiosPagamento = new ModalidadeRecebimentoItem().ListaItens;

            var itemValeHaver = listaMeiosPagamento.FirstOrDefault(p => p.texto.ToUpper() == "VALE HAVER");

            listaMeiosPagamento.Remove(itemValeHaver);

            meioDePagamentoComboBox.ItemsSource         = listaMeiosPagamento;

            // Preselects the receipt's stored modality, or whatever modality the caller put on a
            // new receipt.
            meioDePagamentoComboBox.SelectedValue       = Recebimento.nume_modalidade;

            // Shows the amount with group separators and two decimals, e.g. 1234.5 as 1,234.50 in
            // a culture using those signs.
            valorRecebimentoTextBox.Text                = string.Format("{0:###,###,##0.00}", Recebimento.valo_recebimento);
            dataRecebimentoTextBox.Text                 = string.Format("{0:d}", Recebimento.data_recebimento);

            // A missing or minimum date is replaced by today's date so a new receipt starts dated
            // today.
            if (GerenciadorObjetos.EstaNullOuMinValue(Recebimento.data_recebimento))
                dataRecebimentoTextBox.Text                 = DateTime.Today.ToShortDateString();

            // GotFocus and LostFocus bubble from child controls, so the whole row is tinted while
            // any of its fields has focus.
            GotFocus += (c, e) => Background = Brushes.Thistle;
            LostFocus += (c, e) => Background = Brushes.Transparent;

            // A receipt not yet tied to an account is new: its fields are editable and only save
            // and cancel are offered.
            if (Recebimento.codi_conta_receber == null)
            {
                // Novo recebimento.
                excluirButton.Visibility = Visibility.Collapsed;
                reciboButton.Visibility = Visibility.Collapsed;
                valorRecebimentoTextBox.defineEditavel(true);

                meioDePagamentoComboBox.defineEditavel(true);
                dataRecebimentoTextBox.defineEditavel(true);

                // For a new receipt on a contract the weight box proposes what is left of the
                // contract. Example: contract 30,000 kg with stored links of 24,000 kg shows
                // 6,000, and PesoKgRecebido keeps the 24,000 for the lost-focus handler of the
                // amount.
                if (ContaReceberAtual.codi_venda_grao_comercial > 0)
                {
                    var vendaGraoComercial = Contexto.farms_venda_grao_comercial.FirstOrDefault(p => p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial);
                    if (vendaGraoComercial != null)
                    {
                        var recebimentos = Contexto.farms_venda_grao_comercial_recebimento.Where(p=>p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial).ToList();

                        PesoKgRecebido = 0;

                        foreach (var recebSacaria in recebimentos)
                            PesoKgRecebido = PesoKgRecebido + recebSacaria.peso_kg_recebido;

                        pesoKgRecebidoTextBox.Text = string.Format("{0:n0}", vendaGraoComercial.peso_kg_venda - PesoKgRecebido);
                    }
                }
            }
            else
            {
                // Edição de um recebimento existente.
                cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;

                reciboButton.Visibility = Visibility.Visible;
                excluirButton.Visibility = Visibility.Visible;
                // A stored receipt is read-only; it can only be printed or deleted.
                valorRecebimentoTextBox.defineEditavel(false);
                meioDePagamentoComboBox.defineEditavel(false);
                contaCaixaBancoComboBox.defineEditavel(false);
                dataRecebimentoTextBox.defineEditavel(false);

                // Shows the stored details by modality: the caixa or bank for the account-based
                // codes, the first cheque's due date for 4 and 5, nothing extra for the card
                // codes, and the caixa or bank combo for any other code.
                switch (Recebimento.nume_modalidade)
                {
                    case 01:
                    case 13:
                    case 14:
                    case 15:
                    case 17:
                    case 21:
                        contaCaixaBancoComboBox.SelectedValue       = recebimento.codi_banco_caixa;
                        break;
                    case 04:
                    case 05:
                        vencimentoChequeStackPanel.Visibility       = Visibility.Visible;
                        contaCaixaBancoComboBox.Visibility          = Visibility.Hidden;
                        var recebimentoCheque = Recebimento.cash_cheque_recebido.FirstOrDefault();

                        if (recebimentoCheque != null)
                            dataVencimentoChequeTextBox.Text = recebimentoCheque.data_vencimento.Value.ToShortDateString();

                        break;
                    case 02:
                    case 03:
                    case 19:
                    case 20:
                        contaCaixaBancoComboBox.Visibility          = Visibility.Hidden;
                        break;
                    default:
                        vencimentoChequeStackPanel.Visibility = Visibility.Collapsed;
                        contaCaixaBancoComboBox.Visibility          = Visibility.Visible;
                        break;
                }
            }

            // The TEF receipt button appears only for a receipt with a stored NSU and on an access
            // point whose prov_tef is nonzero.
            comprovanteTefButton.Visibility = !string.IsNullOrEmpty(Recebimento.nume_nsu_meio_eletronico) && PontoDeAcesso.prov_tef != 0
                                                  ? Visibility.Visible
                                                  : Visibility.Collapsed;

            meioDePagamentoComboBox.Focus();
        }

        /// <summary>
        /// Runs the checks in order: amount, date, caixa or bank, cheque dates, prepaid limit and
        /// grain contract balances. Each failure shows a message, focuses the field and returns
        /// before any SaveChanges, although Recebimento fields set on the way stay changed. It then
        /// makes sure a caixa is open when needed, builds the modality's entities, saves, links the
        /// card receivable, updates the contract link, and locks the row.
        /// </summary>
        private void GravarButton_OnClick(object sender, RoutedEventArgs e)
        {
            decimal valorRecebido = 0;
            // A text that does not parse leaves 0, which the next check refuses.
            decimal.TryParse(valorRecebimentoTextBox.Text, out valorRecebido);

            if (valorRecebido <= 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o valor Recebido não é válido.", CorFundo.VERMELHO);
                valorRecebimentoTextBox.Focus();
                return;
            }

            // The amount may not exceed the open balance; the box is reset to that balance, e.g.
            // open 750 and 800 typed gives a refusal and the box showing 750.00.
            if (valorRecebido > ContaReceberAtual.valo_aberto)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o valor Recebido não pode ser Maior que o Valor A RECEBER.", CorFundo.VERMELHO);
                valorRecebimentoTextBox.Text = string.Format("{0:N2}", ContaReceberAtual.valo_aberto);
                valorRecebimentoTextBox.Focus();
                return;
            }

            // With no selection or an unparsable value the code stays 0, which the check below
            // refuses for the modalities that need a caixa or bank.
            short codigoBancoCaixa = 0;
            if (contaCaixaBancoComboBox.SelectedValue != null)
                short.TryParse(contaCaixaBancoComboBox.SelectedValue.ToString(), out codigoBancoCaixa);

            Recebimento.nume_modalidade = (Int16)(sbyte)short.Parse(meioDePagamentoComboBox.SelectedValue.ToString());
            Recebimento.valo_recebimento = valorRecebido;
            Recebimento.codi_banco_caixa = codigoBancoCaixa;

            DateTime dataRecebimento = new DateTime();
            // The date is read only while its box is visible. It must parse, not be after today
            // and be from 2016 or later. When hidden, dataRecebimento stays the default DateTime
            // and the receipt keeps its current date.
            if (dataRecebimentoTextBox.Visibility == Visibility.Visible)
            {
                if (!DateTime.TryParse(dataRecebimentoTextBox.Text, out dataRecebimento) || dataRecebimento > DateTime.Today || dataRecebimento.Year < 2016)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data do Recebimento Recusada.", CorFundo.VERMELHO);
                    dataRecebimentoTextBox.Focus();
                    return;
                }
                Recebimento.data_recebimento = dataRecebimento;
            }

            // Also refuses a receipt dated before the account was issued.
            if (Recebimento.data_recebimento < ContaReceberAtual.data_emissao)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é permitida DATA de Recebimento anterior à Data da Emissão.", CorFundo.LARANJA);
                dataRecebimentoTextBox.Focus();
                return;
            }

            // Modalities 1, 13, 14, 15, 17 and 21 need a caixa or bank account; the message says
            // whether the list is empty or just not chosen.
            if (codigoBancoCaixa == 0 && (Recebimento.nume_modalidade == 01|| Recebimento.nume_modalidade == 13|| Recebimento.nume_modalidade == 14|| Recebimento.nume_modalidade == 15
                || Recebimento.nume_modalidade == 21 || Recebimento.nume_modalidade ==17))
            {
                if (contaCaixaBancoComboBox.Items.Count == 0)   
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", NÃO HÁ Conta de CAIXA DIÁRIO cadastrada para concluir a Baixa.", CorFundo.ROXO);
                else
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", selecione corretamente o Caixa/Banco para concluir a Baixa.", CorFundo.ROXO);

                contaCaixaBancoComboBox.Focus();
                return;
            }

            var dataVencimentoCheque = new DateTime();
            // For modality 4 the cheque due date is forced to the receipt date before the shared
            // cheque checks.
            if (Recebimento.nume_modalidade == 04)
                dataVencimentoChequeTextBox.Text = Recebimento.data_recebimento.Value.ToShortDateString();

            // Cheques need a due date that parses; for modality 5 it must be strictly later, e.g.
            // received on the 10th and due on the 10th is refused for 5 but accepted for 4.
            if (Recebimento.nume_modalidade == 04 || Recebimento.nume_modalidade == 05)
            {
                DateTime.TryParse(dataVencimentoChequeTextBox.Text, out dataVencimentoCheque);
                if (GerenciadorObjetos.EstaNullOuMinValue(dataVencimentoCheque))
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data de Vencimento do Cheque RECUSADA.", CorFundo.VERMELHO);
                    dataVencimentoChequeTextBox.Focus();
                    return;
                }

                if (dataVencimentoCheque <= Recebimento.data_recebimento && Recebimento.nume_modalidade == 05)
                {
                    MensagemAlerta.Exibe("Para cheque A PRAZO, o Vencimento deve ser posterior ao Recebimento.", CorFundo.VERMELHO);
                    dataVencimentoChequeTextBox.Focus();
                    return;
                }
            }

            // Modality 12 is refused only when the customer's prepaid limit is exactly 0; any
            // other limit passes and is lowered by the amount in the switch below.
            if (Recebimento.nume_modalidade == 12 && ContaReceberAtual.geral_relacionamento.limi_pre_pago == 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Limite Pré-Pago insuficiente.", CorFundo.VERMELHO);
                return;
            }

            /// Validação da SACARIA
            var vendaGraoComercial = new farms_venda_grao_comercial();
            // Sums the contract's stored links for weight, bags, reais and dollars, then checks
            // this receipt against each remaining balance. The dollar checks apply only when the
            // contract has a dollar total.
            if (ContaReceberAtual.codi_venda_grao_comercial > 0)
            {
                vendaGraoComercial = Contexto.farms_venda_grao_comercial.FirstOrDefault(p => p.codi_venda_grao_comercial  == ContaReceberAtual.codi_venda_grao_comercial);
                if (vendaGraoComercial != null)
                {
                    var recebimentos = Contexto.farms_venda_grao_comercial_recebimento.Where(p=>p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial).ToList();

                    decimal qtdeScRecebida = 0;
                    decimal pesoKgRecebido = 0;
                    decimal valorRecebidoReal = 0;
                    decimal valorRecebidoDolar = 0;

                    foreach (var recebSacaria in recebimentos)
                    {
                        pesoKgRecebido = pesoKgRecebido + recebSacaria.peso_kg_recebido;
                        qtdeScRecebida = qtdeScRecebida + recebSacaria.qtde_sc_recebido;
                        valorRecebidoReal = valorRecebidoReal + recebSacaria.valo_recebido_real;
                        valorRecebidoDolar = valorRecebidoDolar + recebSacaria.valo_recebido_dolar;
                    }

                    // The weight box holds this receipt's weight, as proposed by the constructor or
                    // the amount. The local pesoKgRecebido is the total already stored for the
                    // contract. The new weight must fit in the contract weight that is left.
                    decimal pesoKgRecebimento;
                    decimal.TryParse(pesoKgRecebidoTextBox.Text, out pesoKgRecebimento);
                    // Example: contract 30,000 kg with 24,000 kg stored leaves 6,000; a weight box
                    // of 6,500 is refused and the message shows 6,000 Kg.
                    if (pesoKgRecebimento > (vendaGraoComercial.peso_kg_venda - pesoKgRecebido))
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Saldo a RECEBER do Contrato é " + string.Format("{0:n0}", vendaGraoComercial.peso_kg_venda - pesoKgRecebido) + " Kg.", CorFundo.VERMELHO);
                        pesoKgRecebidoTextBox.Focus();
                        return;
                    }

                    // The amount in reais must fit in the contract's remaining value in reais,
                    // computed the same way from the stored links.
                    if (Recebimento.valo_recebimento > (vendaGraoComercial.valo_total_venda_real - valorRecebidoReal))
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Saldo a RECEBER do Contrato é R$ " + string.Format("{0:n2}", vendaGraoComercial.valo_total_venda_real - valorRecebidoReal), CorFundo.VERMELHO);
                        valorRecebimentoTextBox.Focus();
                        return;
                    }

                    // For a dollar contract a rate must have been entered so that
                    // ValorRecebidoDolar is not zero. Example: contract US$ 20,000 with 15,000
                    // stored leaves 5,000, so a receipt worth 6,000 dollars is refused.
                    if (vendaGraoComercial.valo_total_venda_dolar > 0)
                    {
                        if (ValorRecebidoDolar == 0)
                        {
                            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", como o Contrato de Venda foi fixado em US$\n, você deve informar a Taxa de Conversão para US$ na data do Recebimento.", CorFundo.VERMELHO);
                            valorPtaxDolarTextBox.Focus();
                            return;
                        }

                        if (ValorRecebidoDolar > (vendaGraoComercial.valo_total_venda_dolar - valorRecebidoDolar))
                        {
                            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Saldo a RECEBER do Contrato é US$ " + string.Format("{0:n2}", vendaGraoComercial.valo_total_venda_dolar - valorRecebidoDolar), CorFundo.VERMELHO);
                            valorRecebimentoTextBox.Focus();
                            return;
                        }
                    }
                }
            }


            // Since amounts above valo_aberto were refused, this is true exactly when the amount
            // equals the open balance.
            var recebimentoTotal = (Recebimento.valo_recebimento >= ContaReceberAtual.valo_aberto);
            // A null net value becomes 0, and then none of the proportional rateio splits below
            // are built.
            decimal valorTotalLiquido = ContaReceberAtual.valo_liquido ?? 0;
            // History text shared by the entities below, "RECEBTO.TOTAL" or "RECEBTO.PARCIAL"
            // followed by the account code, customer name and document note, cut to 150
            // characters.
            string histMovimento = (recebimentoTotal ? "RECEBTO.TOTAL" : "RECEBTO.PARCIAL") + " DE CONTA " + ContaReceberAtual.codi_conta_receber + " " + ContaReceberAtual.geral_relacionamento.nome_razao_social + " " + ContaReceberAtual.obse_documento;
            histMovimento = TrataString.Trunca(histMovimento, 150);

            var relacionamento = ContaReceberAtual.geral_relacionamento;

            // Set only in the card branch to the new receivable, so its key can be copied to the
            // receipt after the first save.
            cash_conta_receber contaReceberBaixaTipoMovimentoEntradaQuitandoOutraConta = null;

            // Stays 0 when no caixa is required; whatever it holds is written to
            // codi_caixa_diario_controle at the end.
            int codigoCaixaDiario = 0;

            /// Baixa por Caixa diário

            if (  Recebimento.nume_modalidade == 01  || Recebimento.nume_modalidade == 14 )
            {
                    // For 1 and 14 an open caixa is always required. The chosen account's own code
                    // is passed only when that account is flagged stat_caixa_diario; otherwise 0
                    // is passed.
                    bool caixaDiario = false;

                    if (codigoBancoCaixa > 0)
                    {
                        var caixa = Contexto.cash_banco_caixa.FirstOrDefault(p=>p.codi_banco_caixa == codigoBancoCaixa);
                        if (caixa != null)
                            caixaDiario = caixa.stat_caixa_diario;
                    }

                      // A result below 1 stops the save. For -2 only the date box gets focus, with
                      // no message shown here; any other failure shows the caixa message.
                      codigoCaixaDiario = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, (short) (caixaDiario ? codigoBancoCaixa : 0), dataRecebimento);

                    if (codigoCaixaDiario < 1)
                    {
                        if (codigoCaixaDiario == -2)
                            dataRecebimentoTextBox.Focus(); 
                        else
                            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não localizei movimento de Caixa Diário aberto.", CorFundo.LARANJA);
                        return;
                    }

            }
            else
                if (GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S" || GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_PERMITE_BAIXA_DE_CONTA_RECEBER_SEM_VINCULAR_CAIXA_DIARIO_ABERTO_SN) != "S")
                {
                    // For other modalities a caixa is required when the single-day caixa parameter
                    // is S or the parameter allowing write-off without an open caixa is not S;
                    // code 0 is passed for the account.
                    codigoCaixaDiario = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, 0, dataRecebimento);

                    if (codigoCaixaDiario < 1)
                    {
                        if (codigoCaixaDiario == -2)
                            dataRecebimentoTextBox.Focus();
                        else
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não localizei movimento de Caixa Diário aberto.", CorFundo.LARANJA);
                        return;
                    }

                }

            // Builds the entities of the chosen modality; a code with no case here, such as 7,
            // adds nothing and goes straight to the common save steps.
            switch (Recebimento.nume_modalidade)
            {
                /// DINHEIRO + VALE HAVER
                case 01:
                // The caixa entry is an input "E". For 14 it is flagged to leave the caixa balance
                // unchanged and gets the client-credit origin; for 1 the origin depends on whether
                // the receipt is total or partial.
                case 14:
                    {

                        // Gravação do recebimento, caso passe da validação.
                        var caixaDiario = new cash_caixa_diario
                        {
                            codi_caixa_diario_controle = codigoCaixaDiario,
                            codi_conta_receber_recebimento = Recebimento.codi_conta_receber_recebimento,
                            data_movimento = Recebimento.data_recebimento,
                            stat_nao_altera_saldo = Recebimento.nume_modalidade == 14,
                            tipo_movimento = "E",
                            tipo_origem_movimento = Recebimento.nume_modalidade == 14 ? (short?)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.ReducaoCreditoCliente : (recebimentoTotal ? (short?)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoTotalConta : (short?)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoParcialConta),
                            valo_movimento = valorRecebido,
                            nume_documento = "CR-" + ContaReceberAtual.codi_conta_receber,
                            hist_movimento = TrataString.Trunca(histMovimento,150),
                        };

                        #region Contabilização do movimento no Caixa Diário
                        /// Dinheiro
                        if (Recebimento.nume_modalidade == 1)
                        {
                            // Each rateio row of the account gets its share in proportion to the
                            // amount. Example: net 1,000 with rows of 600 and 400 and a receipt of
                            // 300 gives ratio 0.3 and shares of 180 and 120.
                            if (valorTotalLiquido > 0)
                            {
                                decimal ratio = valorRecebido / valorTotalLiquido;

                                foreach (var rateio in ContaReceberAtual.cash_conta_receber_rateio)
                                {
                                    caixaDiario.cash_caixa_diario_rateio.Add(new cash_caixa_diario_rateio
                                    {
                                        codi_caixa_diario = caixaDiario.codi_caixa_diario,
                                        valo_rateio = rateio.valo_rateio * ratio,
                                        codi_centro_custo = rateio.codi_centro_custo ?? 0,
                                        codi_conta_radar = rateio.codi_conta_radar,
                                        codi_conta_contabil_credito = rateio.codi_conta_contabil_credito ?? 0,
                                        codi_conta_contabil_debito = rateio.codi_conta_contabil_debito ?? 0,
                                        codi_conta_operacional = rateio.codi_conta_operacional ?? 0,
                                        codi_veiculo_maquina = rateio.codi_veiculo_maquina ?? 0,
                                        codi_safra = rateio.codi_safra ?? 0
                                    });
                                }

                            }

                            // Any rounding difference between the shares and the amount goes into
                            // the first row, so they always add up exactly. Example: three rows of
                            // 100 on a net of 300 and a receipt of 100 each get 33.333…, and the
                            // first row absorbs the tiny shortfall.
                            if (caixaDiario.cash_caixa_diario_rateio.Any())
                            {
                                decimal? totalRateio = caixaDiario.cash_caixa_diario_rateio.Sum(p => p.valo_rateio) - valorRecebido;
                                cash_caixa_diario_rateio rateioPrimario = caixaDiario.cash_caixa_diario_rateio.First();
                                rateioPrimario.valo_rateio = rateioPrimario.valo_rateio - totalRateio;
                            }

                            // Only modality 1 adds the caixa entry to the receipt itself; for 14
                            // the entry is tied in through the client-account movement below.
                            Recebimento.codi_banco_caixa = codigoBancoCaixa;
                            Recebimento.cash_caixa_diario.Add(caixaDiario);

                        }
                        #endregion

                        #region ContaCliente

                        // Modality 14 records a debit "D" in the customer's client account, linked
                        // to the caixa entry built above.
                        if ( Recebimento.nume_modalidade == 14 )
                        {
                            var contaCliente = new cash_conta_cliente
                            {
                                codi_empresa = EmpresaRegistrada.codi_empresa,
                                codi_relacionamento = ContaReceberAtual.codi_relacionamento,
                                data_movimento = Recebimento.data_recebimento,
                                desc_movimento = histMovimento,
                                nume_documento = "CR-" + ContaReceberAtual.codi_conta_receber,
                                tipo_movimento = "D",
                                tipo_origem_movimento = "R",
                                tipo_destino_movimento = "D",
                                codi_banco_caixa_destino=  Recebimento.codi_banco_caixa ?? 0,
                                valo_movimento = valorRecebido,
                                cash_caixa_diario = caixaDiario,
                                codi_conta_receber_recebimento = Recebimento.codi_conta_receber_recebimento,
                            };

                            Contexto.cash_conta_cliente.AddObject(contaCliente);
                        }

                        #endregion

                        break;
                    }
                case 04:
                case 05:
                    {

                        // Opens the cheque data dialog over this window, prefilled from the
                        // customer below.
                        var movimentoConta = new SelecaoDadosParcelaItem(Recebimento.nume_modalidade.Value, Window.GetWindow(this), false);

                        // The issuer name is filled only when the customer's nume_codigo_reduzido
                        // is above 10, cut to 45 characters.
                        if (relacionamento.nume_codigo_reduzido > 10)
                            movimentoConta.nomeEmitenteTextBox.Text = TrataString.Trunca(relacionamento.nome_razao_social, 45);

                        if (!string.IsNullOrWhiteSpace(relacionamento.nume_cpf))
                        {
                            movimentoConta.cpfTextBox.Text                  = relacionamento.nume_cpf;
                            movimentoConta.tipoEmitenteComboBox.SelectedValue   = "F";
                        }

                        // The CNPJ is applied after the CPF, so a customer with both starts with
                        // issuer type "J".
                        if (!string.IsNullOrWhiteSpace(relacionamento.nume_cnpj))
                        {
                            movimentoConta.cnpjTextBox.Text                 = relacionamento.nume_cnpj;
                            movimentoConta.tipoEmitenteComboBox.SelectedValue   = "J";
                        }

                        movimentoConta.ShowDialog();

                        // Cancelling the dialog stops the save; nothing has been written yet.
                        if (!movimentoConta.SelecionadoComSucesso) return;

                        // The cheque carries the full amount, the receipt date as issue date, the
                        // due date checked above and the bank, account, agency and number typed in
                        // the dialog.
                        var cheque = new cash_cheque_recebido
                        {
                            codi_relacionamento = relacionamento.codi_relacionamento,
                            valo_cheque = Recebimento.valo_recebimento,
                            data_emissao = Recebimento.data_recebimento,
                            data_vencimento = dataVencimentoCheque,
                            obse_cheque = histMovimento,
                            codi_sistema_banco = (Int16) movimentoConta.bancoComboBox.SelectedValue,
                            codi_empresa = ContaReceberAtual.codi_empresa,
                            nume_conta_corrente = movimentoConta.contaCorrenteTextBox.Text,
                            nume_cheque = movimentoConta.numeroChequeTextBox.Text,
                            nume_agencia  = movimentoConta.agenciaTextBox.Text,
                            nome_emitente = movimentoConta.nomeEmitenteTextBox.Text
                        };


                        // Punctuation is stripped from the documents, e.g. "111.222.333-44"
                        // becomes "11122233344"; a field left empty after stripping is not stored.
                        if (!string.IsNullOrWhiteSpace(movimentoConta.cpfTextBox.Text.Replace(".", "").Replace("-", ""))) cheque.ncpf_emitente = movimentoConta.cpfTextBox.Text.Replace(".", "").Replace("-", "");
                        if (!string.IsNullOrWhiteSpace(movimentoConta.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", ""))) cheque.cnpj_emitente = movimentoConta.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "");
                        cheque.codi_cheque_status = (short?) movimentoConta.statusChequeComboBox.SelectedValue;

                        #region Contabilização do Cheque

                        // Same proportional split and first-row rounding correction as in the cash
                        // case, now on the cheque's rateio rows.
                        if (valorTotalLiquido > 0)
                        {
                            decimal ratio = valorRecebido / valorTotalLiquido;

                            foreach (var rateio in ContaReceberAtual.cash_conta_receber_rateio)
                            {
                                cheque.cash_cheque_recebido_rateio.Add(new cash_cheque_recebido_rateio()
                                {
                                    codi_cheque_recebido = cheque.codi_cheque,
                                    valo_rateio = rateio.valo_rateio * ratio,
                                    codi_centro_custo = rateio.codi_centro_custo ?? 0,
                                    codi_conta_radar = rateio.codi_conta_radar,
                                    codi_conta_contabil_credito = rateio.codi_conta_contabil_credito ?? 0,
                                    codi_conta_contabil_debito = rateio.codi_conta_contabil_debito ?? 0,
                                    codi_conta_operacional = rateio.codi_conta_operacional ?? 0,
                                    codi_veiculo_maquina = rateio.codi_veiculo_maquina ?? 0,
                                    codi_safra = rateio.codi_safra ?? 0
                                });
                            }

                        }

                        if (cheque.cash_cheque_recebido_rateio.Any())
                        {
                            decimal? totalRateio = cheque.cash_cheque_recebido_rateio.Sum(p => p.valo_rateio) - valorRecebido;
                            cash_cheque_recebido_rateio rateioPrimario = cheque.cash_cheque_recebido_rateio.First();
                            rateioPrimario.valo_rateio = rateioPrimario.valo_rateio - totalRateio;
                        }

                        #endregion

                        // Only this branch also adds the receipt to the account's collection;
                        // AddObject below adds it to the context for every modality.
                        Recebimento.cash_cheque_recebido.Add(cheque);
                        ContaReceberAtual.cash_conta_receber_recebimento.Add(Recebimento);


                        break;
                    }
                case 13:
                case 15:
                case 17:
                case 21:
                    {

                        // Rebuilds the same history text as histMovimento and cuts it to 150
                        // characters for the bank movement.
                        var histMovimentoTemp = (recebimentoTotal ? "RECEBTO.TOTAL" : "RECEBTO.PARCIAL") + " DE CONTA " + ContaReceberAtual.codi_conta_receber + " " +
                                                ContaReceberAtual.geral_relacionamento.nome_razao_social + " " + ContaReceberAtual.obse_documento;
                        // A credit "C" on the chosen bank account, tied to the receipt and
                        // customer, with the customer name cut to 45 characters as payee.
                        var contacorrente = new cash_conta_corrente
                        {
                            codi_conta_receber_recebimento = Recebimento.codi_conta_receber_recebimento,
                            codi_empresa = EmpresaRegistrada.codi_empresa,
                            tipo_movimento = "C",
                            data_movimento = Recebimento.data_recebimento,
                            codi_banco_caixa = codigoBancoCaixa,
                            valo_movimento = valorRecebido,
                            nume_documento = "CR-" + ContaReceberAtual.codi_conta_receber,
                            codi_relacionamento = ContaReceberAtual.codi_relacionamento,
                            nome_origem_favorecido = TrataString.Trunca(ContaReceberAtual.geral_relacionamento.nome_razao_social, 45),
                            tipo_origem_favorecido = "R",
                            tipo_conta_origem = "R",
                            hist_movimento = TrataString.Trunca(histMovimentoTemp, 150)
                        };

                        #region Contabilização da Conta Corrente

                        // Same proportional split and first-row rounding correction, on the bank
                        // movement's rateio rows.
                        if (valorTotalLiquido > 0)
                        {
                            decimal ratio = valorRecebido / valorTotalLiquido;

                            foreach (var rateio in ContaReceberAtual.cash_conta_receber_rateio)
                            {
                                contacorrente.cash_conta_corrente_rateio.Add(new cash_conta_corrente_rateio
                                {
                                    codi_conta_corrente = contacorrente.codi_conta_corrente,
                                    valo_rateio = rateio.valo_rateio * ratio,
                                    codi_centro_custo = rateio.codi_centro_custo ?? 0,
                                    codi_conta_radar = rateio.codi_conta_radar,
                                    codi_conta_contabil_credito = rateio.codi_conta_contabil_credito ?? 0,
                                    codi_conta_contabil_debito = rateio.codi_conta_contabil_debito ?? 0,
                                    codi_conta_operacional = rateio.codi_conta_operacional ?? 0,
                                    codi_veiculo_maquina = rateio.codi_veiculo_maquina ?? 0,
                                    codi_safra = rateio.codi_safra ?? 0
                                });
                            }

                        }

                        if (contacorrente.cash_conta_corrente_rateio.Any())
                        {
                            decimal? totalRateio = contacorrente.cash_conta_corrente_rateio.Sum(p => p.valo_rateio) - valorRecebido;
                            cash_conta_corrente_rateio rateioPrimario = contacorrente.cash_conta_corrente_rateio.First();
                            rateioPrimario.valo_rateio = rateioPrimario.valo_rateio - totalRateio;
                        }

                        #endregion

                        Recebimento.codi_banco_caixa = codigoBancoCaixa;
                        Recebimento.cash_conta_corrente.Add(contacorrente);

                        // The bank row is read so its financial institution can be copied to the
                        // receipt at the end of this case.
                        var bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoBancoCaixa);

                        #region AUTORIZAÇÃO TEF.

                        // Modality 21 goes through TEF only when the access point's prov_tef is 1.
                        // The document sent is the account's document number and current
                        // installment, e.g. "1234-2".
                        if (Recebimento.nume_modalidade == 21 && PontoDeAcesso.prov_tef == 1)
                        {
                            string numerodocumento_temp = ContaReceberAtual.nume_documento + "-" + ContaReceberAtual.nume_parcela_atual.ToString();
                            bool autorizado = GerenciadorTef.GravaReqVendaElgin(numerodocumento_temp, Recebimento.valo_recebimento ?? 0, TipoVendaTef.PixAVista, 1);
                            if (autorizado)
                            {
                                GerenciadorTef.ConfirmaTransacaoTefElgin();
                                Recebimento.nume_nsu_meio_eletronico = GerenciadorTef.NsuRetorno;
                                // A confirmed request still counts as refused when no NSU came
                                // back.
                                autorizado = !string.IsNullOrEmpty(GerenciadorTef.NsuRetorno);
                            }

                            if (!autorizado)
                            {
                                // On refusal the bank movement is taken off the receipt and the
                                // save stops before anything is written.
                                Recebimento.cash_conta_corrente.Remove(contacorrente);
                                MensagemAlerta.Exibe("Operação Cancelada !", CorFundo.LARANJA);
                                valorRecebimentoTextBox.Focus();
                                return;
                            }
                            // Prints the TEF receipt at once through the same handler as the
                            // receipt button.
                            ComprovanteTefButtonOnClick(null,null);
                        }

                        #endregion

                        Recebimento.codi_instituicao_financeira = bancoCaixa.codi_instituicao_financeira;

                        break;
                    }
                case 02:
                case 03:
                case 19:
                case 20:
                    {
                        // Modalities 2 and 19 give "D" and 3 and 20 give "C", written to the new
                        // receivable's tipo_operacao_cartao.
                        string tipoDestinoMovimento = Recebimento.nume_modalidade == 2 || Recebimento.nume_modalidade == 19 ? "D" : "C";
                        short? codigoCarteiraCobranca = ContaReceberAtual.codi_carteira_cobranca;
                        // Here the modality is one of 2, 3, 19 or 20, so the due date is 32 days
                        // after the receipt date, e.g. the 1st of a 31-day month gives the 2nd of
                        // the next month.
                        var dataVencimentoCartao = Recebimento.nume_modalidade != 6 ? Recebimento.data_recebimento.Value.AddDays(32) : Recebimento.data_recebimento.Value.AddDays(2);

                        int codigoBandeiraCartao = 0;

                        // Modalities 19 and 20 go through TEF only when prov_tef is 1: 20 as a
                        // credit sale and 19 as a debit sale.
                        if (PontoDeAcesso.prov_tef == 01 && (Recebimento.nume_modalidade == 19 || Recebimento.nume_modalidade == 20) )
                        {
                            string numerodocumento_temp = ContaReceberAtual.nume_documento + "-" + ContaReceberAtual.nume_parcela_atual.ToString();
                            bool autorizado = GerenciadorTef.GravaReqVendaElgin(numerodocumento_temp, Recebimento.valo_recebimento ?? 0, Recebimento.nume_modalidade == 20 ? TipoVendaTef.CreditoAVista : TipoVendaTef.DebitoAVista, 1);
                            if (autorizado)
                            {
                                GerenciadorTef.ConfirmaTransacaoTefElgin();

                                // Every brand whose name contains the brand text returned by TEF
                                // overwrites the code, so the last match in the list wins; no
                                // match leaves 0 and the dialog below asks for the brand.
                                Contexto.cash_bandeira_cartao.ToList().ForEach(p => { if (p.nome_bandeira_cartao.Contains(GerenciadorTef.BandeiraCartao)) codigoBandeiraCartao = p.codi_bandeira_cartao; });

                                // The institution comes from the first item of the company's
                                // payment method for this modality, when it has one.
                                var meioPagamento = Contexto.cash_meio_pagamento.FirstOrDefault(p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.nume_modalidade == Recebimento.nume_modalidade);

                                if (meioPagamento != null && meioPagamento.cash_meio_pagamento_item.Any())
                                {
                                    Recebimento.codi_instituicao_financeira = meioPagamento.cash_meio_pagamento_item.First().codi_instituicao_financeira;    
                                }

                                Recebimento.nume_nsu_meio_eletronico = GerenciadorTef.NsuRetorno;
                                autorizado = !string.IsNullOrEmpty(Recebimento.nume_nsu_meio_eletronico);
                            }

                            if (!autorizado)
                            {
                                MensagemAlerta.Exibe("Operação Cancelada !", CorFundo.LARANJA);
                                valorRecebimentoTextBox.Focus();
                                return;
                            }

                            ComprovanteTefButtonOnClick(null, null);
                        }
                    
                        // Runs whenever no brand was found, which includes every path without TEF;
                        // cancelling the dialog stops the save.
                        if (codigoBandeiraCartao == 0)
                        {
                            var movimentoCartaoCredito = new SelecaoDadosParcelaItem(Recebimento.nume_modalidade.Value, Window.GetWindow(this), true);
                            movimentoCartaoCredito.ShowDialog();
                            if (!movimentoCartaoCredito.SelecionadoComSucesso) return;
                            
                            if (movimentoCartaoCredito.instituicaoFinanceiraStackPanel.Visibility == Visibility.Visible)
                            Recebimento.codi_instituicao_financeira = (Int16) movimentoCartaoCredito.instituicaoFinanceiraComboBox.SelectedValue;

                            codigoBandeiraCartao  = (Int16)movimentoCartaoCredito.bandeiraComboBox.SelectedValue;

                            codigoCarteiraCobranca = (short)movimentoCartaoCredito.carteiraComboBox.SelectedValue;
                        }

                        // Looks up the payment form whose sale modality equals the receipt's; with
                        // none found the new receivable stays with the customer.
                        cash_forma_pagamento formaPagamento = 
                            Recebimento.nume_modalidade == 02 ? Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 2) :
                            Recebimento.nume_modalidade == 19 ? Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 19) :
                            Recebimento.nume_modalidade == 03 ? Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 3) :
                            Recebimento.nume_modalidade == 20 ? Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 20) : null;

                        // The card amount becomes a new receivable, fully open, in one
                        // installment, under the payment form's default client when one exists.
                        var contaReceber = new cash_conta_receber
                        {
                            codi_relacionamento = formaPagamento == null ? relacionamento.codi_relacionamento : formaPagamento.codi_cliente_padrao,
                            valo_documento = Recebimento.valo_recebimento,
                            valo_liquido = Recebimento.valo_recebimento,
                            valo_aberto = Recebimento.valo_recebimento,
                            valo_liquidado = 0,
                            data_emissao = Recebimento.data_recebimento,
                            data_vencimento = dataVencimentoCartao,
                            codi_empresa = ContaReceberAtual.codi_empresa,
                            nume_documento = "CR-" + ContaReceberAtual.codi_conta_receber,
                            codi_bandeira_cartao = (short) codigoBandeiraCartao,
                            codi_carteira_cobranca = codigoCarteiraCobranca,
                            situ_conta = "A RECEBER",
                            tipo_operacao_cartao = tipoDestinoMovimento,
                            nume_parcela_atual = 1,
                            nume_parcela_total = 1,
                            codi_ixletia = 0,
                            obse_documento = histMovimento
                        };

                        // Kept so that after the first save the receipt can point to this
                        // receivable through codi_conta_receber_destino.
                        contaReceberBaixaTipoMovimentoEntradaQuitandoOutraConta = contaReceber;
                        Contexto.cash_conta_receber.AddObject(contaReceber);
                        break;
                    }
                // Prepaid use lowers the prepaid and available limits and raises the used limit by
                // the amount, e.g. 500 on limits of 2,000 and 1,200 leaves 1,500 and 700.
                case 12:
                    {
                        /// Cálculo do estouro de limite pre-Pago
                        relacionamento.limi_pre_pago = relacionamento.limi_pre_pago - Recebimento.valo_recebimento;
                        relacionamento.limi_usado = relacionamento.limi_usado + Recebimento.valo_recebimento;
                        relacionamento.limi_disponivel = relacionamento.limi_disponivel - Recebimento.valo_recebimento;
                        break;
                    }
            }

            // Stamp of who saved and when, e.g. user code 7 gives "007-" followed by at most 15
            // characters of the name, a space and the current date and time.
            Recebimento.usua_responsavel = UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" +
                    TrataString.Trunca(UsuarioRegistrado.nome_usuario, 15) + " " + DateTime.Now;

            // Setting the account key marks the receipt as stored, so a row rebuilt from it opens
            // in read-only mode.
            Recebimento.codi_conta_receber = ContaReceberAtual.codi_conta_receber;
            Contexto.cash_conta_receber_recebimento.AddObject(Recebimento);

            // The account becomes LIQUIDADA on a total receipt and REC.PARCIAL otherwise.
            Recebimento.cash_conta_receber.situ_conta = recebimentoTotal ? "LIQUIDADA" : "REC.PARCIAL";

            // The parent's totals are refreshed before saving; the row must sit inside a
            // SelecaoRecebimento, since the found parent is used without a null check.
            TreeHelper.TryFindParent<SelecaoRecebimento>(this).AtualizaTotalizadores();

            // First save, writing the receipt and every entity built by the modality branch.
            Contexto.SaveChanges();

            #region Atualização das informações de quitação para a outra conta a receber

            // The new card receivable's key is copied only after the first save has stored it, and
            // a second save writes the link.
            if (contaReceberBaixaTipoMovimentoEntradaQuitandoOutraConta != null)
            {
                Recebimento.codi_conta_receber_destino = contaReceberBaixaTipoMovimentoEntradaQuitandoOutraConta.codi_conta_receber;
                Contexto.SaveChanges();
            }

            #endregion

            #region Atualização dos dados de venda de grão comercial

            if (ContaReceberAtual.codi_venda_grao_comercial > 0)
            {
                // PesoKgRecebido, until now the contract's weight received so far, takes this
                // receipt's weight from the weight box, and the contract link stores it. Bags are
                // derived as weight divided by bag weight, for example 6,000 kg / 60 = 100 bags,
                // and are 0 when the contract has no bag weight.
                // Dollars are derived as reais divided by the rate, or 0 when no rate was given.
                decimal.TryParse(pesoKgRecebidoTextBox.Text, out PesoKgRecebido);
                // One link row per receipt, holding its weight, bags, rate and the amount in reais
                // and dollars.
                Contexto.farms_venda_grao_comercial_recebimento.AddObject(new farms_venda_grao_comercial_recebimento
                {
                    codi_conta_receber_recebimento  = Recebimento.codi_conta_receber_recebimento,
                    codi_venda_grao_comercial       = ContaReceberAtual.codi_venda_grao_comercial,
                    data_recebimento                = Recebimento.data_recebimento,
                    peso_kg_recebido                = PesoKgRecebido,
                    qtde_sc_recebido                = vendaGraoComercial.peso_sc_venda > 0 ? (decimal)(PesoKgRecebido / (decimal)vendaGraoComercial.peso_sc_venda) : 0,
                    valo_ptax_dolar                 = ValorPtaxDolar,
                    valo_recebido_real              = Recebimento.valo_recebimento ?? 0,
                    valo_recebido_dolar             = (decimal)(ValorPtaxDolar <= 0 ? 0 : (Recebimento.valo_recebimento / ValorPtaxDolar)),
                });

                // The new link is not yet saved, so the query does not return it and its weight
                // starts the sum. Example: contract 30,000 kg, stored 24,000 and this receipt
                // 6,000 gives 30,000 and status L; 3,000 would give 27,000 and P.
                var vendaGraoComercialAtual = Contexto.farms_venda_grao_comercial.FirstOrDefault(p => p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial);

                if (vendaGraoComercialAtual != null)
                {
                    var recebimentos = Contexto.farms_venda_grao_comercial_recebimento.Where(p => p.codi_venda_grao_comercial == vendaGraoComercialAtual.codi_venda_grao_comercial).ToList();

                    decimal pesoKgRecebido = PesoKgRecebido;

                    foreach (var recebSacaria in recebimentos)
                    {
                        pesoKgRecebido = pesoKgRecebido + recebSacaria.peso_kg_recebido;
                    }

                    vendaGraoComercialAtual.situ_recebimento = pesoKgRecebido >= vendaGraoComercialAtual.peso_kg_venda ? "L" : pesoKgRecebido > 0 ? "P" : "A";
                }

                Contexto.SaveChanges();
            }

            #endregion

            // Locks the row and swaps save and cancel for delete and receipt, as for a stored
            // receipt.
            meioDePagamentoComboBox.defineEditavel(false);

            contaCaixaBancoComboBox.defineEditavel(false);

            valorRecebimentoTextBox.defineEditavel(false);

            dataRecebimentoTextBox.defineEditavel(false);

            gravarButton.Visibility = Visibility.Collapsed;
            cancelarButton.Visibility = Visibility.Collapsed;
            excluirButton.Visibility = Visibility.Visible;
            reciboButton.Visibility = Visibility.Visible;
            // The TEF receipt button follows only the NSU returned by this save.
            comprovanteTefButton.Visibility = string.IsNullOrEmpty(Recebimento.nume_nsu_meio_eletronico)
                                                  ? Visibility.Collapsed
                                                  : Visibility.Visible;

            // Set after the last save, so it is not written by the saves above.
            Recebimento.codi_caixa_diario_controle = codigoCaixaDiario;

            RecebimentoGravado(null, null);
        }

        /// <summary>
        /// F8 saves, Ctrl+P prints the receipt and Delete deletes, each only while the matching
        /// button is visible.
        /// </summary>
        private void SelecaoRecebimentoItem_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F8 && gravarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                GravarButton_OnClick(null, null);
            }

            if (e.Key == Key.P && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && reciboButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                RecibosButtonOnClick(null, null);
            }

            if (e.Key == Key.Delete && excluirButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                ExcluirButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Grouped accounts are refused. Layout 1 prints an 80 mm receipt directly, layout 2 shows
        /// the 80 mm report and any other value the standard report.
        /// </summary>
        private void RecibosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if ( ! GerenciadorObjetos.EstaNuloOuZero( ContaReceberAtual.codi_agrupamento ))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", esse Lançamento está AGRUPADO.", CorFundo.VERMELHO);
                return;
            }

            if (PontoDeAcesso.layo_recibo == 1)
            {
                var gerador = new GeradorRecibo(Recebimento.cash_conta_receber, Contexto);
                gerador.Recibo80mmImpressaoDireta();
                return;
            }

            RelatorioBase relatorio = null;
            if (PontoDeAcesso.layo_recibo == 2) relatorio = new RelatorioBase("Recibo", "", new ReciboBaixaContaReceber80mm(), false);
            else relatorio = new RelatorioBase("Recibo", "", new ReciboBaixaContaReceber(), false);

            relatorio.FonteDeDadosLocal = true;
            var reciboContaReceber = new ReciboContaReceber(Recebimento);
            var listaRecibo = new List<ReciboContaReceber> {reciboContaReceber};

            // The report's first table gets a one-item list built from this receipt.
            relatorio.ClasseRelatorio.Database.Tables[0].SetDataSource(listaRecibo);
            new Report(relatorio, true);
        }

        /// <summary>
        /// Reverses what saving booked, checking each part in order: permission, grouping, caixa
        /// entry, client account, cheque, bank movement and card receivable. Each refusal returns
        /// before SaveChanges; the grain link rows and contract status are then updated, the
        /// receipt is deleted and everything is written in one save.
        /// </summary>
        private void ExcluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A user whose login is SUPORTE may go past the grouping check and past a failed caixa
            // or bank reversal.
            bool ehSuporte = (UsuarioRegistrado.logi_usuario == "SUPORTE");

            // Needs the reversal permission; an administrator may be asked to grant it.
            bool permissao = GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_EstornarBaixaDeContaAReceberSN, TipoPermissao.Sim, Window.GetWindow(this), solicitaAdministrador: true);

            if (!permissao) { excluirButton.Focus(); return; }


            // Grouped accounts are refused, except for the SUPORTE login after confirming the
            // question.
            if (!GerenciadorObjetos.EstaNuloOuZero(ContaReceberAtual.codi_agrupamento))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", esse Lançamento está AGRUPADO.", CorFundo.VERMELHO);
                excluirButton.Focus();

                #region Quem pode excluir mesmo no Agrupamento

                if (!ehSuporte)
                    return;

                if (MensagemAlerta.Pergunta("Posso excluir assim mesmo ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO, 0) == BotaoSelecao.NAO)
                    return;

#endregion
            }

            // Reverses the receipt's caixa entry that is neither a reversal nor reversed already;
            // if none is found or the reversal fails, only SUPORTE goes on.
            if (Recebimento.nume_modalidade == 01 || Recebimento.nume_modalidade == 14)
            {
                // Caixa Diário
                var caixaDiarioEstornar = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_conta_receber_recebimento == Recebimento.codi_conta_receber_recebimento && p.codi_caixa_diario_estorno == 0 && p.codi_caixa_diario_estornado == 0);
                if ((caixaDiarioEstornar == null || GerenciadorCaixaDiario.GeraEstorno(Contexto, caixaDiarioEstornar) == null) && !ehSuporte)
                        {
                            excluirButton.Focus();
                            return;
                        }

                // For 14 it finds the caixa entry whose codi_caixa_diario_estornado points at the
                // entry above, and the client movement tied to that entry; without both the
                // deletion stops.
                if ( Recebimento.nume_modalidade == 14 )
                {
                    // ContaCliente    
                    var caixaOrigem = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario_estornado == caixaDiarioEstornar.codi_caixa_diario);
                    var contaClienteOrigem = Contexto.cash_conta_cliente.FirstOrDefault(p => p.codi_caixa_diario == caixaDiarioEstornar.codi_caixa_diario );

                    if ( caixaOrigem == null || contaClienteOrigem == null)
                    {
                        excluirButton.Focus();
                        return;
                    }

                    string histMovimentoTemp = "ESTORNO DE REDUÇÃO/BAIXA DE CRÉDITO LANÇTO. No." + contaClienteOrigem.codi_conta_cliente + " " +contaClienteOrigem.desc_movimento;
                    
                    // The clone becomes a credit "C" of origin "E" dated like that caixa entry,
                    // keeping the destination fields and pointing back to the movement it
                    // reverses.
                    var contaCliente = GerenciadorObjetos.ClonarEntidade(Contexto, contaClienteOrigem, false);
                    contaCliente.codi_caixa_diario = 0;
                    contaCliente.codi_conta_corrente = 0;
                    contaCliente.tipo_movimento = "C";
                    contaCliente.tipo_origem_movimento = "E";
                    contaCliente.tipo_destino_movimento = contaClienteOrigem.tipo_destino_movimento;
                    contaCliente.codi_banco_caixa_destino = contaClienteOrigem.codi_banco_caixa_destino;
                    contaCliente.data_movimento = caixaOrigem.data_movimento;
                    contaCliente.desc_movimento = TrataString.Trunca(histMovimentoTemp,150);
                    contaCliente.codi_conta_estornado = contaClienteOrigem.codi_conta_cliente;
                    contaCliente.codi_caixa_diario = caixaOrigem.codi_caixa_diario;

                    Contexto.cash_conta_cliente.AddObject(contaCliente);
                }
            }

            // A cheque already written off blocks the deletion; otherwise the cheque is deleted
            // with the receipt.
            if (Recebimento.nume_modalidade == 04 || Recebimento.nume_modalidade == 05)
            {
                var cheque = Recebimento.cash_cheque_recebido.FirstOrDefault();
                if (cheque != null)
                {
                    if (!GerenciadorObjetos.EstaNullOuMinValue(cheque.data_baixa))
                    {
                        MensagemAlerta.Exibe("O cheque recebido Nº " + cheque.nume_cheque + " JÁ FOI BAIXADO em " + cheque.data_baixa.Value.ToShortDateString() + ", portanto NÃO PODE SER EXCLUÍDO.", CorFundo.ROXO);
                        excluirButton.Focus();
                        return;
                    }
                    Contexto.cash_cheque_recebido.DeleteObject(cheque);
                }
            }

            // Reverses the receipt's bank movement; if none is found or the reversal fails, only
            // SUPORTE goes on.
            if (Recebimento.nume_modalidade == 13 || Recebimento.nume_modalidade == 15 || Recebimento.nume_modalidade == 17 || Recebimento.nume_modalidade == 21)
            {
                //Conta Corrente
                var contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_receber_recebimento == Recebimento.codi_conta_receber_recebimento);
                if ( (contaCorrente == null || Cash.Movimento.ContaCorrente.GerenciadorContaCorrente.GeraEstorno(contaCorrente) == null) && !ehSuporte)
                    {
                        excluirButton.Focus();
                        return;
                    }
            }

            /// CONTA A RECEBER ESTORNO!

            if (Recebimento.codi_conta_receber_destino > 0)
            {
                // The card receivable created by the save can be removed only while it has no
                // write-off and is not grouped.
                var contaReceberOrigem = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == Recebimento.codi_conta_receber_destino);

                if (contaReceberOrigem != null && contaReceberOrigem.valo_liquidado > 0)
                {
                    MensagemAlerta.Exibe("O lançto de Conta a Receber Nº " + contaReceberOrigem.codi_conta_receber + " POSSUI BAIXA , portanto NÃO PODE SER EXCLUÍDO.", CorFundo.ROXO);
                    excluirButton.Focus();
                    return;
                }

                if (contaReceberOrigem != null && contaReceberOrigem.codi_agrupamento > 0)
                {
                    MensagemAlerta.Exibe("O lançto de Conta a Receber Nº " + contaReceberOrigem.codi_conta_receber + " está no Agrupamento nº " + contaReceberOrigem.codi_agrupamento + ", portanto NÃO PODE SER EXCLUÍDO.", CorFundo.ROXO);
                    excluirButton.Focus();
                    return;
                }

                // Its deduction, addition and rateio rows are deleted before the receivable
                // itself.
                contaReceberOrigem.cash_conta_receber_dedu_acres.ToList().ForEach(Contexto.cash_conta_receber_dedu_acres.DeleteObject);
                contaReceberOrigem.cash_conta_receber_rateio.ToList().ForEach(Contexto.cash_conta_receber_rateio.DeleteObject);
                Contexto.cash_conta_receber.DeleteObject(contaReceberOrigem);
            }

            #region Excluir dados de venda de grão comercial

                // Runs for every receipt; without a contract link the query simply finds no rows.
                Contexto.farms_venda_grao_comercial_recebimento.Where(p => p.codi_conta_receber_recebimento == Recebimento.codi_conta_receber_recebimento).ToList().ForEach(Contexto.farms_venda_grao_comercial_recebimento.DeleteObject);

                var vendaGraoComercial = Contexto.farms_venda_grao_comercial.FirstOrDefault(p => p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial);
                if (vendaGraoComercial != null)
                {
                    var recebimentos = Contexto.farms_venda_grao_comercial_recebimento.Where(p => p.codi_venda_grao_comercial == vendaGraoComercial.codi_venda_grao_comercial).ToList();
                    decimal recebKg = 0;

                    foreach (var recebSacaria in recebimentos)
                        recebKg = recebKg + recebSacaria.peso_kg_recebido;

                    // The query still returns this receipt's links, marked deleted, so their weight,
                    // PesoKgRecebido, is taken off the total. It then sets the status to L, P or A.
                    recebKg = recebKg - PesoKgRecebido;

                    // Example: contract 30,000 kg with links of 24,000 kg including this receipt's
                    // 6,000 gives 18,000 and status P; 0 gives A.
                    vendaGraoComercial.situ_recebimento = recebKg >= vendaGraoComercial.peso_kg_venda ? "L" : recebKg > 0 ? "P" : "A";
                }

#endregion

            // The receipt is marked for deletion, the parent's totals are refreshed, one save
            // writes every change above, and then the row leaves the parent panel.
            Contexto.DeleteObject(Recebimento);

            TreeHelper.TryFindParent<SelecaoRecebimento>(this).AtualizaTotalizadores();

            Contexto.SaveChanges();

            TreeHelper.TryFindParent<SelecaoRecebimento>(this).parcelasStackPanel.Children.Remove(this);
            RecebimentoExcluido(null,null);
        }

        /// <summary>
        /// Reformats the amount and, on a contract, proposes weight and bags for it.
        /// </summary>
        private void ValorRecebimentoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {

            decimal valor;
            if (decimal.TryParse(valorRecebimentoTextBox.Text, out valor))
                valorRecebimentoTextBox.Text = string.Format("{0:###,###,##0.00}", valor);

            if (ContaReceberAtual.codi_venda_grao_comercial > 0)
            {
                // The share of the net value this amount covers, e.g. 25,000 on a net of 100,000
                // gives 0.25; an amount above the open balance counts as the whole.
                var porcentoVenda = ContaReceberAtual.valo_aberto >= valor ? (valor / ContaReceberAtual.valo_liquido) : 1;

                // The default bag weight of 40 is used only when the contract is not found. A
                // contract without a bag weight gives 0, and then a bag count of 0.
                decimal pesoSaca = 40;
                decimal pesoKgReceber = 0;

                var vendaGraoComercial = Contexto.farms_venda_grao_comercial.FirstOrDefault(p => p.codi_venda_grao_comercial == ContaReceberAtual.codi_venda_grao_comercial);
                if (vendaGraoComercial != null)
                {
                    //Calculo de peso PRORATEADO no ultimo recebimento somente
                    pesoSaca = vendaGraoComercial.peso_sc_venda ?? 0;
                    // A whole share proposes the contract weight minus PesoKgRecebido; otherwise
                    // the share times the contract weight, e.g. 0.25 of 30,000 kg gives 7,500 kg.
                    var pesoKgProporcional = porcentoVenda == 1 ? vendaGraoComercial.peso_kg_venda - PesoKgRecebido : (vendaGraoComercial.peso_kg_venda * porcentoVenda);

                    // Rounded to whole kilograms with Math.Round's default rounding to even, so
                    // 7,500.5 becomes 7,500.
                    pesoKgReceber = Math.Round((decimal) pesoKgProporcional, 0);
                }

                pesoKgRecebidoTextBox.Text = string.Format("{0:n0}", pesoKgReceber);
                pesoSacaTextBox.Text = string.Format("{0:n0}", pesoSaca);
                // Bags are weight over bag weight shown without decimals, e.g. 7,500 / 60 = 125; a
                // bag weight of 0 shows 0.
                qtdeScRecebidoTextBox.Text = string.Format("{0:n0}", pesoSaca > 0 ? pesoKgReceber / pesoSaca : 0);
            }

        }

        /// <summary>
        /// Drops an unsaved row without writing anything; focus goes back to the parent's include
        /// button.
        /// </summary>
        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            TreeHelper.TryFindParent<SelecaoRecebimento>(this).incluirButton.Focus();
            TreeHelper.TryFindParent<SelecaoRecebimento>(this).parcelasStackPanel.Children.Remove(this);
        }

        private void SelecaoRecebimentoItem_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only while the row is still unsaved, since the cancel button is
            // hidden after saving.
            if (e.Key == Key.Escape && cancelarButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Acts only while the row is unsaved. Modality 4 copies the date to the cheque due date
        /// and locks it, 5 unlocks it; then interest and fine are applied up to the typed date and
        /// the open amount is proposed.
        /// </summary>
        private void dataRecebimentoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (gravarButton.Visibility != Visibility.Visible) return;

            DateTime dataBaixa;

            if (Recebimento.nume_modalidade == 4) { dataVencimentoChequeTextBox.Text = dataRecebimentoTextBox.Text; dataVencimentoChequeTextBox.defineEditavel(false); }
            if (Recebimento.nume_modalidade == 05) dataVencimentoChequeTextBox.defineEditavel(true);

            if (!DateTime.TryParse(dataRecebimentoTextBox.Text, out dataBaixa)) return;

            // Interest is skipped when the account already has a "J" entry of value 0 dated today.
            if (!ContaReceberAtual.cash_conta_receber_dedu_acres.Any(
                q => q.tipo_dedu_acres == "J" && q.valo_dedu_acres == 0 && q.data_dedu_acres == DateTime.Today))
            {
                decimal taxaJurosDiarios = 0;
                // Dots in the parameter are turned into commas before parsing in the current
                // culture, so "0.033" is read as 0,033; a rate of 0 or unreadable text applies no
                // interest.
                decimal.TryParse(GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out taxaJurosDiarios);
                if (taxaJurosDiarios > 0)
                    GerenciadorContasReceber.AtualizaJurosIndividual(ContaReceberAtual, taxaJurosDiarios, dataBaixa);
            }

            // The fine is applied in the same way whenever its rate parameter is above zero.
            decimal taxaMultaAtraso = 0;
            decimal.TryParse(GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out taxaMultaAtraso);
            if (taxaMultaAtraso > 0)
                GerenciadorContasReceber.AtualizaMultaIndividual(ContaReceberAtual, taxaMultaAtraso, dataBaixa);

            // The amount proposed is the net value, after interest and fine, minus the receipts in
            // the account's collection, e.g. net 1,050 with 300 received gives 750.
            Recebimento.valo_recebimento = ContaReceberAtual.valo_liquido -
                                           ContaReceberAtual.cash_conta_receber_recebimento.Sum(
                                               p => p.valo_recebimento);
            valorRecebimentoTextBox.Text = string.Format("{0:###,###,##0.00}", Recebimento.valo_recebimento);
        }

        /// <summary>
        /// Called when the rate changes; an unreadable rate leaves both values at 0. Example:
        /// 52,000 reais at 5.20 gives 10,000.00 dollars.
        /// </summary>
        private void CalculaRecebtoDolar(object sender, RoutedEventArgs e)
        {
            ValorPtaxDolar = 0;
            ValorRecebidoDolar = 0;

            decimal.TryParse(valorPtaxDolarTextBox.Text, out ValorPtaxDolar);

            if (ValorPtaxDolar > 0) ValorRecebidoDolar  = (decimal)(Recebimento.valo_recebimento / ValorPtaxDolar);

            valorRecebidoDolarTextBox.Text = string.Format("{0:n2}", ValorRecebidoDolar);
        }

        /// <summary>
        /// Rebuilds the caixa or bank choice for the chosen modality, keeping the previous choice
        /// when the new list still has it.
        /// </summary>
        private void meioDePagamentoComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((meioDePagamentoComboBox.SelectedItem as ItemCaixaCombinacao) == null) return;
            // Remembered before the list changes so the same account can be reselected.
            object contaCadastrada = contaCaixaBancoComboBox.SelectedValue;

            contaCaixaBancoComboBox.Visibility = Visibility.Collapsed;
            vencimentoChequeStackPanel.Visibility = Visibility.Collapsed;

            var codigoMeioDePagamento = sbyte.Parse((meioDePagamentoComboBox.SelectedItem as ItemCaixaCombinacao).chaveNumerica.ToString());

            switch (codigoMeioDePagamento)
            {
                case 1:
                case 14:
                    {
                        contaCaixaBancoComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
                        contaCaixaBancoComboBox.SelectedValue = contaCadastrada;
                        if (contaCaixaBancoComboBox.SelectedIndex < 0)
                            contaCaixaBancoComboBox.SelectedIndex = 0;
                        // With exactly one account the combo is locked on it.
                        contaCaixaBancoComboBox.IsEnabled = !(contaCaixaBancoComboBox.Items.Count == 1);
                        contaCaixaBancoComboBox.Visibility = Visibility.Visible;

                        break;
                    }
                case 2:
                case 3:
                case 4:
                case 19:
                case 20:
                    break;
                // Modalities 2, 3, 4, 7, 19 and 20 show neither the account combo nor the cheque
                // due date.
                case 7:
                    break;
                case 5:
                    vencimentoChequeStackPanel.Visibility = Visibility.Visible;
                    break;
                case 12:
                case 13:
                case 15:
                case 17:
                case 21:
                    {
                        // Modality 13 lists accounts of type "BC"; the others in this case list
                        // type "B".
                        var tipoBancoCaixa = codigoMeioDePagamento == 13 ? "BC" : "B";
                        var listaBancosCaixas = new List<ItemCaixaCombinacao>();
                        var bancosCaixasPermitidos = Cash.Movimento.ContaCorrente.GerenciadorContaCorrente.BancosCaixasPermitidos(tipoBancoCaixa);

                        // When the institution link parameter is S, modalities 15, 17 and 21 keep
                        // only bank accounts whose financial institution is among the items of the
                        // company's payment method for that modality; accounts with no institution
                        // are skipped.
                        if ((codigoMeioDePagamento == 15 || codigoMeioDePagamento == 21 || codigoMeioDePagamento == 17) &&
                            GerenciadorParametros.ObterParametro(EmpresaRegistrada, Parametros.E_VINCULA_MEIO_DE_PAGAMENTO_COM_INSTITUICAO_FINANCEIRA_SN) == "S")
                        {
                            foreach (var itemBancoPermitido in bancosCaixasPermitidos)
                            {
                                var bancoExistente = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == itemBancoPermitido.chaveNumerica);
                                if (GerenciadorObjetos.EstaNuloOuZero(bancoExistente.codi_instituicao_financeira))
                                    continue;

                                var meioPagamento = Contexto.cash_meio_pagamento.FirstOrDefault(p => p.nume_modalidade == codigoMeioDePagamento && p.codi_empresa == EmpresaRegistrada.codi_empresa);
                                if (meioPagamento != null && meioPagamento.cash_meio_pagamento_item.Any(p => p.codi_instituicao_financeira == bancoExistente.codi_instituicao_financeira))
                                    listaBancosCaixas.Add(itemBancoPermitido);
                            }
                        }
                        else
                            listaBancosCaixas = bancosCaixasPermitidos;

                        contaCaixaBancoComboBox.ItemsSource = listaBancosCaixas;

                        contaCaixaBancoComboBox.SelectedValue = contaCadastrada;
                        if (contaCaixaBancoComboBox.SelectedIndex < 0)
                            contaCaixaBancoComboBox.SelectedIndex = 0;

                        contaCaixaBancoComboBox.IsEnabled = !(contaCaixaBancoComboBox.Items.Count == 1);
                        contaCaixaBancoComboBox.Visibility = Visibility.Visible;
                        break;
                    }
            }
        }

        /// <summary>
        /// The title carries the access point and operator names cut to 12 characters, the account
        /// code and, when above 0, the invoice number; the receipt is printed for the stored NSU.
        /// </summary>
        private void ComprovanteTefButtonOnClick(object sender, RoutedEventArgs e)
        {
            var titulo = "PDV:" + TrataString.Trunca(PontoDeAcesso.nome_ponto_de_acesso, 12) + "  Oper.:" + TrataString.Trunca(UsuarioRegistrado.nome_usuario, 12) +
                         " Cta.Receber:" + ContaReceberAtual.codi_conta_receber + (ContaReceberAtual.nume_nfe > 0 ? "  NF:" + ContaReceberAtual.nume_nfe : "");
            GerenciadorTef.ImprimirComprovanteMeioEletronico(titulo, Recebimento.nume_nsu_meio_eletronico);
        }
    }
}
