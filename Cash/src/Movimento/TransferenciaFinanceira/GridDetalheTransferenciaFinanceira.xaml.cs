/*
 * Edits one financial transfer, moving a value from a bank or cash account ("C") or a daily cash
 * register ("D") to a bank or cash account, a daily cash register, or a received check ("H"). It
 * plugs into a parent DetalheBase through IDetalheGrid. Before saving, AntesDeGravar validates the
 * form and builds the ledger entries: a debit or cash exit for the origin, plus a credit, cash
 * entry or received check for the destination. It attaches them to the current transfer, and
 * TratarDebitoFuncionario then adds or removes a payroll debit. After the first save,
 * DepoisDeGravar writes the transfer key into each generated entry's document number, saves again
 * and may open a print dialog. Two public flags, set by the accounting and payroll buttons and
 * cleared on end or cancel, turn a save into a partial edit that skips most of this work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cash.Cadastro.Financeiro.EmitenteCheque;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ChequesRecebidos;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.Transferencias;
using Cash.Movimento.Transferencias.Relatorios;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;
using TrataString = Titanium.Utilitarios.TrataString;

namespace Cash.Movimento.TransferenciaFinanceira
{
    /// <summary>
    /// Interaction logic for GridDetalheTransferenciaFinanceira.xaml
    /// </summary>
    public partial class GridDetalheTransferenciaFinanceira : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Static, so every instance shares it, and the constructor overwrites it with
        /// DetalheTransferenciaFinanceira.View. All handlers read the transfer being edited from
        /// View.CurrentItem. Handlers that may fire during InitializeComponent, before View is
        /// assigned, guard against a null View.
        /// </summary>
        private static BindingListCollectionView View;
        /// <summary>
        /// Entity context passed in by the caller. Generated entries are attached to its objects,
        /// DepoisDeGravar calls SaveChanges on it, and TratarDebitoFuncionario deletes payroll rows
        /// from it.
        /// </summary>
        private readonly CashEntidades Contexto;
        /// <summary>
        /// Set by debitarFichaFuncButton_Click. AntesDeGravar then only runs the branch check and
        /// TratarDebitoFuncionario, and DepoisDeGravar only releases locks. AlteracaoEncerrada and
        /// AoCancelar reset it to false.
        /// </summary>
        public bool EstaAlterandoDebitoFuncionario;
        /// <summary>
        /// Set by contabilidadeButton_Click. Save then only checks the two accounting branches and
        /// returns true in both hooks. Reset by AlteracaoEncerrada and AoCancelar.
        /// </summary>
        public bool EstaAlterandoContabilidade;

        public Enum PermissaoTela
        {
            get { return Permissoes.Cash_Movimento_ContaCorrenteTL; }
        }

        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// DataContext is set to the transfer entity set before InitializeComponent, so bindings
        /// created there already have a source. View is copied only after the controls exist.
        /// </summary>
        public GridDetalheTransferenciaFinanceira(CashEntidades contexto)
        {
            Contexto = contexto;
            DataContext = Contexto.cash_conta_corrente_transferencia;
            ErrosValidacao = new List<string>();
            InitializeComponent();
            View = DetalheTransferenciaFinanceira.View;
        }

        /// <summary>
        /// InicializaNovo focuses this date box once it becomes visible.
        /// </summary>
        public UIElement PrimeiroCampo
        {
            get { return dataTransferenciaTextBox; }
        }

        public BindingListCollectionView ViewAtual
        {
            get { return View; }
        }

        public Panel ContainerCampos
        {
            get { return camposGrid; }
        }

        /// <summary>
        /// Runs when the control loads. The relationship list is filled before the early return, so
        /// it is loaded even when the view has no current transfer. The rest of the method needs a
        /// current item.
        /// </summary>
        private void GridDetalheTransferencia_OnLoaded(object sender, RoutedEventArgs e)
        {
            contaContabilStackPanel.Visibility = Login.UtilizaContabilidade ? Visibility.Visible : Visibility.Collapsed;

            // Lists only active relationships whose type string contains "F".
            relacionamentoComboBox.ItemsSource =
                new RelacionamentosItem(
                    p => p.tipo_relacionamento.Contains("F") && p.stat_ativo,
                    ""
                    ).ListaItens;

            // Stops when there is no current item or it is not a transfer.
            if (!(View.CurrentItem is cash_conta_corrente_transferencia currentItem))
                return;

            // The selected value is kept because replacing ItemsSource can drop the selection. It
            // is put back after the new list is assigned.
            var codigoSelecionado = tipoDestinoComboBox.SelectedValue;
            var lista = new TipoBancoOuCaixaItem().ListaItens;
            // "H" (received check) is not part of the bank or cash type list, so it is appended
            // here. tipoDestinoComboBox_SourceUpdated and AntesDeGravar both branch on this code.
            lista.Add(new ItemCaixaCombinacao { chaveCaractere = "H", texto = "Cheque Recebido" });
            tipoDestinoComboBox.ItemsSource = lista;
            tipoDestinoComboBox.SelectedValue = codigoSelecionado;

            // A saved transfer that already has its own check as origin shows the checkbox ticked,
            // which also fires chequeEmitidoCheckBox_Checked.
            if (currentItem.cash_cheque_proprio_origem != null)
                chequeEmitidoCheckBox.IsChecked = true;

            // Called with null arguments. That handler acts only while the view is adding a new
            // item, so for a saved transfer this call changes nothing.
            bancoCaixaDestinoComboBox_OnSourceUpdated(null, null);

            // Only the first payroll entry is considered. The employee panel stays collapsed
            // unless such an entry exists.
            var folha = currentItem.cash_folha_pagamento.FirstOrDefault();
            funcionarioDebitoStackPanel.Visibility = Visibility.Collapsed;
            if (folha != null)
            {
                dataDebitoFuncionarioTextBox.Text = folha.data_lancamento.Value.ToShortDateString();
                funcionarioDebitoStackPanel.Visibility = Visibility.Visible;
                codigoSelecionado = funcionarioDebitoComboBox.SelectedValue;
                // The third argument is true unless the company parameter (Titanium.Parametros)20
                // equals "S". Employees whose status is "D" are left out.
                funcionarioDebitoComboBox.ItemsSource =
                    new FuncionariosItem(
                        p => p.stat_funcionario != "D",
                        "",
                        GerenciadorParametros.ObterParametro(
                            Login.EmpresaRegistrada,
                            (Titanium.Parametros)20) != "S").
                        ListaItens;
                funcionarioDebitoComboBox.SelectedValue = codigoSelecionado;
            }

            relacionamentoComboBox.ItemsSource =
                new RelacionamentosItem(
                    p => p.tipo_relacionamento.Contains("F") && p.stat_ativo,
                    ""
                    ).ListaItens;
        }

        /// <summary>
        /// AddNew creates the new transfer and makes it the view's current item, so every later
        /// View.CurrentItem read refers to it. Defaults: value zero, the logged company,
        /// destination type "C", the check panel disabled and no payroll debit.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var novoItem = (cash_conta_corrente_transferencia) View.AddNew();
            var item = (cash_conta_corrente_transferencia) itemPrevio;
            novoItem.valo_movimento = 0;
            novoItem.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // The date is taken from the previous item when there is one. A first insert, with
            // itemPrevio null, gets today.
            novoItem.data_movimento = item == null ? DateTime.Today : item.data_movimento;
            novoItem.tipo_destino = "C";
            chequeStackPanel.IsEnabled = false;
            novoItem.stat_debita_ficha_funcionario = false;
            // O Focus é dado depois de carregado o Grid
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }

        /// <summary>
        /// Returning false blocks the save and leaves focus on the offending field. The branch
        /// check runs in every mode. In normal mode the method validates, builds the origin and
        /// destination entries in that order, stamps the user, and finally delegates to
        /// TratarDebitoFuncionario.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_conta_corrente_transferencia;

            // The accounting panel is visible only when Login.UtilizaContabilidade is set. A
            // branch of 0 counts as not filled in.
            if (contaContabilStackPanel.Visibility == Visibility.Visible)
            {
                if (itemAtual.nume_filial_contabil_origem == 0)
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", informe a  Filial de Origem.",
                        CorFundo.VERMELHO);
                    filialOrigemTextBox.Focus();
                    return false;
                }
                if (itemAtual.nume_filial_contabil_destino == 0)
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario + ", informe a  Filial de Destino.",
                        CorFundo.VERMELHO);
                    filialDestinoTextBox.Focus();
                    return false;
                }
            }
            // In accounting-only mode nothing else is checked. In payroll-only mode only the
            // payroll debit is rebuilt.
            if (EstaAlterandoContabilidade)
                return true;
            else if (EstaAlterandoDebitoFuncionario)
            {
                return TratarDebitoFuncionario(itemAtual);
            }
            else
            {

                // Zero and negative values are refused, for example 0.00 or -5.00.
                if (itemAtual.valo_movimento <= 0.00m)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", o valor da transferência não pode ser menor ou igual a 0,00. Por favor, verifique.",
                         CorFundo.LARANJA);
                    valorMovimentoTextBox.Focus();
                    return false;
                }
                // Refuses a future date and, for any date other than today, asks the user to
                // confirm.
                if (!validaDataLancamento())
                {
                    return false;
                }
                // An account missing from cash_banco_caixa gives an empty description instead of
                // an exception. The description is the reduced code, a space, then the name.
                var bancoOrigem =
                    Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == itemAtual.codi_banco_caixa_origem);
                var bancoDestino =
                    Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == itemAtual.codi_banco_caixa_destino);
                var descricaoOrigem = bancoOrigem == null ? "" : bancoOrigem.nume_codigo_reduzido + " " +
                                                                 bancoOrigem.nome_banco_caixa;
                var descricaoDestino = bancoDestino == null ? "" : bancoDestino.nume_codigo_reduzido + " " +
                                                                   bancoDestino.nome_banco_caixa;
                // Despite its name, this variable holds the history text for the origin entries.
                // For a destination described as "12 CAIXA" and a history "ALUGUEL", the text is
                // "TRANSF. P/ 12 CAIXA ALUGUEL". It is reassigned below for the destination side.
                var codigoReduzidoDestino = "TRANSF. P/ " + descricaoDestino;
                codigoReduzidoDestino += " " + itemAtual.hist_movimento;
                //conta corrente origem
                if (itemAtual.tipo_origem == "C")
                {
                    // Se for cheque emitido por Caixa
                    if (chequeEmitidoCheckBox.IsChecked.Value)
                    {
                        // Paying by own check needs a relationship, an issuer and a check number
                        // that parses as Int32. Each check moves focus to its field and stops the
                        // save.
                        if (relacionamentoComboBox.SelectedIndex < 0)
                        {
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar um relacionamento.",
                                CorFundo.AZUL);
                            relacionamentoComboBox.Focus();
                            return false;
                        }

                        // The cast requires SelectedValue to hold a boxed short. Any other boxed
                        // type throws InvalidCastException.
                        var codigoRelacionamento = (short)relacionamentoComboBox.SelectedValue;

                        if (emitenteComboBox.SelectedIndex < 0)
                        {
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario + ", é necessário indicar um emitente.",
                                CorFundo.AZUL);
                            emitenteComboBox.Focus();
                            return false;
                        }

                        var codigoEmitente = (short)emitenteComboBox.SelectedValue;

                        var numero = 0;
                        if (!Int32.TryParse(numeroChequeTextBox.Text, out numero))
                        {
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario + ", O número de cheque informado não é válido.",
                                CorFundo.LARANJA);
                            numeroChequeTextBox.Focus();
                            return false;
                        }

                        // Issue, clearing and due dates all take the transfer date. The payee name
                        // comes from the chosen relationship, and the description reuses the
                        // origin history text.
                        var novoCheque = new cash_cheque_proprio
                        {
                            data_emissao = itemAtual.data_movimento.Value,
                            data_compensacao = itemAtual.data_movimento.Value,
                            data_vencimento = itemAtual.data_movimento.Value,
                            codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                            codi_relacionamento = codigoRelacionamento,
                            codi_banco_caixa = itemAtual.codi_banco_caixa_origem.Value,
                            codi_cheque_proprio_emitente = codigoEmitente,
                            nume_cheque_proprio = numero,
                            nome_favorecido = Contexto.geral_relacionamento.First(p => p.codi_relacionamento == codigoRelacionamento)
                                              .nome_razao_social,
                            valo_cheque_proprio = itemAtual.valo_movimento,
                            tipo_favorecido = "R",
                            stat_cancelado = false,
                            stat_impresso = true,
                            desc_cheque_proprio = codigoReduzidoDestino
                        };

                        // In this case the origin ledger entry is the one GeraContaCorrente
                        // produces for the check. No separate cash_conta_corrente_origem is
                        // created.
                        itemAtual.cash_cheque_proprio_origem = novoCheque;
                        novoCheque.cash_conta_corrente.Add(
                            GerenciadorContaCorrente.GeraContaCorrente(novoCheque, Contexto));
                    }
                    else
                    {
                        //Cria um lançamento de débito ao banco de origem
                        var lancamentoContaOrigem = new cash_conta_corrente
                        {
                            tipo_movimento = "D",
                            data_movimento = itemAtual.data_movimento,
                            codi_banco_caixa = itemAtual.codi_banco_caixa_origem.Value,
                            tipo_origem_favorecido = "T",
                            tipo_conta_origem = "T",
                            nome_origem_favorecido = ("DESTINO " + descricaoDestino).PadRight(45).Substring(0, 45),
                            valo_movimento = itemAtual.valo_movimento,
                            codi_empresa = itemAtual.codi_empresa.Value,
                            hist_movimento = TrataString.Trunca(codigoReduzidoDestino, 150),
                            nume_documento = "TRANSF."
                        };
                        // The plain debit is attached as the origin entry when no check is issued.
                        itemAtual.cash_conta_corrente_origem = lancamentoContaOrigem;
                    }
                }
                else if (itemAtual.tipo_origem == "D")
                {
                    // ObterOuAbrirCaixaAtual returns the cash control code for the register and
                    // date. Any value below 1 stops the save, but only -3 shows a message; other
                    // non-positive codes fail without one.
                    var codigoCaixaDiario = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(
                        Contexto,
                        itemAtual.codi_banco_caixa_origem.GetValueOrDefault(),
                        itemAtual.data_movimento.Value);
                    if (codigoCaixaDiario < 1)
                    {
                        if (codigoCaixaDiario == -3)
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario +
                                ", não há Movimento de Caixa ABERTO para vincular o Recebimento.",
                                CorFundo.LARANJA);
                        return false;
                    }
                    //Cria lançamento a débito no caixa diário
                    var lancamentoCaixaOrigem = new cash_caixa_diario
                    {
                        codi_caixa_diario_controle = codigoCaixaDiario,
                        data_movimento = itemAtual.data_movimento,
                        tipo_movimento = "S",
                        tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TransferenciaFinanceira,
                        valo_movimento = itemAtual.valo_movimento,
                        nume_documento = "TRANSF.",
                        hist_movimento = TrataString.Trunca(codigoReduzidoDestino, 150)
                    };

                    itemAtual.cash_caixa_diario_origem = lancamentoCaixaOrigem;
                }

                // The same variable now holds the destination history, "TRANSF. DE " plus the
                // origin description and the history, cut to 150 characters.
                codigoReduzidoDestino = "TRANSF. DE " + descricaoOrigem;
                codigoReduzidoDestino += " " + itemAtual.hist_movimento;
                codigoReduzidoDestino = TrataString.Trunca(codigoReduzidoDestino, 150);

                //conta corrente destino
                if (itemAtual.tipo_destino == "C")
                {
                    // A destination account flagged as requiring an employee debit refuses the
                    // save while codi_funcionario is null or zero. This check runs before
                    // TratarDebitoFuncionario.
                    if (bancoDestino.exig_debito_funcionario.EhVerdadeiro() &&
                        itemAtual.codi_funcionario.EstaNuloOuZero())
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Conta " + descricaoDestino + "\nexige Funcionário p/ Débito na Ficha", CorFundo.AZUL);
                        bancoCaixaDestinoComboBox.Focus();
                        return false;
                    }

                    //Cria um lançamento de cedito ao banco de destino
                    var lancamentoContaDestino = new cash_conta_corrente
                    {
                        tipo_movimento = "C",
                        data_movimento = itemAtual.data_movimento,
                        codi_banco_caixa = itemAtual.codi_banco_caixa_destino.Value,
                        tipo_origem_favorecido = "T",
                        tipo_conta_origem = "T",
                        nome_origem_favorecido = ("ORIGEM " + descricaoOrigem).PadRight(45).Substring(0, 45),
                        valo_movimento = itemAtual.valo_movimento,
                        codi_empresa = itemAtual.codi_empresa.Value,
                        nume_documento = "TRANSF.",
                        hist_movimento = TrataString.Trunca(codigoReduzidoDestino, 150),
                    };
                    itemAtual.cash_conta_corrente_destino = lancamentoContaDestino;
                }
                else if (itemAtual.tipo_destino == "D")
                {
                    // Same rules as the origin register: codes below 1 abort the save and only -3
                    // is explained to the user.
                    var codigoCaixaDiario = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(
                        Contexto,
                        itemAtual.codi_banco_caixa_destino.GetValueOrDefault(),
                        itemAtual.data_movimento.Value);
                    if (codigoCaixaDiario < 1)
                    {
                        if (codigoCaixaDiario == -3)
                            MensagemAlerta.Exibe(
                                Login.UsuarioRegistrado.nome_usuario +
                                ", não há Movimento de Caixa ABERTO para vincular o Recebimento.",
                                CorFundo.LARANJA);
                        return false;
                    }
                    //Cria lançamento a crédito no caixa diário
                    var lancamentoCaixaDestino = new cash_caixa_diario
                    {
                        codi_caixa_diario_controle = codigoCaixaDiario,
                        data_movimento = itemAtual.data_movimento,
                        tipo_movimento = "E",
                        tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TransferenciaFinanceira,
                        valo_movimento = itemAtual.valo_movimento,
                        nume_documento = "TRANSF.",
                        hist_movimento = TrataString.Trunca(codigoReduzidoDestino, 150)
                    };

                    itemAtual.cash_caixa_diario_destino = lancamentoCaixaDestino;
                }
                else if (itemAtual.tipo_destino == "H")
                {
                    // The received check starts with code 0, the transfer value and history, and a
                    // single apportionment row. That row takes the whole value to
                    // nume_conta_debito_destino, which the destination-type handler set from a
                    // company parameter.
                    var chequeRecebido = new cash_cheque_recebido();
                    chequeRecebido.codi_cheque = 0;
                    chequeRecebido.valo_cheque = itemAtual.valo_movimento;
                    chequeRecebido.obse_cheque = itemAtual.hist_movimento;
                    chequeRecebido.cash_cheque_recebido_rateio.Add(new cash_cheque_recebido_rateio
                    {
                        codi_conta_radar = itemAtual.nume_conta_debito_destino,
                        valo_rateio = itemAtual.valo_movimento
                    });
                    var detalheCheque = new DetalheChequesRecebidos(Contexto, chequeRecebido);
                    new Popup(detalheCheque, Window.GetWindow(this)).ShowDialog();
                    // Success is read from the static
                    // GridDetalheChequesRecebidos.CodiChequeGravado after the modal dialog closes.
                    // A value of 0 means no check was recorded and the save is refused.
                    if (GridDetalheChequesRecebidos.CodiChequeGravado == 0)
                    {
                        MensagemAlerta.Exibe(
                            Login.UsuarioRegistrado.nome_usuario + ", o dados do Cheque estão incompletos.",
                            CorFundo.LARANJA);
                        return false;
                    }
                    itemAtual.codi_cheque_recebido_destino =
                        GridDetalheChequesRecebidos.CodiChequeGravado;
                }

                // The responsible-user stamp is the user code padded to 3 digits, a dash, up to 15
                // characters of the user name, a space and the current date and time. For example,
                // code 7 gives a stamp starting "007-".
                itemAtual.usua_responsavel = Login.UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" +
                                             TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 15) + " " +
                                             DateTime.Now;

                // Runs last, so a payroll validation failure still blocks the save after all
                // entries were attached.
                return TratarDebitoFuncionario(itemAtual);
            }
        }

        /// <summary>
        /// Called after the first save, when the transfer has its key. In payroll-only mode it
        /// releases the locks held by the current user on the transfer. In normal mode it rewrites
        /// document numbers and saves a second time.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            if (EstaAlterandoContabilidade)
                return true;
            else if (EstaAlterandoDebitoFuncionario)
            {
                Trava.LiberaTravas(View.CurrentItem as cash_conta_corrente_transferencia,
                    Login.UsuarioRegistrado.codi_usuario);
                return true;
            }
            else
            {
                var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
                var numeroDocumento = "TRANSF\u00A0" + currentItem.codi_conta_corrente_transferencia;
                // Only the entries that AntesDeGravar attached are non-null, so each one is
                // updated independently.
                if (currentItem.cash_conta_corrente_origem != null)
                    currentItem.cash_conta_corrente_origem.nume_documento = numeroDocumento;
                if (currentItem.cash_caixa_diario_origem != null)
                    currentItem.cash_caixa_diario_origem.nume_documento = numeroDocumento;
                if (currentItem.cash_conta_corrente_destino != null)
                    currentItem.cash_conta_corrente_destino.nume_documento = numeroDocumento;
                if (currentItem.cash_caixa_diario_destino != null)
                    currentItem.cash_caixa_diario_destino.nume_documento = numeroDocumento;
                Contexto.SaveChanges();

                // Deve ser gerada CTF impressa.
                if (
                    GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIME_AP_CTF_CCR_E_CONTROLES_DE_LANCAMENTOS_FINANCEIROS_SN) ==
                    "S")
                {
                    try
                    {
                        var dlg = new SelecaoDocumentoTransferencia(currentItem, Contexto)
                        {
                            Owner = Window.GetWindow(this)
                        };
                        dlg.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        ExcecaoValrazo.mostrarMensagem("Falha ao imprimir todas a CTFs imediatamente após a inclusão da Transferência", null, ex, false);
                    }

                    GerenciadorMemoria.LimpaLixo();
                }
                
                return true;
            }
        }

        /// <summary>
        /// Hides the parent's save and alter buttons, leaves both partial-edit modes, and restores
        /// the "F" shortcut that debitarFichaFuncButton_Click clears.
        /// </summary>
        public void AlteracaoEncerrada()
        {
            var detalheBase = TreeHelper.TryFindParent<DetalheBase>(this);
            var gravarButton = detalheBase.gravarButton;
            var alterarButton = detalheBase.alterarButton;
            Visibility mostra = Visibility.Collapsed;
            alterarButton.Visibility = mostra;
            gravarButton.Visibility = mostra;
            EstaAlterandoDebitoFuncionario = EstaAlterandoContabilidade = false;
            debitarFichaFuncButton.Atalho = "F";
        }

        /// <summary>
        /// Performs the same reset as AlteracaoEncerrada and returns true, so the cancel always
        /// proceeds.
        /// </summary>
        public bool AoCancelar()
        {
            var detalheBase = TreeHelper.TryFindParent<DetalheBase>(this);
            var gravarButton = detalheBase.gravarButton;
            var alterarButton = detalheBase.alterarButton;
            Visibility mostra = Visibility.Collapsed;
            alterarButton.Visibility = mostra;
            gravarButton.Visibility = mostra;
            EstaAlterandoDebitoFuncionario = EstaAlterandoContabilidade = false;
            debitarFichaFuncButton.Atalho = "F";
            return true;
        }

        /// <summary>
        /// No check is made before editing or inserting starts.
        /// </summary>
        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        /// <summary>
        /// On an origin change, the origin account's next check number fills the check field. Its
        /// accounting branch and account are copied into the transfer. The destination list is then
        /// rebuilt so the new origin can be excluded from it.
        /// </summary>
        private void bancoCaixaOrigemComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
            if (currentItem.codi_banco_caixa_origem.HasValue)
            {
                var codigoBanco = currentItem.codi_banco_caixa_origem;
                var banco = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == codigoBanco);
                numeroChequeTextBox.Text = banco.nume_cheque_proximo.ToString();
                currentItem.nume_filial_contabil_origem = banco.codi_empresa_radar;
                currentItem.nume_conta_credito_origem = banco.codi_conta_radar;
            }
            tipoDestinoComboBox_SourceUpdated(null, null);
        }

        /// <summary>
        /// Opens the issuer list as a modal popup, passing emitenteComboBox and EmitenteChequeItem
        /// as its return settings.
        /// </summary>
        private void EmitentePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaEmitenteCheque
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = emitenteComboBox,
                    TipoComboBoxItem = typeof(EmitenteChequeItem)
                }
            };
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Uses relationship type 'F', matching the "F" filter on the relationship combo.
        /// </summary>
        private void RelacionamentoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaRelacionamentos('F')
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = relacionamentoComboBox,
                    TipoComboBoxItem = typeof(RelacionamentosItem)
                }
            };
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Three outcomes: a future date shows a message and fails; a past date asks a Yes/No
        /// question and fails unless Yes; today passes. With a null date the lifted &gt; comparison
        /// is false and != is true, so the question is asked.
        /// </summary>
        private bool validaDataLancamento()
        {
            var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
            if (currentItem.data_movimento > DateTime.Today)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data futura recusada.",
                    CorFundo.AZUL);
                dataTransferenciaTextBox.Focus();
                return false;
            }
            if (currentItem.data_movimento != DateTime.Today)
            {
                var result =
                    MessageBox.Show(
                        "ATENÇÃO! A data da Transferência é diferente da data atual. Confirma esse lançamento?",
                        "Confirmação", MessageBoxButton.YesNo);
                if (result != MessageBoxResult.Yes)
                {
                    dataTransferenciaTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the date as soon as the origin type gets focus, and sends focus back to the date
        /// field when the check fails.
        /// </summary>
        private void tipoOrigemComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!validaDataLancamento())
                dataTransferenciaTextBox.Focus();
        }

        /// <summary>
        /// Rebuilds the destination account choices for the current destination type. The null
        /// guards cover calls made while the control is still being built and calls from other
        /// handlers.
        /// </summary>
        private void tipoDestinoComboBox_SourceUpdated(object sender, SelectionChangedEventArgs e)
        {
            if (View == null || View.CurrentItem == null || bancoCaixaDestinoComboBox == null)
                return;

            var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
            // Only the destination codes C, D and H are handled; a null type returns early.
            if (currentItem.tipo_destino == null || !"CDH".Contains(currentItem.tipo_destino))
                return;

            object codigoBancoSelecionado;
            // A received-check destination hides the account picker with Hidden, which keeps its
            // layout space. It clears the destination account and sets the debit account from a
            // company parameter. A parameter that does not parse as int leaves codiReduzido at 0.
            if (currentItem.tipo_destino.Equals("H"))
            {
                bancoCaixaDestinoStackPanel.Visibility = Visibility.Hidden;
                int codiReduzido = 0;
                int.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DA_CONTA_DE_CHEQUES_RECEBIDOS_NO_RADAR_CONTABIL), out codiReduzido);
                currentItem.codi_banco_caixa_destino = null;
                currentItem.nume_conta_debito_destino = codiReduzido;
            }
            else
            {
                // The current choice is kept so it can be restored after the list is replaced.
                codigoBancoSelecionado = bancoCaixaDestinoComboBox.SelectedValue;
                if (currentItem.tipo_destino.Equals("C"))
                {
                    // When both sides are bank or cash accounts, the origin account is removed
                    // from the destinations so a transfer cannot go to its own source.
                    var destinosPremitidos = GerenciadorContaCorrente.BancosCaixasPermitidos("BC");
                    if (currentItem.tipo_origem == "C")
                    {
                        var caixaDestinoRemovido = destinosPremitidos.FirstOrDefault(
                            p => p.chaveNumerica == currentItem.codi_banco_caixa_origem.GetValueOrDefault(0));
                        if (caixaDestinoRemovido != null)
                            destinosPremitidos.Remove(caixaDestinoRemovido);
                    }
                    bancoCaixaDestinoComboBox.ItemsSource = destinosPremitidos;
                }
                else if (currentItem.tipo_destino.Equals("D"))
                {
                    // The same exclusion applies between daily cash registers when both sides are
                    // "D".
                    var destinosPremitidos = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
                    if (currentItem.tipo_origem == "D")
                    {
                        var caixaDestinoRemovido = destinosPremitidos.FirstOrDefault(
                            p => p.chaveNumerica == currentItem.codi_banco_caixa_origem.GetValueOrDefault(0));
                        if (caixaDestinoRemovido != null)
                            destinosPremitidos.Remove(caixaDestinoRemovido);
                    }
                    bancoCaixaDestinoComboBox.ItemsSource = destinosPremitidos;
                }
                bancoCaixaDestinoStackPanel.Visibility = Visibility.Visible;
                // With exactly one choice the combo is disabled. The first item is selected first,
                // then the previous value is restored. If that value is gone, for example because
                // it is now the origin, selection falls back to index 0.
                bancoCaixaDestinoComboBox.IsEnabled = bancoCaixaDestinoComboBox.Items.Count != 1;
                bancoCaixaDestinoComboBox.SelectedIndex = 0;
                if (codigoBancoSelecionado != null)
                {
                    bancoCaixaDestinoComboBox.SelectedValue = codigoBancoSelecionado;
                    if (bancoCaixaDestinoComboBox.SelectedIndex < 0)
                        bancoCaixaDestinoComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Ticking own-check payment enables the check fields and moves focus to the check number.
        /// </summary>
        private void chequeEmitidoCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            chequeStackPanel.IsEnabled = true;
            numeroChequeTextBox.Focus();
        }

        private void chequeEmitidoCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            chequeStackPanel.IsEnabled = false;
            obse_documentoTextBox.Focus();
        }

        /// <summary>
        /// On an origin type change: "C" loads bank and cash accounts and shows the check controls.
        /// "D" loads daily cash registers, hides the check controls and clears any own-check
        /// origin. Any other value leaves an empty list.
        /// </summary>
        private void tipoOrigemComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (View == null || View.CurrentItem == null)
                return;

            var codigoSelecionado = bancoCaixaOrigemComboBox.SelectedValue;
            var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
            var origensPermitidos = new List<ItemCaixaCombinacao>();
            switch (currentItem.tipo_origem)
            {
                case "C":
                    currentItem.codi_conta_corrente_origem = null;
                    origensPermitidos = GerenciadorContaCorrente.BancosCaixasPermitidos("BC");
                    tipoDestinoComboBox.IsEnabled = true;
                    chequeStackPanel.Visibility = Visibility.Visible;
                    chequeEmitidoCheckBox.Visibility = Visibility.Visible;
                    break;
                case "D":
                    currentItem.codi_conta_corrente_origem = null;
                    currentItem.codi_cheque_proprio_origem = null;
                    chequeStackPanel.Visibility = Visibility.Collapsed;
                    chequeEmitidoCheckBox.Visibility = Visibility.Collapsed;
                    origensPermitidos = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
                    break;
            }
            bancoCaixaOrigemComboBox.ItemsSource = origensPermitidos;
            // A read-only combo keeps its enabled state. Otherwise it is enabled only when there
            // is more than one choice.
            if (!bancoCaixaOrigemComboBox.IsReadOnly)
                bancoCaixaOrigemComboBox.IsEnabled = bancoCaixaOrigemComboBox.Items.Count > 1;
            // The previous selection is restored when it is still in the new list; otherwise the
            // first item is selected.
            bancoCaixaOrigemComboBox.SelectedValue = codigoSelecionado;
            if (bancoCaixaOrigemComboBox.SelectedIndex < 0)
                bancoCaixaOrigemComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The null guard covers the Checked event firing during InitializeComponent, before the
        /// panel field is assigned. When the date still shows the empty mask "__/__/____", it
        /// defaults to the transfer date text.
        /// </summary>
        private void debitaFuncionarioCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (funcionarioDebitoStackPanel == null)
                return;

            funcionarioDebitoStackPanel.Visibility = Visibility.Visible;
            var valorSelecionado = funcionarioDebitoComboBox.SelectedValue;
            funcionarioDebitoComboBox.ItemsSource =
                new FuncionariosItem(
                    p => p.stat_funcionario != "D",
                    "",
                    GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, (Titanium.Parametros)20) != "S").
                    ListaItens;
            funcionarioDebitoComboBox.SelectedValue = valorSelecionado;
            if (dataDebitoFuncionarioTextBox.Text == "__/__/____")
                dataDebitoFuncionarioTextBox.Text = dataTransferenciaTextBox.Text;
            funcionarioDebitoComboBox.Focus();

        }

        /// <summary>
        /// Clearing the checkbox empties the debit date and employee selection, so a later save
        /// sees no employee.
        /// </summary>
        private void debitaFuncionarioCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (funcionarioDebitoStackPanel != null)
            {
                funcionarioDebitoStackPanel.Visibility = Visibility.Collapsed;
                dataDebitoFuncionarioTextBox.Text = "";
                funcionarioDebitoComboBox.SelectedValue = null;
            }
        }

        /// <summary>
        /// Opens the employee list as a modal popup, passing funcionarioDebitoComboBox and
        /// FuncionariosItem as its return settings.
        /// </summary>
        private void funcionarioDebitoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var lista = new ListaFuncionarios
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = funcionarioDebitoComboBox,
                    TipoComboBoxItem = typeof(FuncionariosItem)
                }
            };
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Prints the document for the transfer currently shown in the view.
        /// </summary>
        private void CTFButton_OnClick(object sender, RoutedEventArgs e)
        {
            RelatorioWindowAsync.ImprimeCTF(Contexto, View.CurrentItem as cash_conta_corrente_transferencia, "");
        }

        /// <summary>
        /// Starts payroll-only editing of a saved transfer. It needs the debit panel visible, an
        /// estornado code of 0, and the change-payroll-debit permission. It then blocks refresh of
        /// the first ListaBase in the owner window, unlocks the three payroll fields and puts the
        /// parent in edit mode with the save button visible.
        /// </summary>
        private void debitarFichaFuncButton_Click(object sender, RoutedEventArgs e)
        {
            var currentItem = View.CurrentItem as cash_conta_corrente_transferencia;
            if(debitoFuncionarioStackPanel.Visibility == Visibility.Visible && currentItem.codi_conta_corrente_transferencia_estornado 
                == 0 && currentItem.codi_conta_corrente_transferencia_estornado == 0)
            {
                if (!GerenciadorPermissoes.UsuarioAtualPossui(
                    Permissoes.Cash_Movimento_AlteraEnvioDeDebitoParaFichaDeFuncionarioSN,
                    TipoPermissao.Sim))
                {
                    MensagemAlerta.Exibe(
                        Login.UsuarioRegistrado.nome_usuario +
                        ", você não tem permissão para alterar o Envio de Débito para a Ficha de Funcinários",
                        CorFundo.AZUL);
                    return;
                }
                EstaAlterandoDebitoFuncionario = true;
                var lista = Window.GetWindow(this).Owner.FindChildren<ListaBase>().FirstOrDefault();
                if (lista != null)
                    lista.ImpedeAtualizacaoLista = true;

                debitaFuncionarioCheckBox.defineEditavel(true);
                funcionarioDebitoComboBox.defineEditavel(true);
                dataDebitoFuncionarioTextBox.defineEditavel(true);

                TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = true;
                TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo = false;

                TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;

                // The shortcut is cleared while editing. AlteracaoEncerrada and AoCancelar set it
                // back to "F".
                debitarFichaFuncButton.Atalho = "";

                debitaFuncionarioCheckBox.Focus();
            }
        }

        /// <summary>
        /// Keeps at most one payroll entry per transfer in step with the form. When
        /// debitoFuncionarioStackPanel is not visible the debit flag is forced off. With the flag
        /// on, the first existing entry is updated or a new one is created; with it off, any
        /// existing entry is removed and deleted, and codi_funcionario is set to 0.
        /// </summary>
        private bool TratarDebitoFuncionario(cash_conta_corrente_transferencia itemAtual)
        {
            if (debitoFuncionarioStackPanel.Visibility != Visibility.Visible)
                itemAtual.stat_debita_ficha_funcionario = false;
            if (itemAtual.stat_debita_ficha_funcionario)
            {
                if (funcionarioDebitoComboBox.SelectedValue == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", selecione corretamente o Funcionário.",
                        CorFundo.LARANJA);
                    funcionarioDebitoComboBox.Focus();
                    return false;
                }

                DateTime dataDebitoFuncionario;
                // A date that does not parse leaves DateTime.MinValue. Any transfer date is later
                // than that, so the user is asked to confirm an earlier debit date.
                DateTime.TryParse(dataDebitoFuncionarioTextBox.Text,
                    out dataDebitoFuncionario);

                if (itemAtual.data_movimento > dataDebitoFuncionario)
                    if (MensagemAlerta.Pergunta(
                        Login.UsuarioRegistrado.nome_usuario +
                        ", você confirma a Data do débito na Ficha do Funcionário anterior à data da Transferência ?",
                        CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    {
                        dataDebitoFuncionarioTextBox.Focus();
                        return false;
                    }

                // Payroll event number 10 supplies the event code. When no such event exists, code
                // 0 is stored.
                var codigoEventoFichaFuncionario =
                    Contexto.cash_evento_folha_pagamento.FirstOrDefault(
                        p => p.nume_evento == 10);
                var lancamentoFichaFuncionario =
                    itemAtual.cash_folha_pagamento.FirstOrDefault();
                var novoLcto = false;
                if (lancamentoFichaFuncionario == null)
                {
                    lancamentoFichaFuncionario = new cash_folha_pagamento();
                    novoLcto = true;
                }
                lancamentoFichaFuncionario.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
                // The selected employee value is parsed through its string form, so it must hold a
                // value that fits in a short.
                lancamentoFichaFuncionario.codi_funcionario = short.Parse(funcionarioDebitoComboBox.SelectedValue.ToString());
                lancamentoFichaFuncionario.data_lancamento = dataDebitoFuncionario;
                lancamentoFichaFuncionario.hist_lancamento = itemAtual.hist_movimento;
                lancamentoFichaFuncionario.tipo_provento_desconto = "D";
                lancamentoFichaFuncionario.valo_lancamento = itemAtual.valo_movimento;
                lancamentoFichaFuncionario.data_documento = itemAtual.data_movimento;
                lancamentoFichaFuncionario.nume_documento = "TRANSF.FINANC.";
                lancamentoFichaFuncionario.codi_evento =
                    (short) (codigoEventoFichaFuncionario == null
                        ? 0
                        : codigoEventoFichaFuncionario.codi_evento);
                // A reused entry is already in the collection, so only a newly created one is
                // added.
                if (novoLcto)
                    itemAtual.cash_folha_pagamento.Add(lancamentoFichaFuncionario);
            }
            else
            {
                var lancamentoFichaFuncionario =
                    itemAtual.cash_folha_pagamento.FirstOrDefault();
                if (lancamentoFichaFuncionario != null)
                {
                    itemAtual.cash_folha_pagamento.Remove(lancamentoFichaFuncionario);
                    // Removing the row from the collection alone would not delete it, so it is
                    // also deleted from the context.
                    Contexto.cash_folha_pagamento.DeleteObject(lancamentoFichaFuncionario);
                }
                itemAtual.codi_funcionario = 0;
            }

            return true;
        }

        /// <summary>
        /// Starts accounting-only editing. It blocks refresh of the owner window's first ListaBase,
        /// unlocks the six branch and account fields and the client search, and shows the save
        /// button. The save then only checks that both branches are non-zero.
        /// </summary>
        private void contabilidadeButton_Click(object sender, RoutedEventArgs e)
        {
            EstaAlterandoContabilidade = true;
            var lista = Window.GetWindow(this).Owner.FindChildren<ListaBase>().FirstOrDefault();
            if (lista != null)
                lista.ImpedeAtualizacaoLista = true;
            filialOrigemTextBox.defineEditavel(true);
            contaDebitoOrigemTextBox.defineEditavel(true);
            contaCreditoOrigemTextBox.defineEditavel(true);
            filialDestinoTextBox.defineEditavel(true);
            contaDebitoDestinoTextBox.defineEditavel(true);
            contaCreditoDestinoTextBox.defineEditavel(true);
            clientePesquisaButton.defineEditavel(true);

            TreeHelper.TryFindParent<DetalheBase>(this).EstaEditando = true;
            TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo = false;
            TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility = Visibility.Visible;
            contabilidadeButton.Atalho = "";
            filialOrigemTextBox.Focus();
        }

        /// <summary>
        /// Copies the destination account's accounting branch and debit account into the transfer,
        /// but only while a new transfer is being added. Saved transfers keep their stored values,
        /// and an unknown account changes nothing.
        /// </summary>
        private void bancoCaixaDestinoComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (!View.IsAddingNew) return;

            var itemAtual = View.CurrentItem as cash_conta_corrente_transferencia;

            if (itemAtual == null) return;

            var banco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == itemAtual.codi_banco_caixa_destino);
            if (banco != null)
            {
                itemAtual.nume_filial_contabil_destino = banco.codi_empresa_radar;
                itemAtual.nume_conta_debito_destino = banco.codi_conta_radar;
            }
        }

        /// <summary>
        /// Opens the client relationship list with type 'C'. When a geral_relacionamento was
        /// selected, its codi_conta_radar fills the destination debit account; otherwise the field
        /// is left unchanged.
        /// </summary>
        private void ClientePesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaRelacionamentos('C')
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    TipoComboBoxItem = typeof(RelacionamentosItem)
                }
            };
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
            if (lista.ListaBaseTela.ItemSelecionado is geral_relacionamento aux) // Se confirmada a pesquisa, seta o codi
                contaDebitoDestinoTextBox.Text = aux.codi_conta_radar.ToString();
        }
    }
}
