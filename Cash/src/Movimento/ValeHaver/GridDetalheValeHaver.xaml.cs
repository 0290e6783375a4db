/*
 * Edits cash_vale_haver records through a BindingListCollectionView and an entity context that the
 * caller supplies and shares with this control. Every handler reads the record it works on from
 * the view's CurrentItem. On load, the control fills the cash-box, bank/cash and client combos.
 * For an existing record, it also selects the account that matches where the voucher came from. A
 * new record is filled with defaults by InicializaNovo. AntesDeGravar then validates it and adds
 * one counterpart entity to the context, kept in a public field: a cash-box entry, an account
 * credit, a received cheque or a receivable. After the save has assigned keys, DepoisDeGravar
 * links that entity to the voucher and saves again.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ContasReceber;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ValeHaver
{
    /// <summary>
    ///     Interaction logic for GridDetalheValeHaver.xaml
    /// </summary>
    public partial class GridDetalheValeHaver : UserControl, IDetalheGrid
    {
        /// <summary>
        /// The screen permission this detail grid reports through IDetalheGrid.
        /// </summary>
        public Enum PermissaoTela => Permissoes.Cash_Movimento_ControleDeValeHaverTL;

        /// <summary>
        /// Per instance, so each grid keeps the view its constructor set, and every handler reads
        /// the current item from it.
        /// </summary>
        private BindingListCollectionView View;

        public List<string> ErrosValidacao { get; set; }

        /// <summary>
        /// The emission date box; InicializaNovo also focuses it whenever its visibility changes.
        /// </summary>
        public UIElement PrimeiroCampo => dataValeHaverTextBox;

        public BindingListCollectionView ViewAtual => View;

        public Panel ContainerCampos => camposGrid;

        /// <summary>
        /// Every lookup, AddObject and SaveChanges in this control goes through this context.
        /// Entities added in AntesDeGravar are therefore written by the same save that writes the
        /// voucher.
        /// </summary>
        private readonly CashEntidades Contexto;

        /// <summary>
        /// AntesDeGravar sets only the field that matches tipo_origem_vale_haver, and
        /// DepoisDeGravar reads that same field. DepoisDeGravar therefore needs AntesDeGravar to
        /// have run for the same record first; otherwise the field it dereferences may be null.
        /// </summary>
        public cash_cheque_recebido ChequeRecebido; //se o recebimento foi pelo cheque
        public cash_caixa_diario DinheiroRecebido; //caso seja em dinheiro. Lançará um crédito no caixa diário selecionado.
        public cash_conta_corrente ContaCorrenteRecebido; //caso seja em dinheiro/ch.fora. Lançará um crédito em conta corrente selecionado.
        public cash_conta_receber ContaReceber; //caso seja em cartão/crediário. Lançará uma conta a receber.

        /// <summary>
        /// The error list exists before InitializeComponent runs, and the view is stored after it.
        /// XAML bindings resolve against the context's cash_vale_haver set, which is used as
        /// DataContext.
        /// </summary>
        public GridDetalheValeHaver(CashEntidades contexto, BindingListCollectionView view)
        {
            Contexto = contexto;
            ErrosValidacao = new List<string>();
            InitializeComponent();
            View = view;
            DataContext = Contexto.cash_vale_haver;
        }

        /// <summary>
        /// Fills the combos each time the control loads. Entries with stat_caixa_diario true are
        /// cash boxes and the rest are bank/cash accounts; the three account lists start with a
        /// "Nenhum" entry. Clients are active relationships whose type contains "C", with no blank
        /// entry.
        /// </summary>
        private void GridDetalheValeHaver_OnLoaded(object sender, RoutedEventArgs e)
        {
            caixaDiarioComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario, "Nenhum").ListaItens;
            caixaDiarioBaixaComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario, "Nenhum").ListaItens;
            bancoCaixaComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario == false, "Nenhum").ListaItens;
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.stat_ativo, null).ListaItens;

            // New records get their combo state from tipoOrigemComboBox_SelectionChanged instead,
            // so this mapping only runs for saved vouchers.
            if (View.IsAddingNew == false)
            {
                // The else-if chain below stops at the first positive origin key. It checks cash
                // box, then account, cheque, receivable and sale, in that order.
                var itemAtual = View.CurrentItem as cash_vale_haver;

                //decide qual combobox marcar para caixa diario ou bancocaixa com base no origem do vale haver (cd indica, para conta corrente)
                if (itemAtual.codi_caixa_diario_origem > 0)
                {
                    // The combo holds codi_banco_caixa values, so the origin cash entry is
                    // translated in two steps: entry, then its controle, then the controle's
                    // account. For example, entry 120 with controle 15 whose codi_banco_caixa is 3
                    // selects the item with value 3.
                    var caixaDiario = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario == itemAtual.codi_caixa_diario_origem);
                    if (caixaDiario != null)
                    {
                        var ccontrole = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == caixaDiario.codi_caixa_diario_controle);
                        if (ccontrole != null) caixaDiarioComboBox.SelectedValue = ccontrole.codi_banco_caixa;
                    }
                    // Index 0 is the "Nenhum" entry, so the other combo shows no account.
                    bancoCaixaComboBox.SelectedIndex = 0;
                }
                else if (itemAtual.codi_conta_corrente_origem > 0)
                {
                    // An account-credit origin already carries codi_banco_caixa, so one lookup is
                    // enough.
                    var contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_conta_corrente == itemAtual.codi_conta_corrente_origem);
                    if (contaCorrente != null) bancoCaixaComboBox.SelectedValue = contaCorrente.codi_banco_caixa;
                    caixaDiarioComboBox.SelectedIndex = 0;
                }
                else if (itemAtual.codi_cheque_recebido_origem > 0)
                {
                    // Cheque origins have no account to show, so both combos are reset to
                    // "Nenhum".
                    bancoCaixaComboBox.SelectedIndex = 0;
                    caixaDiarioComboBox.SelectedIndex = 0;
                }
                else if (itemAtual.codi_conta_receber_origem > 0)
                {
                    // Receivable origins are handled the same way as cheques: neither combo has an
                    // account to show.
                    bancoCaixaComboBox.SelectedIndex = 0;
                    caixaDiarioComboBox.SelectedIndex = 0;
                }
                else if (itemAtual.codi_venda_origem > 0)
                {
                    // A sale stores its controle key directly, so only the controle lookup is
                    // needed before picking the account.
                    var vendaOrigem = Contexto.supra_venda.FirstOrDefault(p => p.codi_venda == itemAtual.codi_venda_origem);
                    if (vendaOrigem != null) 
                    {
                        var ccontrole = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == vendaOrigem.codi_caixa_diario_controle);
                        if (ccontrole != null) caixaDiarioComboBox.SelectedValue = ccontrole.codi_banco_caixa;
                    }
                    bancoCaixaComboBox.SelectedIndex = 0;
                }
                //para a baixa
                if (itemAtual.codi_caixa_diario_baixa > 0)
                {
                    // The settlement cash box is mapped independently of the origin chain, using
                    // the same entry-to-controle-to-account lookup, into the settlement combo.
                    var caixaDiario = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario == itemAtual.codi_caixa_diario_baixa);
                    if (caixaDiario != null)
                    {
                        var ccontrole = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == caixaDiario.codi_caixa_diario_controle);
                        if (ccontrole != null) caixaDiarioBaixaComboBox.SelectedValue = ccontrole.codi_banco_caixa;
                    }
                }
            }
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew switches the view into adding state and makes the new item current. This is
            // why AntesDeGravar and DepoisDeGravar can read it through CurrentItem.
            var novoItem = (cash_vale_haver)View.AddNew();
            novoItem.data_emissao = DateTime.Today;
            novoItem.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            // Going through the short time string drops the seconds, so 14:05:37 becomes 14:05:00.
            // This relies on the current culture producing text that TimeSpan.Parse accepts.
            novoItem.hora_emissao = TimeSpan.Parse(DateTime.Now.ToShortTimeString());
            novoItem.usua_emissao = TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 35);
            // DepoisDeGravar replaces this prefix for origin types 5, 2 and 6 to 8; for cheques
            // (4) it stays as written here.
            novoItem.obse_vale_haver = "EMISSÃO DE VALE HAVER-";

            // These fields are filled by other steps, so Tab skips them.
            usuarioEmissaoTextBox.Focusable = dataBaixaTextBox.Focusable = historicoBaixaTextBox.Focusable =
                usuarioCancelaTextBox.Focusable = justCancTextBox.Focusable = obse_documentoTextBox.Focusable = false;

            // chaveSbyte holds the origin codes that AntesDeGravar, DepoisDeGravar and the
            // selection handler branch on: 5 cash box, 4 cheque, 2 account credit, 6 debit card, 7
            // credit card, 8 requisition.
            var lista = new List<ItemCaixaCombinacao>()
                {
                    new ItemCaixaCombinacao() {chaveSbyte = 5, texto = "Caixa Diário"},
                    new ItemCaixaCombinacao() {chaveSbyte = 4, texto = "Cheque Recebido"},
                    new ItemCaixaCombinacao() {chaveSbyte = 2, texto = "Crédito em Banco/Caixa"},
                    new ItemCaixaCombinacao() {chaveSbyte = 6, texto = "Cartão de Débito"},
                    new ItemCaixaCombinacao() {chaveSbyte = 7, texto = "Cartão de Crédito"},
                    new ItemCaixaCombinacao() {chaveSbyte = 8, texto = "Requisição / Crediário"},
                };
            tipoOrigemComboBox.ItemsSource = lista;
            // Makes Caixa Diário (code 5) the default origin.
            tipoOrigemComboBox.SelectedIndex = 0;

            // A voucher that is not yet saved has nothing to settle or cancel.
            baixaCancelamentoStackPanel.IsEnabled = false; //desabilita baixa 

            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
        }


        /// <summary>
        /// Runs the checks in order: value, date, cash box, then the per-origin checks. Any failure
        /// returns false, which stops the save. In each branch, AddObject is the last step, so a
        /// failed check or a cancelled popup adds nothing. GeraContaCorrente runs for every origin
        /// and can still block the save at the end.
        /// </summary>
        public bool AntesDeGravar()
        {
            var itemAtual = View.CurrentItem as cash_vale_haver;

            // Rejects zero as well as negatives, for example 0,00.
            if (itemAtual.valo_vale_haver <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o valor do Vale Haver não pode ser menor ou igual a 0,00. Por favor, verifique.", CorFundo.VERMELHO);
                valorValeHaverTextBox.Focus();
                return false;
            }

            // Also asks for confirmation when the date is not today, so the user can stop the save
            // here.
            if (!validaDataLancamento())
            {
                return false;
            }

            Int16 codiCaixaDiario = 0;
            // TryParse leaves 0 when nothing is selected or the value is not an Int16, and 0 is
            // treated as no cash box.
            if (caixaDiarioComboBox.SelectedValue != null) Int16.TryParse(caixaDiarioComboBox.SelectedValue.ToString(), out codiCaixaDiario);

            if (itemAtual.tipo_origem_vale_haver == 5 && codiCaixaDiario == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é preciso selecionar o Caixa Diário ao qual o Vale Haver ficará vinculado.", CorFundo.VERMELHO);
                caixaDiarioComboBox.Focus();
                return false;
            }

            //CAIXA DIÁRIO
            if (itemAtual.tipo_origem_vale_haver == 5)
            {
                // Returns the controle key of the open cash movement. Values below 1 mean failure;
                // only -3 gets a message here, and other codes just stop the save.
                var codMovimentoCaixa = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, codiCaixaDiario, itemAtual.data_emissao.Value);
                if (codMovimentoCaixa < 1)
                {
                    if (codMovimentoCaixa == -3) MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não há Movimento de Caixa ABERTO para vincular o Recebimento.", CorFundo.VERMELHO);
                    return false;
                }

                // nume_documento is left unset because the voucher key does not exist yet;
                // DepoisDeGravar fills it with "VH-" plus the key.
                DinheiroRecebido = new cash_caixa_diario()
                {
                    codi_caixa_diario_controle = codMovimentoCaixa,
                    data_movimento = itemAtual.data_emissao,
                    tipo_movimento = "E",
                    tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.EmissaoValeHaver, //VALE HAVER
                    valo_movimento = itemAtual.valo_vale_haver, 
                    hist_movimento = "EMISSÃO DE VALE HAVER"
                };
                Contexto.cash_caixa_diario.AddObject(DinheiroRecebido);
                // Appends to the document observation, for example "CAIXA DIÁRIO Nº 15".
                obse_documentoTextBox.Text += "CAIXA DIÁRIO Nº " + codMovimentoCaixa;
            }
            //CRÉDITO EM CONTA
            else if (itemAtual.tipo_origem_vale_haver == 2)
            {
                Int16 codiBancoCaixa = 0;
                if (bancoCaixaComboBox.SelectedValue != null)
                    Int16.TryParse(bancoCaixaComboBox.SelectedValue.ToString(), out codiBancoCaixa);

                // A zero code means the "Nenhum" entry or no selection.
                if (codiBancoCaixa == 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", é preciso selecionar a Conta de Banco/Caixa onde o Vale Haver ficará vinculado.", CorFundo.VERMELHO);
                    bancoCaixaComboBox.Focus();
                    return false;
                }

                // Account credit, cheque and receivable all require a client; the cash-box origin
                // does not.
                var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == itemAtual.codi_relacionamento);
                if (relacionamento == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", é preciso selecionar o Cliente portador do Vale Haver.",
                        CorFundo.VERMELHO);
                    relacionamentoComboBox.Focus();   
                    return false;
                }

                // A credit ("C") on the chosen account for the voucher value, attributed to the
                // client. DepoisDeGravar overwrites nume_documento and sets the history once the
                // voucher has a key.
                ContaCorrenteRecebido = new cash_conta_corrente()
                {
                    codi_empresa = Login.EmpresaRegistrada.codi_empresa, //todos associados a empresa
                    data_movimento = itemAtual.data_emissao,
                    codi_banco_caixa = codiBancoCaixa,
                    tipo_movimento = "C",
                    valo_movimento = itemAtual.valo_vale_haver,
                    nume_documento = "VH-nº??",
                    codi_relacionamento = itemAtual.codi_relacionamento, 
                    nome_origem_favorecido = TrataString.Trunca(relacionamento.nome_razao_social, 45),
                    tipo_origem_favorecido = "R", //RELACIONAMENTO
                    tipo_conta_origem = "R" //RELACIONAMENTO
                };
                Contexto.cash_conta_corrente.AddObject(ContaCorrenteRecebido);
            }
                //CHEQUE RECEBIDO
            else if (itemAtual.tipo_origem_vale_haver == 4)
            {
                //chama um pop up para complementar os dados para o recebimento
                var popSelecao = new SelecaoDadosParcelaItem(4, Window.GetWindow(this), false);//4 = cheque fora
                // The popup is built before the client check, but it is only shown once a client
                // has been found.
                var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == itemAtual.codi_relacionamento);
                if (relacionamento == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", é preciso selecionar o Cliente portador do Vale Haver.",
                        CorFundo.VERMELHO);
                    relacionamentoComboBox.Focus();
                    return false;
                }
                // Pre-fills the issuer name only when the client's nume_codigo_reduzido is above
                // 10.
                if (relacionamento.nume_codigo_reduzido > 10) popSelecao.nomeEmitenteTextBox.Text = TrataString.Trunca(relacionamento.nome_razao_social, 45);
                if (!string.IsNullOrWhiteSpace(relacionamento.nume_cpf))
                {
                    popSelecao.cpfTextBox.Text = relacionamento.nume_cpf;
                    popSelecao.tipoEmitenteComboBox.SelectedValue = "F";
                }
                // When the client has both a CPF and a CNPJ, this block runs second, so the issuer
                // type ends as "J".
                if (!string.IsNullOrWhiteSpace(relacionamento.nume_cnpj)) 
                {
                    popSelecao.cnpjTextBox.Text = relacionamento.nume_cnpj;
                    popSelecao.tipoEmitenteComboBox.SelectedValue = "J";
                }
                popSelecao.ShowDialog();
                // If the popup is cancelled, the method returns false before any cheque is added.
                if (popSelecao.SelecionadoComSucesso == false) return false;

                // The due date equals the emission date. The bank and status values are unboxed
                // with casts, so the popup's SelectedValue must hold a short.
                ChequeRecebido = new cash_cheque_recebido()
                {
                    codi_relacionamento = relacionamento.codi_relacionamento, //portador do vale haver
                    valo_cheque = itemAtual.valo_vale_haver,
                    data_emissao = itemAtual.data_emissao,
                    data_vencimento = itemAtual.data_emissao,
                    codi_sistema_banco = (short)popSelecao.bancoComboBox.SelectedValue, //delega para o pop up selecionar o banco
                        
                    codi_empresa = itemAtual.codi_empresa,
                    nume_conta_corrente = popSelecao.contaCorrenteTextBox.Text,
                    nume_cheque = popSelecao.numeroChequeTextBox.Text,
                    nume_agencia = popSelecao.agenciaTextBox.Text,
                    nome_emitente = popSelecao.nomeEmitenteTextBox.Text,
                };
                //preenche cpf ou cnpj base no que for digitado, exclui mascara
                if (!string.IsNullOrWhiteSpace(popSelecao.cpfTextBox.Text.Replace(".","").Replace("-", ""))) ChequeRecebido.ncpf_emitente = popSelecao.cpfTextBox.Text.Replace(".", "").Replace("-", ""); 
                // Masks are stripped before storing, so "123.456.789-01" becomes "12345678901";
                // CNPJ also loses "/". A field is set only if something remains after stripping.
                if (!string.IsNullOrWhiteSpace(popSelecao.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", ""))) ChequeRecebido.cnpj_emitente = popSelecao.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", ""); 

                ChequeRecebido.codi_cheque_status = (Int16)popSelecao.statusChequeComboBox.SelectedValue;
                Contexto.cash_cheque_recebido.AddObject(ChequeRecebido);
                // Appends the cheque number to the document observation.
                obse_documentoTextBox.Text += "CH.A VISTA Nº " + ChequeRecebido.nume_cheque;
            }
            //CONTA A RECEBER. FATURAMENTO DO VALE HAVER ATUAR COMO CONTA A RECEBER
            else if (itemAtual.tipo_origem_vale_haver == 6 || itemAtual.tipo_origem_vale_haver == 7 || itemAtual.tipo_origem_vale_haver == 8)
            {
                // Chooses the popup's first argument and card operation by origin: 6 gives 2 and
                // "D", 7 gives 3 and "C", 8 gives 6 and an empty operation.
                var banco = 2; //CARTÃO CRÉDITO OU DÉBITO. 
                var tipoOpera = "";
                if (itemAtual.tipo_origem_vale_haver == 6)
                {
                    tipoOpera = "D";
                }
                else if (itemAtual.tipo_origem_vale_haver == 7)
                {
                    banco = 3;
                    tipoOpera = "C";
                }
                else if (itemAtual.tipo_origem_vale_haver == 8) //requisição
                {
                    banco = 6;
                }
                

                var codiBandeira = 0;
                var codiCarteira = 0;

                //chama um pop up para complementar os dados para o recebimento
                var popSelecao = new SelecaoDadosParcelaItem((short)banco, Window.GetWindow(this), true); //true mostra bandeira e carteira
                popSelecao.ShowDialog();
                if (popSelecao.SelecionadoComSucesso == false) return false;
                // Requisition has no card brand, so codiBandeira stays 0.
                if (itemAtual.tipo_origem_vale_haver != 8)
                {
                    codiBandeira = (Int16)popSelecao.bandeiraComboBox.SelectedValue;
                }
                codiCarteira = ((Int16)popSelecao.carteiraComboBox.SelectedValue);

                // Debit receivables fall due 2 days after emission, credit and requisition 32 days
                // after. For example, emission on the 1st of a 31-day month gives the 3rd, or the
                // 2nd of the next month.
                var dataVencimento = (itemAtual.tipo_origem_vale_haver == 6
                                    ? itemAtual.data_emissao.Value.AddDays(2)
                                    : (itemAtual.data_emissao.Value.AddDays(32)));

                // The client is checked only after the popup closes, so the user may fill the
                // popup and still be stopped here.
                var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == itemAtual.codi_relacionamento);
                if (relacionamento == null)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                         ", é preciso selecionar o Cliente portador do Vale Haver.",
                        CorFundo.VERMELHO);
                    relacionamentoComboBox.Focus();
                    return false;
                }
                // A single open installment for the full value, with nothing liquidated yet.
                ContaReceber =
                    new cash_conta_receber()
                        {
                            codi_relacionamento = relacionamento.codi_relacionamento,
                            valo_documento = itemAtual.valo_vale_haver,
                            valo_liquido = itemAtual.valo_vale_haver,
                            valo_aberto = itemAtual.valo_vale_haver,
                            valo_liquidado = 0,
                            data_emissao = itemAtual.data_emissao,
                            data_vencimento = dataVencimento,
                            codi_empresa = itemAtual.codi_empresa,
                            nume_documento = "VH-nº??",
                            codi_bandeira_cartao = (Int16)codiBandeira,
                            codi_carteira_cobranca = (Int16)codiCarteira,
                            situ_conta = "A RECEBER",
                            tipo_operacao_cartao = tipoOpera,
                            nume_parcela_atual = 1,
                            nume_parcela_total = 1,
                            codi_ixletia = 0 //nao eh importante aqui, pois a baixa do vale haver cria um recebimento
                        };
                Contexto.cash_conta_receber.AddObject(ContaReceber);
                obse_documentoTextBox.Text += " CONTA A RECEBER";
            }
            // Runs for every origin in "emissao" mode; a result of -1 blocks the save.
            var retorno = Cash.Movimento.ContaCorrente.GerenciadorContaCorrente.GeraContaCorrente(itemAtual, Contexto, "emissao", "");
            if (retorno == -1) return false; //nao permite gravar se der erro aqui
            return true;
        }

        /// <summary>
        /// Runs after the save, when the voucher and the entity added by AntesDeGravar have keys.
        /// It writes "VH-" plus the voucher key and a history line into that entity, stores the
        /// entity's key back on the voucher, and then saves again. It always returns true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            var itemAtual = View.CurrentItem as cash_vale_haver;
            // When there is no client, the single space still separates the number, giving "... Nº
            // 42 ".
            var cliente = " ";
            if (itemAtual.codi_relacionamento > 0)
            {
                var relacionamento = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == itemAtual.codi_relacionamento);
                if (relacionamento != null) cliente = " - " + relacionamento.nome_razao_social;
            }
           

            //CAIXA DIÁRIO
            if (itemAtual.tipo_origem_vale_haver == 5)
            {
                DinheiroRecebido.nume_documento = "VH-"+itemAtual.codi_vale_haver;
                DinheiroRecebido.hist_movimento = TrataString.Trunca("EMISSÃO DO VALE HAVER Nº " + itemAtual.codi_vale_haver + cliente, 150);

                // Links the voucher to its cash entry. The observation shows the controle's own
                // number, or falls back to the controle key if the controle is not found.
                itemAtual.codi_caixa_diario_origem = DinheiroRecebido.codi_caixa_diario;
                var ccontrole = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == DinheiroRecebido.codi_caixa_diario_controle);
                itemAtual.obse_vale_haver = "EMISSÃO DE VALE HAVER-CAIXA DIÁRIO Nº " + (ccontrole != null ? ccontrole.nume_caixa_diario_controle : DinheiroRecebido.codi_caixa_diario_controle);
            }
            //CONTA CORRENTE
            else if (itemAtual.tipo_origem_vale_haver == 2)
            {
                ContaCorrenteRecebido.nume_documento = "VH-" + itemAtual.codi_vale_haver;
                ContaCorrenteRecebido.hist_movimento = TrataString.Trunca("EMISSÃO DO VALE HAVER Nº " + itemAtual.codi_vale_haver + cliente, 150);

                itemAtual.codi_conta_corrente_origem = ContaCorrenteRecebido.codi_conta_corrente;
                itemAtual.obse_vale_haver = "EMISSÃO DE VALE HAVER-CRÉD.CONTA Nº " + ContaCorrenteRecebido.codi_conta_corrente;
            }
            //CHEQUE
            else if (itemAtual.tipo_origem_vale_haver == 4)
            {
                // For cheques, obse_vale_haver keeps the prefix set in InicializaNovo.
                ChequeRecebido.obse_cheque = "EMISSÃO DO VALE HAVER Nº " + itemAtual.codi_vale_haver + cliente;
                itemAtual.codi_cheque_recebido_origem = ChequeRecebido.codi_cheque;
            }
                //CONTA A RECEBER
            else if (itemAtual.tipo_origem_vale_haver == 6 || itemAtual.tipo_origem_vale_haver == 7 || itemAtual.tipo_origem_vale_haver == 8)
            {
                // For example, voucher 42 paid by credit card gives "EMISSÃO DO VALE HAVER Nº 42 -
                // CARTÃO DE CRÉDITO - " plus the client name. Requisition adds its label without a
                // dash.
                var obse = "EMISSÃO DO VALE HAVER Nº " + itemAtual.codi_vale_haver;
                if (itemAtual.tipo_origem_vale_haver == 6) obse += " - CARTÃO DE DÉBITO";
                else if (itemAtual.tipo_origem_vale_haver == 7) obse += " - CARTÃO DE CRÉDITO";
                else if (itemAtual.tipo_origem_vale_haver == 8) obse += " REQUISIÇÃO/CREDIÁRIO";
                obse += cliente;

                ContaReceber.obse_documento = TrataString.Trunca(obse, 150);
                
                ContaReceber.nume_documento = "VH-" + itemAtual.codi_vale_haver;
                itemAtual.codi_conta_receber_origem = ContaReceber.codi_conta_receber;
                itemAtual.obse_vale_haver = "EMISSÃO DE VALE HAVER - CONTA RECEBER Nº " + ContaReceber.codi_conta_receber;
            }
            //marca no historico do cash_conta_corrente
            if (itemAtual.cash_conta_corrente.Any())
            {
                itemAtual.cash_conta_corrente.First().nume_documento = "VH-" + itemAtual.codi_vale_haver;
                itemAtual.cash_conta_corrente.First().hist_movimento = TrataString.Trunca(
                    "EMISSÃO DO VALE HAVER Nº" + itemAtual.codi_vale_haver + cliente, 150);
            }

            // Writes the links and labels that could only be set once keys existed.
            Contexto.SaveChanges();
            return true;
        }

        public void AlteracaoEncerrada()
        {}

        /// <summary>
        /// Cancel and edit/insert are always allowed; AlteracaoEncerrada does nothing.
        /// </summary>
        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        #region Funções Auxiliares

        /// <summary>
        /// Refuses a future emission date and asks for confirmation for any other date that is not
        /// today. A null date counts as not today under lifted comparison, so it goes to the
        /// confirmation.
        /// </summary>
        private bool validaDataLancamento()
        {
            var cvaleHaver = View.CurrentItem as cash_vale_haver;
            if (cvaleHaver.data_emissao > DateTime.Today)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                     ", Data futura recusada."
                    , CorFundo.AMARELO);
                dataValeHaverTextBox.Focus();
                return false;
            }

            if (cvaleHaver.data_emissao != DateTime.Today)
            {
                MessageBoxResult resultado = MessageBox.Show(
                    "ATENÇÃO! A data do Vale Haver é diferente da data atual. Confirma esse lançamento?",
                    "Confirmação", MessageBoxButton.YesNo);
                if (resultado != MessageBoxResult.Yes)
                {
                    dataValeHaverTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Prints the current voucher through GerenciadorValeHaver.
        /// </summary>
        private void valeHaverButton_Click(object sender, RoutedEventArgs e)
        {
            GerenciadorValeHaver.ImprimirValeHaver(Contexto, View.CurrentItem as cash_vale_haver, "");
        }

        private void RelacionamentoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the relationship list filtered by 'C' as a modal popup. It is given the client
            // combo and item type so that the chosen entry can be put back into that combo.
            var listaRelacionamento = new ListaRelacionamentos('C');
            listaRelacionamento.ListaBaseTela.AbertaComoPopup = true;
            listaRelacionamento.ListaBaseTela.ComboBoxRetornoPesquisa = relacionamentoComboBox;
            listaRelacionamento.ListaBaseTela.TipoComboBoxItem = typeof(RelacionamentosItem);

            new Popup(listaRelacionamento, Window.GetWindow(this)).ShowDialog();
        }

        private void tipoOrigemComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early when the combo or its value is not yet available, for example while
            // the control is still being built.
            if (tipoOrigemComboBox == null || tipoOrigemComboBox.SelectedValue == null) return;

            // An account whose reduced code equals this parameter is left out of the bank list; an
            // empty parameter keeps every account.
            var codRedCaixaValeHaver = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_PARA_CONTROLE_DE_VALE_HAVER);

            // Both combos are first reset to "Nenhum" and disabled; the origin code then enables
            // at most one of them.
            bancoCaixaComboBox.ItemsSource = new BancoCaixaItem(
                    p => p.stat_caixa_diario == false && (string.IsNullOrEmpty(codRedCaixaValeHaver) || p.nume_codigo_reduzido != codRedCaixaValeHaver),
                    "Nenhum").ListaItens;
            bancoCaixaComboBox.SelectedIndex = 0;
            bancoCaixaComboBox.IsEnabled = false; 

            caixaDiarioComboBox.ItemsSource = new BancoCaixaItem(p => p.stat_caixa_diario, "Nenhum").ListaItens;
            caixaDiarioComboBox.SelectedIndex = 0;
            caixaDiarioComboBox.IsEnabled = false; 

            // Parses the chaveSbyte of the selected origin item.
            var tipoOrigem = SByte.Parse(tipoOrigemComboBox.SelectedValue.ToString());
            if (tipoOrigem == 2) //credito em conta, habilita conta corrente
            {
                // For account credit, the list is rebuilt without a "Nenhum" entry. When the
                // access point's codi_banco_caixa_conta is non-zero, it is limited to that
                // account.
                bancoCaixaComboBox.ItemsSource = new BancoCaixaItem(
                        p => p.stat_caixa_diario == false && (string.IsNullOrEmpty(codRedCaixaValeHaver) || p.nume_codigo_reduzido != codRedCaixaValeHaver) &&
                            (Login.PontoDeAcesso.codi_banco_caixa_conta == 0 || p.codi_banco_caixa == Login.PontoDeAcesso.codi_banco_caixa_conta), "").ListaItens;
                bancoCaixaComboBox.IsEnabled = true; 
            }
            else if (tipoOrigem == 5) //caixa diario
            {
                // For the cash-box origin, only the cash boxes the helper permits are offered.
                caixaDiarioComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
                caixaDiarioComboBox.IsEnabled = true;
            }
        }

        private void baixaValeHaverButton_Click(object sender, RoutedEventArgs e)
        {
            var cvaleHaver = View.CurrentItem as cash_vale_haver;
            // Returns silently when the voucher already has a settlement date or the user lacks
            // the manual settlement permission.
            if (!GerenciadorObjetos.EstaNullOuMinValue(cvaleHaver.data_baixa) ||
                !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_BaixaManualDeValeHaverSN, TipoPermissao.Sim, Window.GetWindow(this), false, false)) return ;

            cvaleHaver.tipo_baixa_vale_haver = 2; //manual
            // Opens the settlement combo for editing. The user box is narrowed to 425 to make room
            // for the confirm button, and confirmation restores 525.
            caixaDiarioBaixaComboBox.defineEditavel(true);
            caixaDiarioBaixaComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
            usuarioBaixaTextBox.Width = 425;
            confirmaBaixaManualButton.Visibility = Visibility.Visible;
            caixaDiarioBaixaComboBox.Focus();
        }

        /// <summary>
        /// Settles the voucher manually. It posts a cash-box outflow for the full value, runs
        /// GeraContaCorrente in "baixa" mode and saves twice.
        /// </summary>
        private void confirmaBaixaManual_Click(object sender, RoutedEventArgs e)
        {
            var cvaleHaver = View.CurrentItem as cash_vale_haver;
            cvaleHaver.tipo_baixa_vale_haver = 2; //manual
            cvaleHaver.usua_baixa = Login.UsuarioRegistrado.nome_usuario;

            cvaleHaver.data_baixa = DateTime.Today;
            cvaleHaver.hist_baixa = "BAIXA COM SAÍDA DO CAIXA DIÁRIO";

            Int16 codiCaixaDiario = 0;
            if (caixaDiarioBaixaComboBox.SelectedValue != null) Int16.TryParse(caixaDiarioBaixaComboBox.SelectedValue.ToString(), out codiCaixaDiario);
            // A zero code means no settlement cash box was chosen.
            if (codiCaixaDiario == 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", é preciso selecionar o Caixa Diário de onde vai sair o Dinheiro p/ Baixar o Vale Haver.", CorFundo.VERMELHO);
                caixaDiarioBaixaComboBox.Focus();
                return;
            }

            // Uses today's date, which was just set as data_baixa, to find or open the cash
            // movement.
            var codMovimentoCaixa = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, codiCaixaDiario, cvaleHaver.data_baixa.Value);
            if (codMovimentoCaixa < 1)
            {
                if (codMovimentoCaixa == -3) MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não há Movimento de Caixa ABERTO para vincular o Recebimento.", CorFundo.VERMELHO);
                return;
            }

            // An outflow ("S") of the full voucher value from the chosen cash movement.
            var crecebido = new cash_caixa_diario()
            {
                codi_caixa_diario_controle = codMovimentoCaixa,
                data_movimento = cvaleHaver.data_baixa,
                tipo_movimento = "S",
                tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.BaixaValeHaverManual, //baixa do vale haver
                valo_movimento = cvaleHaver.valo_vale_haver,
                hist_movimento = "BAIXA MANUAL DO VALE HAVER Nº " + cvaleHaver.codi_vale_haver
            };
            Contexto.cash_caixa_diario.AddObject(crecebido);
            cvaleHaver.hist_baixa = "BAIXA COM SAÍDA DO CAIXA DIÁRIO Nº " + codMovimentoCaixa;
            var retGravar = GerenciadorContaCorrente.GeraContaCorrente(cvaleHaver, Contexto, "baixa", cvaleHaver.codi_vale_haver.ToString());
            // A result of -1 stops the settlement before anything is saved here.
            if (retGravar == -1) return; //nao permite gravar se der erro aqui

            // The first save writes the outflow, the settlement fields and whatever
            // GeraContaCorrente added.
            Contexto.SaveChanges();
            // The cash entry's key exists only after the save, so the voucher takes it here and the
            // second save writes the link.
            cvaleHaver.codi_caixa_diario_baixa = crecebido.codi_caixa_diario;
            Contexto.SaveChanges();
            MensagemAlerta.Exibe("blz " + Login.UsuarioRegistrado.nome_usuario + ", o Vale Haver foi BAIXADO com sucesso.", CorFundo.VERDE);
            // Restores the layout that baixaValeHaverButton_Click changed.
            usuarioBaixaTextBox.Width = 525;
            confirmaBaixaManualButton.Visibility = Visibility.Collapsed;
        }

        private void ticketValeHaverButton_Click(object sender, RoutedEventArgs e)
        {
            // Prints the ticket for the current voucher.
            GerenciadorValeHaver.ImprimeTicketValeHaver(Contexto, View.CurrentItem as cash_vale_haver, "");
        }
        #endregion
    }
}
