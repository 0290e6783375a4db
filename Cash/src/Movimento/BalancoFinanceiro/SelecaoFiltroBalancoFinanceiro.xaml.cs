/*
 * Runs a WPF dialog that lets the user pick a financial balance control for the registered
 * company, and builds and saves a first one when the company has none. On each window activation,
 * MontaListaBalancoFinanceiro loads the control list. If that list is empty, it reads daily cash
 * boxes, bank and cash accounts, open cheques, receivables and payables through one CashEntidades
 * context, adds one cash_balanco_financeiro row per line to a new
 * cash_balanco_financeiro_controle, saves it and reloads the list. The chosen code lives in a
 * static property, so every instance shares it and Filtro reads it. Confirming or cancelling hides
 * the window, sets SelecionadoComSucesso and may raise SelecaoSucesso for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Movimento.ContaCorrente;
using Cash.Utilitarios;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;
using Timer = System.Timers.Timer;


namespace Cash.Movimento.BalancoFinanceiro
{
    /// <summary>
    /// Interação lógica para SelecaoFiltroBalancoFinanceiro.xaml
    /// </summary>
    public partial class SelecaoFiltroBalancoFinanceiro : INotifyPropertyChanged, IPesquisaComposta
    {
        public BackgroundWorker CarregaListaWorker = null;

        private string tarefaAtual;
        /// <summary>
        /// Every assignment, even of the same text, raises TarefaAtualModificada after the backing
        /// field is updated, so handlers read the new value.
        /// </summary>
        public string TarefaAtual
        {
            get => tarefaAtual;
            set
            {
                tarefaAtual = value;
                if (TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }

        public event EventHandler TarefaAtualModificada;
        public static int CodigoControleBalancoFinanceiroAtual { get; set; }
        /// <summary>
        /// Instance wrapper over the static CodigoControleBalancoFinanceiroAtual, so a code set
        /// through one dialog is seen by every other instance and by Filtro, and
        /// MontaListaBalancoFinanceiro preselects it later. The setter stores first and then raises
        /// PropertyChanged, so bindings read the new code.
        /// </summary>
        public int CodigoControleBalancoFinanceiro
        {
            get => CodigoControleBalancoFinanceiroAtual;
            set
            {
                CodigoControleBalancoFinanceiroAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(CodigoControleBalancoFinanceiro)));
            }
        }

        /// <summary>
        /// The predicate reads the current code each time it runs, not when the property is read,
        /// so later selections change its result. For example, with code 7 selected, a row with
        /// codi_balanco_financeiro_controle 7 passes and one with 8 does not.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p => (p as cash_balanco_financeiro).codi_balanco_financeiro_controle == CodigoControleBalancoFinanceiro;
            }
        }

        /// <summary>
        /// Static, so a value set here is shared by every instance of the dialog.
        /// </summary>
        public static bool OperacaoAsyncCancelada;

        public Exception ErroOcorrido;

        public int PercentualProgresso;

        /// <summary>
        /// Set to true only by a confirmed selection and to false on cancel. SelecaoSucesso also
        /// fires on most cancels, so handlers must read this flag to tell the two apart.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroBalancoFinanceiro()
        {
            // Clears any cursor override left by the caller before the window is built, so the
            // dialog shows the normal cursor.
            Mouse.OverrideCursor = null;
            InitializeComponent();
            // The window is its own DataContext, so XAML bindings reach
            // CodigoControleBalancoFinanceiro and the other public members directly.
            DataContext = this;
            progressoStackPanel.Visibility = Visibility.Collapsed;

            // The list is rebuilt on every Activated event, not once. Returning to the window
            // therefore queries the database again and, while no control exists, can create the
            // first one at that point.
            Activated += MontaListaBalancoFinanceiro;
        }


        /// <summary>
        /// Escape acts as Cancel and F9 as Confirm, and both pass null arguments that the click
        /// handlers never read. For F9 the key is marked handled even when confirmation stops on an
        /// invalid selection.
        /// </summary>
        private void PopupSelecaoFiltroBalancoFinanceiro_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // A negative index means the combo text matches no list item. The message quotes that
            // text, and focus returns to the combo box without closing the window.
            if (controleBalancoFinanceiroComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", seleção de Balanço Financeiro inválido:" + controleBalancoFinanceiroComboBox.Text + ".", CorFundo.VERMELHO);
                controleBalancoFinanceiroComboBox.Focus();
                return;
            }

            // SelectedValue holds the control code and is converted through its text form, so a
            // value whose text is not an integer would throw here.
            var codigoBalancoFinanceiro = int.Parse(controleBalancoFinanceiroComboBox.SelectedValue.ToString());
            using (var ctx = new CashEntidades(ConexaoStringCash))
            {
                // The chosen control is looked up again in a fresh context. Balances are reloaded
                // only when it exists and EstaNullOuMinValue holds for its closing time, and
                // CarregarSaldosAtuais receives this same context, which is disposed when the
                // block ends.
                var balanco = ctx.cash_balanco_financeiro_controle.FirstOrDefault(p => p.codi_balanco_financeiro_controle == codigoBalancoFinanceiro);
                if (balanco != null && balanco.data_hora_fechamento.EstaNullOuMinValue())
                    GerenciadorBalancoFinanceiro.CarregarSaldosAtuais(balanco, ctx);
            }

            // Restores the owner's full opacity; the closing handler does the same for the close
            // path.
            if (Owner != null) Owner.Opacity = 1;

            // The flag is set before SelecaoSucesso fires, so handlers see true. Hide keeps the
            // instance alive, so its combo selection and the static code remain for the next show.
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            Hide();
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // The flag is cleared first, so any handler raised below sees false.
            SelecionadoComSucesso = false;
            Hide();

            // When the owner is Principal the dialog only hides and no event fires. For any other
            // owner, SelecaoSucesso is raised even though nothing was chosen.
            if (Owner is Principal) return;
            SelecaoSucesso(null, null);
        }


        /// <summary>
        /// Covers closing the window directly, where neither button handler runs, so the owner is
        /// not left dimmed.
        /// </summary>
        private void SelecaoFiltroBalancoFinanceiro_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Builds data only when the company has no control yet; otherwise it goes straight to
        /// filling the combo box. The new control is stamped with the current time, the registered
        /// company and the user name cut by Trunca(30).
        /// </summary>
        private void MontaListaBalancoFinanceiro(object sender, EventArgs args)
        {
            // Its Count decides whether a first balance must be built before the combo is filled.
            var listaBalancoFinanceiro = new ControleBalancoFinanceiroItem(p => p.codi_empresa == EmpresaRegistrada.codi_empresa, "").ListaItens;
            if (listaBalancoFinanceiro.Count == 0)
            {
                // One cutoff time is taken once and used by every date filter below, so all
                // sections share the same moment. Bank and cash account balances use
                // DateTime.Today instead.
                var dataFinal = DateTime.Now;

                // Rows are added to its cash_balanco_financeiro collection in display order and
                // saved with it by the single SaveChanges at the end.
                var balancoIncial = new cash_balanco_financeiro_controle
                {
                    codi_empresa = EmpresaRegistrada.codi_empresa,
                    data_hora_abertura = DateTime.Now,
                    usua_abertura = UsuarioRegistrado.nome_usuario.Trunca(30)
                };

                using (var ctx = new CashEntidades(ConexaoStringCash))
                {
                    // CAIXAS DIARIOS (ABERTOS E FECHADOS)
                    // -> Não compondo no resultado do Apuração de Resultado 
                    decimal totalCaixaDiario = 0;
                    // Daily cash accounts are read untracked, and each one is loaded again by code
                    // inside the loop to build its label.
                    List<cash_banco_caixa> bancoCaixaDiario = ctx.cash_banco_caixa.Where(p => p.stat_caixa_diario == true).AsNoTracking().ToList();
                    // Set when the latest control of any daily cash box has no closing time. It
                    // only adds the "(Sujeito a Alteração)" note to the group total name.
                    var caixaEmAberto = false;
                    // Preenchimento das Contas de Caixa
                    // ====================================
                    foreach (var item in bancoCaixaDiario)
                    {
                        var codigoContaSelecionada = item.codi_banco_caixa;
                        var saldoUltimoCaixaDiario = 0M;

                        // Pegar conta de Caixa Diario
                        var caixaDiario = ctx.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoContaSelecionada);

                        // Pegar ultimo controle para verificar saldo e status do caixa
                        var contaCorrente = ctx.cash_caixa_diario_controle
                            .Where(p => p.codi_banco_caixa == codigoContaSelecionada && p.data_movimento <= dataFinal)
                            .Where(p => p.saldo_inicial != null).OrderBy(p => p.data_movimento)
                            .ToList();
                        // Placeholder used when the account has no control with saldo_inicial up
                        // to the cutoff. Its closing time is null, so the label reads ABERTO,
                        // while caixaEmAberto is left as it is and the balance stays 0.
                        var ultimoCaixaDiario = new cash_caixa_diario_controle();
                        if (contaCorrente.Any())
                        {
                            // Rows are sorted by data_movimento ascending, so Last is the newest
                            // control on or before the cutoff. A null saldo_final counts as 0.
                            ultimoCaixaDiario = contaCorrente.Last();
                            saldoUltimoCaixaDiario = ultimoCaixaDiario.saldo_final ?? 0;
                            if (ultimoCaixaDiario.data_hora_fechamento == null)
                                caixaEmAberto = true;
                        }

                        // Inserir Nova Conta
                        var balancoFinanceiroSaldoInicial = new cash_balanco_financeiro
                        {
                            nome_conta_patrimonial = caixaDiario.nume_codigo_reduzido + "-" + caixaDiario.nome_banco_caixa + " (" + (ultimoCaixaDiario.data_hora_fechamento == null ? "ABERTO" : "FECHADO") + " )",
                            tipo_ativo_passivo = "A",
                            grup_conta = "1"

                        };


                        // Caso só exista 1 conta no Caixa Diario
                        if (bancoCaixaDiario.Count == 1)
                        {
                            // With a single daily cash account no total row is added below, so
                            // this row carries the group columns and tota_grupo and takes the
                            // total-line prefix itself.
                            balancoFinanceiroSaldoInicial.nome_conta_patrimonial = "──────── " + caixaDiario.nume_codigo_reduzido + "-" + caixaDiario.nome_banco_caixa + " (" + (ultimoCaixaDiario.data_hora_fechamento == null ? "ABERTO" : "FECHADO") + " )";
                            balancoFinanceiroSaldoInicial.sald_inicial_grupo = balancoFinanceiroSaldoInicial.sald_final_grupo = saldoUltimoCaixaDiario;
                            balancoFinanceiroSaldoInicial.tota_grupo = true;
                        }
                        // Caso tenha mais de uma conta
                        else
                        {
                            // With several accounts, each row fills only the account columns and
                            // the total row added after the loop carries their sum. For example,
                            // balances of 150 and 250 give two account rows and a total row of
                            // 400.
                            balancoFinanceiroSaldoInicial.sald_inicial_conta = balancoFinanceiroSaldoInicial.sald_final_conta = saldoUltimoCaixaDiario;
                        }

                        balancoIncial.cash_balanco_financeiro.Add(balancoFinanceiroSaldoInicial);

                        // Somar Total Caixa Diario
                        totalCaixaDiario += saldoUltimoCaixaDiario;
                    }

                    // Soma Total
                    // =============================
                    decimal totalDisponibilidades = 0M;
                    // Disponibilidades collects the daily cash, bank, cash-account and cheque
                    // totals in turn. Receivables are kept apart and join it only in the ATIVO
                    // CIRCULANTE line.
                    totalDisponibilidades += totalCaixaDiario;
                    // FIM DE CAIXAS DIARIOS

                    // Identação de Grupo se existir mais de uma conta
                    if (bancoCaixaDiario.Count > 1)
                    {
                        // subg_conta 1 marks the total line inside group 1, and the bank and cash
                        // sections follow the same pattern with their own grup_conta.
                        balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                        {
                            tipo_ativo_passivo = "A",
                            nome_conta_patrimonial = "──────── Total dos CAIXAS DIÁRIOS " + (caixaEmAberto ? "(Sujeito a Alteração)" : ""),
                            sald_inicial_grupo = totalCaixaDiario,
                            sald_final_grupo = totalCaixaDiario,
                            grup_conta = "1",
                            subg_conta = "1",
                            tota_grupo = true
                        });
                    }

                    // CONTAS BANCÁRIAS ABERTAS E FECHADAS
                    // -> Não compondo no resultado do Apuração de Resultado 
                    decimal totalBancos = 0M;
                    // Takes bank accounts (tipo B) marked for impr_apuracao_resultado. An account
                    // with a null stat_caixa_diario also passes, since the test is != true.
                    var bancoContaCorrente = ctx.cash_banco_caixa.Where(p => p.stat_caixa_diario != true && p.impr_apuracao_resultado == true && p.tipo_banco_caixa == "B").ToList();
                    foreach (var item in bancoContaCorrente)
                    {
                        var gerente = new GerenciadorContaCorrente();
                        // Balance at today's date from GerenciadorContaCorrente, using the open
                        // context, with a new manager created for each account.
                        var saldo = gerente.ObterSaldoFinal(DateTime.Today, item.codi_banco_caixa, ctx);

                        var balancoFinanceiroSaldoInicial = new cash_balanco_financeiro
                        {
                            nome_conta_patrimonial = item.nume_codigo_reduzido + " - " + item.nome_banco_caixa,
                            tipo_ativo_passivo = "A",
                            grup_conta = "2"
                        };

                        // A single bank account becomes its own group total, as in the daily cash
                        // case, but its name gets no line prefix.
                        if (bancoContaCorrente.Count == 1)
                        {
                            balancoFinanceiroSaldoInicial.sald_inicial_grupo = balancoFinanceiroSaldoInicial.sald_final_grupo = saldo;
                            balancoFinanceiroSaldoInicial.tota_grupo = true;
                        }
                        else balancoFinanceiroSaldoInicial.sald_inicial_conta = balancoFinanceiroSaldoInicial.sald_final_conta = saldo;

                        balancoIncial.cash_balanco_financeiro.Add(balancoFinanceiroSaldoInicial);
                        totalBancos += saldo;
                    }
                    totalDisponibilidades += totalBancos;
                    if (bancoContaCorrente.Count > 1)
                    {
                        balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                        {
                            tipo_ativo_passivo = "A",
                            nome_conta_patrimonial = "──────── Total das CONTAS BANCÁRIAS ",
                            sald_inicial_grupo = totalBancos,
                            sald_final_grupo = totalBancos,
                            grup_conta = "2",
                            subg_conta = "1",
                            tota_grupo = true
                        });
                    }
                    // FIM DE CONTAS BANCÁRIAS

                    // CONTAS NO CAIXA
                    // -> Não compondo no resultado do Apuração de Resultado 
                    decimal totalCaixa = 0M;
                    // Same filter as the bank section but for tipo C accounts, which go into group
                    // 3.
                    var bancoContaCaixa = ctx.cash_banco_caixa.Where(p => p.stat_caixa_diario != true && p.impr_apuracao_resultado == true && p.tipo_banco_caixa == "C").ToList();
                    foreach (var item in bancoContaCaixa)
                    {
                        var gerente = new GerenciadorContaCorrente();
                        var saldo = gerente.ObterSaldoFinal(DateTime.Today, item.codi_banco_caixa, ctx);

                        var balancoFinanceiroSaldoInicial = new cash_balanco_financeiro();
                        balancoFinanceiroSaldoInicial.tipo_ativo_passivo = "A";
                        balancoFinanceiroSaldoInicial.nome_conta_patrimonial = item.nume_codigo_reduzido + " - " + item.nome_banco_caixa;
                        balancoFinanceiroSaldoInicial.grup_conta = "3";

                        if (bancoContaCaixa.Count == 1)
                        {
                            // For a single cash account the prefix is added without the trailing
                            // space used for daily cash.
                            balancoFinanceiroSaldoInicial.nome_conta_patrimonial = "────────" + item.nume_codigo_reduzido + " - " + item.nome_banco_caixa;
                            balancoFinanceiroSaldoInicial.sald_inicial_grupo = balancoFinanceiroSaldoInicial.sald_final_grupo = saldo;
                            balancoFinanceiroSaldoInicial.tota_grupo = true;
                        }
                        else balancoFinanceiroSaldoInicial.sald_inicial_conta = balancoFinanceiroSaldoInicial.sald_final_conta = saldo;

                        balancoIncial.cash_balanco_financeiro.Add(balancoFinanceiroSaldoInicial);
                        totalCaixa += saldo;
                    }
                    totalDisponibilidades += totalCaixa;
                    if (bancoContaCaixa.Count > 1)
                    {
                        balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                        {
                            tipo_ativo_passivo = "A",
                            nome_conta_patrimonial = "──────── Total das CONTAS DE CAIXA",
                            sald_inicial_grupo = totalCaixa,
                            sald_final_grupo = totalCaixa,
                            grup_conta = "3",
                            subg_conta = "1",
                            tota_grupo = true
                        });
                    }
                    // FIM DE CONTAS NO CAIXA

                    // CHEQUES A RECEBER
                    // =============================
                    decimal totalChequesReceber = 0M;
                    // The Any check runs first, so Sum executes only when at least one cheque
                    // matches and the total otherwise stays 0. A cheque counts when it was issued
                    // by the cutoff and not settled by then, and a MinValue settlement date counts
                    // as unsettled.
                    if (ctx.cash_cheque_recebido.Any(p =>
                        p.data_emissao <= dataFinal
                        && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinal)
                    ))
                    {
                        totalChequesReceber = ctx.cash_cheque_recebido.Where(p =>
                        p.data_emissao <= dataFinal
                        && (p.data_baixa == null || p.data_baixa == DateTime.MinValue || p.data_baixa > dataFinal)
                    ).Sum(q => q.valo_cheque.Value);
                    }

                    // Unlike the account sections, the cheque total line is always added, even
                    // when the total is 0, and it has no subg_conta.
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        nome_conta_patrimonial = "──────── Total dos CHEQUES A RECEBER",
                        tipo_ativo_passivo = "A",
                        grup_conta = "4",
                        sald_inicial_grupo = totalChequesReceber,
                        sald_final_grupo = totalChequesReceber,
                        tota_grupo = true
                    });
                    totalDisponibilidades += totalChequesReceber;

                    // CONTAS A RECEBER
                    // ================
                    var contasReceber = ctx.cash_conta_receber.Where(p => p.data_emissao <= dataFinal).AsNoTracking().ToList();

                    // Conta a Receber - A VENCER ATÉ [[ DATA FINAL ]]
                    var totalContasReceber = contasReceber.Where(q => q.data_vencimento > dataFinal && q.data_recebimento == null | q.data_recebimento == DateTime.MinValue && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);
                    // Disponibilidades is closed here as group 5, after the cheques. The
                    // receivable total computed just above is not part of it.
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        nome_conta_patrimonial = "──────── Total DAS DISPONIBILIDADES",
                        tipo_ativo_passivo = "A",
                        grup_conta = "5",
                        sald_inicial_grupo = totalDisponibilidades,
                        sald_final_grupo = totalDisponibilidades,
                        tota_grupo = true
                    });


                    // Separator row with no values before the receivables group; group 8 adds a
                    // second one before the payables.
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "A",
                        nome_conta_patrimonial = "────────────────────────────────────────────────────────────────────────────────",
                        grup_conta = "6"
                    });

                    // This starts with the not-yet-due amount and then takes in
                    // both overdue buckets. For example, 1000 not yet due + 300 overdue up to 60
                    // days + 200 older = 1500 for the CONTAS A RECEBER total.
                    var totalContasReceberGeral = totalContasReceber;
                    // First of three receivable buckets, split by due date against the cutoff: due
                    // after it, due within the last 60 days, and due 60 or more days before it.
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        nome_conta_patrimonial = "CONTAS A RECEBER - A VENCER",
                        sald_inicial_conta = totalContasReceber,
                        sald_final_conta = totalContasReceber,
                        tipo_ativo_passivo = "A",
                        grup_conta = "6",
                        subg_conta = "1"
                    });

                    // Conta a Receber - VENCIDAS ATÉ 60 DIAS
                    var data60Dias = dataFinal.AddDays(-60);
                    // The 60-day boundary is exclusive here and inclusive in the next bucket. For
                    // example, with the cutoff on day 100, a due date on day 41 falls here, while
                    // day 40 equals data60Dias and goes to the older bucket.
                    var totalContasReceberAte60Dias = contasReceber.Where(q => q.data_vencimento <= dataFinal && q.data_vencimento > data60Dias && q.data_recebimento == null | q.data_recebimento == DateTime.MinValue && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);
                    totalContasReceberGeral += totalContasReceberAte60Dias;
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        nome_conta_patrimonial = "CONTAS A RECEBER - VENCIDAS ATÉ 60 DIAS",
                        tipo_ativo_passivo = "A",
                        sald_inicial_conta = totalContasReceberAte60Dias,
                        sald_final_conta = totalContasReceberAte60Dias,
                        grup_conta = "6",
                        subg_conta = "2"

                    });

                    // Conta a Receber - VENCIDAS A MAIS DE 60 DIAS
                    var totalContasReceberMais60Dias = contasReceber.Where(q => q.data_emissao <= dataFinal && q.data_vencimento <= data60Dias && (q.data_recebimento == null || q.data_recebimento == DateTime.MinValue) && q.valo_aberto != null).Sum(q => q.valo_aberto.Value);
                    totalContasReceberGeral += totalContasReceberMais60Dias;
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "A",
                        nome_conta_patrimonial = "CONTAS A RECEBER - VENCIDAS A MAIS DE 60 DIAS",
                        sald_inicial_conta = totalContasReceberMais60Dias,
                        sald_final_conta = totalContasReceberMais60Dias,
                        grup_conta = "6",
                        subg_conta = "3"
                    });

                    // Conta a Receber - TOTAL
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "A",
                        nome_conta_patrimonial = "──────── Total das CONTAS A RECEBER",
                        sald_inicial_grupo = totalContasReceberGeral,
                        sald_final_grupo = totalContasReceberGeral,
                        grup_conta = "6",
                        subg_conta = "4",
                        tota_grupo = true
                    });


                    // TOTAL DO ATIVO CIRCULANTE
                    // =========================
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "A",
                        nome_conta_patrimonial = "──────── Total do ATIVO CIRCULANTE",
                        sald_inicial_grupo = totalDisponibilidades + totalContasReceberGeral,
                        sald_final_grupo = totalDisponibilidades + totalContasReceberGeral,
                        grup_conta = "7",
                        subg_conta = "1",
                        tota_grupo = true
                    });

                    // The asset total, disponibilidades plus all receivables, is also stored on
                    // ListaBalancoFinanceiro.TotalAtivo. It is assigned only when a new control is
                    // built here.
                    ListaBalancoFinanceiro.TotalAtivo = totalDisponibilidades + totalContasReceberGeral;


                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "A",
                        nome_conta_patrimonial = "────────────────────────────────────────────────────────────────────────────────",
                        grup_conta = "8"
                    });


                    // CASH_CONTA_PAGAR
                    var totalAPagar = 0M;
                    // A payable counts when it is unpaid (null or MinValue payment date) and has a
                    // value. Unlike the receivables, no date filter applies, and the rows are
                    // loaded into memory and summed in the ForEach.
                    ctx.cash_conta_pagar.Where(p => (p.data_pagamento == null || p.data_pagamento == DateTime.MinValue) && (p.valo_aberto != null))
                        .ToList().ForEach(q => totalAPagar += q.valo_aberto.GetValueOrDefault());
                    balancoIncial.cash_balanco_financeiro.Add(new cash_balanco_financeiro
                    {
                        tipo_ativo_passivo = "P",
                        nome_conta_patrimonial = "──────── Total de CONTAS A PAGAR",
                        sald_inicial_grupo = totalAPagar,
                        sald_final_grupo = totalAPagar,
                        grup_conta = "9",
                        subg_conta = "1",
                        tota_grupo = true
                    });

                    // The liability total holds only the payables and is stored next to
                    // TotalAtivo.
                    ListaBalancoFinanceiro.TotalPassivo = totalAPagar;

                    // Adding the control brings its child rows with it, so one SaveChanges writes
                    // the control and every line.
                    ctx.cash_balanco_financeiro_controle.AddObject(balancoIncial);
                    ctx.SaveChanges();
                }

                // Reloaded so the combo gets the saved control with its generated code.
                listaBalancoFinanceiro = new ControleBalancoFinanceiroItem(p => p.codi_empresa == EmpresaRegistrada.codi_empresa, "").ListaItens;
            }

            controleBalancoFinanceiroComboBox.ItemsSource = listaBalancoFinanceiro;
            // A code kept from an earlier selection is preselected; 0 means nothing has been
            // chosen yet.
            if (CodigoControleBalancoFinanceiro > 0)
                controleBalancoFinanceiroComboBox.SelectedValue = CodigoControleBalancoFinanceiro;

            // When no item matched, the last list item is selected. With an empty list, Count - 1
            // is -1, which leaves nothing selected.
            if (controleBalancoFinanceiroComboBox.SelectedIndex < 0)
                controleBalancoFinanceiroComboBox.SelectedIndex = listaBalancoFinanceiro.Count - 1;

            // Focus goes to the combo so the user can pick an item and press F9 right away.
            controleBalancoFinanceiroComboBox.Focus();
        }
    }
}
