/*
 * Lets the user pick a cash bank and one of its daily cash control sessions, then runs a
 * background worker that checks that session's entries and deletes the inconsistent ones before
 * reporting the choice through SelecaoSucesso. On activation the window works out a starting bank
 * and calls the bank combo's selection handler, which fills the session combo using the status
 * filter. Confirming checks both combos and the permission for sessions closed by another user,
 * then starts the worker that runs ChecaIntegridadeCaixaDiario. The chosen bank and session codes
 * are kept in static properties, so they carry over to later instances of the window. Cancellation
 * reaches the worker through TarefaAtual: each assignment raises TarefaAtualModificada, whose
 * handler sets the static OperacaoAsyncCancelada flag that the check polls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    public partial class SelecaoFiltroCaixaDiario : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// A new worker is created on each confirm and stays null until the first one, which is why
        /// cancelarButton_Click checks it for null.
        /// </summary>
        public BackgroundWorker CarregaListaWorker;
        /// <summary>
        /// Static, so every instance shares it; it is reset to false before each run, set true from
        /// the TarefaAtualModificada handler once cancellation is pending, and polled by
        /// ChecaIntegridadeCaixaDiario between steps.
        /// </summary>
        public static bool OperacaoAsyncCancelada;
        public Exception ErroOcorrido;
        /// <summary>
        /// Written once per processed entry in the mining loop, as a rounded percentage of the
        /// entries done.
        /// </summary>
        public int PercentualProgresso;
        private string tarefaAtual;
        /// <summary>
        /// Either the context passed in or a new one built in the constructor; the bank lookups,
        /// the integrity check and its deletions all go through it.
        /// </summary>
        public CashEntidades Contexto;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds text shaped as "status|elapsed"; every assignment, even of the same text, raises
        /// TarefaAtualModificada, which the worker uses as its cancellation checkpoint.
        /// </summary>
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            set
            {
                tarefaAtual = value;
                TarefaAtualModificada?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler TarefaAtualModificada;

        /// <summary>
        /// A static backing store, so the last chosen bank outlives this window and seeds the next
        /// one when no bank is passed in.
        /// </summary>
        public static short CodigoBancoCaixaDiarioAtual { get; set; }

        /// <summary>
        /// The filter set by the caller: "T" lists every session, "A" only sessions opened and not
        /// closed, "F" only closed ones.
        /// </summary>
        public static string StatusCaixaDiario { get; set; }

        /// <summary>
        /// Set by ChecaIntegridadeCaixaDiario to "A" (opened, not closed), "F" (closed) or "P"
        /// (never opened); it is left unchanged when the session is not found.
        /// </summary>
        public static string StatusCaixaDiarioAtual { get; set; }

        public static int CodigoCaixaDiarioControleAtual { get; set; }

        /// <summary>
        /// An instance view of the static code for data binding; its setter also raises
        /// PropertyChanged so bound controls refresh.
        /// </summary>
        public short CodigoBancoCaixaDiario
        {
            get { return CodigoBancoCaixaDiarioAtual; }
            set
            {
                CodigoBancoCaixaDiarioAtual = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CodigoBancoCaixaDiario"));
            }
        }

        public int CodigoCaixaDiarioControle
        {
            get { return CodigoCaixaDiarioControleAtual; }
            set
            {
                CodigoCaixaDiarioControleAtual = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CodigoCaixaDiarioControle"));
            }
        }

        /// <summary>
        /// Accepts every object, so no item is filtered out.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get { return p => true; }
        }

        /// <summary>
        /// True only after a worker run that was not cancelled; cancelling sets it to false.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }

        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroCaixaDiario(short codigoBancoCaixaDiario, string statusCaixaDiario, CashEntidades contexto)
        {
            Mouse.OverrideCursor = null;
            InitializeComponent();
            Contexto = contexto ?? new CashEntidades(Login.ConexaoStringCash);
            // CommandTimeout on an Entity Framework ObjectContext is measured in seconds, so each
            // command may run for up to 13 minutes.
            Contexto.CommandTimeout = 780;
            DataContext = this;
            StatusCaixaDiario = statusCaixaDiario;
            progressoStackPanel.Visibility = Visibility.Hidden;
            // Runs on every activation, not just the first; the lambda captures
            // codigoBancoCaixaDiario and overwrites it, so a code resolved once is reused on later
            // activations.
            Activated += (sender, args) =>
            {
                // Fallback order when no bank was passed: first the access point's cash code, then
                // the company parameter's short code matched against nume_codigo_reduzido; if both
                // fail the code stays 0.
                if (codigoBancoCaixaDiario == 0)
                {
                    codigoBancoCaixaDiario = Login.PontoDeAcesso.codi_caixa_diario;
                    if (codigoBancoCaixaDiario == 0 && !string.IsNullOrEmpty(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO)))
                    {
                        string codigoReduzidoCaixa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO);
                        cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.nume_codigo_reduzido == codigoReduzidoCaixa);
                        if (bancoCaixa != null)
                            codigoBancoCaixaDiario = bancoCaixa.codi_banco_caixa;
                    }
                }
                bancoCaixaComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();

                // Example: passed 0 with a static code of 5 selects 5; passed 0 with a static code
                // of 0 selects the first item; any nonzero passed code wins over the static one.
                if (codigoBancoCaixaDiario == 0 && CodigoBancoCaixaDiario == 0)
                    bancoCaixaComboBox.SelectedIndex = 0;
                else if (codigoBancoCaixaDiario == 0 && CodigoBancoCaixaDiario != 0)
                    bancoCaixaComboBox.SelectedValue = CodigoBancoCaixaDiario;
                else
                    bancoCaixaComboBox.SelectedValue = codigoBancoCaixaDiario;

                // Called directly because setting SelectedValue to the value already selected
                // raises no SelectionChanged, and the session combo must still be filled.
                bancoCaixaComboBox_SelectionChanged(null, null);
                // With one bank or none there is nothing to choose, so the combo is locked and
                // focus goes to the session combo.
                bancoCaixaComboBox.IsEnabled = bancoCaixaComboBox.Items.Count > 1;
                if (bancoCaixaComboBox.Items.Count < 2)
                    caixaDiarioControleComboBox.Focus();
                else
                    bancoCaixaComboBox.Focus();
            };
        }

        /// <summary>
        /// PreviewKeyDown sees keys before child controls handle them, so Escape and F9 work
        /// whichever control has focus.
        /// </summary>
        private void PopupSelecaoFiltroCaixaDiario_PreviewKeyDown(object sender, KeyEventArgs e)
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
            // Returns early with focus on the combo at fault when either combo has no selection.
            if (bancoCaixaComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", você não selecionou o Caixa Diário corretamente:" + bancoCaixaComboBox.Text + ".", (CorFundo)2, 0);
                bancoCaixaComboBox.Focus();
                return;
            }

            if (caixaDiarioControleComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", " + (StatusCaixaDiario == "A" ? "Não foi possível identificar o Movimento de Caixa ABERTO " : "o Movimento de Caixa não foi selecionado corretamente ") + " para " + bancoCaixaComboBox.Text, (CorFundo)2, 0);
                caixaDiarioControleComboBox.Focus();
                return;
            }

            cash_caixa_diario_controle controleCaixa = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == CodigoCaixaDiarioControleAtual);
            // A session closed by someone else needs the permission unless the closing user field
            // equals this user's name cut to 30 characters.
            if (!GerenciadorObjetos.EstaNullOuMinValue(controleCaixa.data_hora_fechamento)
                && controleCaixa.usua_fechamento != TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 30)
                && !GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_CaixaDiario_VisualizarMovimentoFechadoPorOutroUsuarioSN, (TipoPermissao)49, null, false, true))
            {
                // Stops without starting the check and leaves the confirm button enabled.
                caixaDiarioControleComboBox.Focus();
                return;
            }

            cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == CodigoBancoCaixaDiarioAtual);
            // Copies the bank's manual-entry flag into a static on ListaCaixaDiario before the
            // worker starts, so it is set however the run ends.
            ListaCaixaDiario.CaixaLancamentoManual = bancoCaixa.stat_caixa_manual;
            // Disabled so a second confirm cannot start another worker; it is re-enabled when the
            // run completes or is cancelled.
            confirmarButton.IsEnabled = false;
            OperacaoAsyncCancelada = false;
            CarregaListaWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            CarregaListaWorker.DoWork += (o, args) =>
            {
                // Attached on the worker thread and fired on every TarefaAtual assignment; once
                // CancelAsync has been requested, the next assignment marks the run cancelled and
                // raises the flag the check polls.
                TarefaAtualModificada += (c, r) =>
                {
                    if (CarregaListaWorker.CancellationPending)
                    {
                        args.Cancel = true;
                        OperacaoAsyncCancelada = true;
                    }
                };
                ChecaIntegridadeCaixaDiario();
            };
            CarregaListaWorker.ProgressChanged += (o, args) =>
            {
                progressoStackPanel.Visibility = Visibility.Visible;
                // The state text is split on '|': the part before it goes to the status label and
                // the part after it to the elapsed-time label, so the text must contain a '|'.
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };
            CarregaListaWorker.RunWorkerCompleted += (o, args) =>
            {
                // On a cancelled run, cancelarButton_Click has already hidden the window, so only
                // the confirm button is re-enabled here.
                if (args.Cancelled)
                {
                    confirmarButton.IsEnabled = true;
                    return;
                }
                SelecionadoComSucesso = true;
                // Raised before the error check, so a run that threw still reports success and
                // hides the window before the error message appears.
                SelecaoSucesso.Invoke(null, null);
                if (Owner != null)
                    Owner.Opacity = 1;
                progressoStackPanel.Visibility = Visibility.Hidden;
                TarefaAtual = "|";
                Hide();
                // Result is read only when Error is null, because BackgroundWorker throws when
                // Result is read after a failed run.
                if (args.Error != null)
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao processar os lançamentos.", null, args.Error, false);
                else if (args.Result is string)
                    MensagemAlerta.Exibe(args.Result.ToString(), (CorFundo)5, 0);
                GerenciadorMemoria.LimpaLixo();
                confirmarButton.IsEnabled = true;
            };
            CarregaListaWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. A session is scanned only if it is opened, not closed, and
        /// has at least one account transfer dated at or after its opening. The scan then deletes,
        /// in one SaveChanges call, origin-type-13 entries that no account transfer names as origin
        /// or destination, and entries with no value or sales without installments. A run that is
        /// cancelled returns before deleting anything.
        /// </summary>
        private void ChecaIntegridadeCaixaDiario()
        {
            DateTime inicio = DateTime.Now;
            TarefaAtual = "Verificando lançamentos do Caixa Diário. Aguarde... |";
            cash_caixa_diario_controle controleCaixa = Contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == CodigoCaixaDiarioControleAtual);
            if (controleCaixa != null)
            {
                if (controleCaixa.data_hora_abertura.HasValue)
                {
                    StatusCaixaDiarioAtual = !controleCaixa.data_hora_fechamento.HasValue ? "A" : "F";
                    if (!Contexto.cash_conta_corrente_transferencia.Any(p => p.data_movimento >= controleCaixa.data_hora_abertura))
                        return;
                }
                else
                    StatusCaixaDiarioAtual = "P";
            }

            TarefaAtual = "Verificando integridade do Caixa Diário. Aguarde... |";
            // Applies the same gate a second time, so a missing, unopened or closed session, or
            // one with no transfer since opening, ends here.
            if (controleCaixa == null || !controleCaixa.data_hora_abertura.HasValue || controleCaixa.data_hora_fechamento.HasValue
                || !Contexto.cash_conta_corrente_transferencia.Any(p => p.data_movimento >= controleCaixa.data_hora_abertura))
                return;

            List<cash_caixa_diario> lancamentosExcluir = new List<cash_caixa_diario>();
            if (OperacaoAsyncCancelada)
                return;

            short? tipoOrigemTransferencia = 13;
            // Non-reversed entries of origin type 13 in this session, leaving out those whose
            // document number contains FECH.
            List<cash_caixa_diario> transferencias = Contexto.cash_caixa_diario
                .Where(p => p.tipo_origem_movimento == tipoOrigemTransferencia
                            && p.codi_caixa_diario_estornado == 0
                            && p.codi_caixa_diario_estorno == 0
                            && p.codi_caixa_diario_controle == controleCaixa.codi_caixa_diario_controle
                            && !p.nume_documento.Contains("FECH."))
                .ToList();

            // A single-row probe using the same filter as the full load below, so the whole list
            // is fetched only when something may need deleting.
            cash_caixa_diario lancamentoInconsistente = Contexto.cash_caixa_diario
                .FirstOrDefault(p => p.codi_caixa_diario_estornado == 0
                                     && p.codi_caixa_diario_estorno == 0
                                     && p.codi_caixa_diario_controle == controleCaixa.codi_caixa_diario_controle
                                     && (p.valo_movimento == null || (p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Venda && !p.supra_venda_parcela.Any())));

            TarefaAtual = "Carregando Dados para análise do Caixa Diário. Aguarde... |";
            // && binds tighter than ||, so this returns when the run is cancelled, or when there
            // is neither an inconsistent entry nor a candidate transfer.
            if (OperacaoAsyncCancelada || lancamentoInconsistente == null && !transferencias.Any())
                return;

            List<cash_caixa_diario> lancamentos = Contexto.cash_caixa_diario
                .Where(p => p.codi_caixa_diario_estornado == 0
                            && p.codi_caixa_diario_estorno == 0
                            && p.codi_caixa_diario_controle == controleCaixa.codi_caixa_diario_controle
                            && (p.valo_movimento == null || (p.tipo_origem_movimento == (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Venda && !p.supra_venda_parcela.Any())))
                .ToList();

            foreach (cash_caixa_diario itemCaixaDiario in transferencias)
            {
                if (OperacaoAsyncCancelada)
                    return;
                // A transfer entry counts as orphaned when no account transfer row refers to it as
                // origin or as destination; this takes two queries per entry.
                if (!Contexto.cash_conta_corrente_transferencia.Any(p => p.codi_caixa_diario_origem == itemCaixaDiario.codi_caixa_diario)
                    && !Contexto.cash_conta_corrente_transferencia.Any(p => p.codi_caixa_diario_destino == itemCaixaDiario.codi_caixa_diario))
                    lancamentosExcluir.Add(itemCaixaDiario);
            }

            // With more than 3000 entries the method returns before the delete step, so the
            // orphaned transfers already collected are not deleted either.
            if (lancamentos.Count > 3000)
                return;

            decimal atual = 1;
            decimal total = lancamentos.Count;
            foreach (cash_caixa_diario lancamento in lancamentos)
            {
                if (OperacaoAsyncCancelada)
                    return;
                string tempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(inicio, DateTime.Now);
                // Math.Round rounds halves to even by default: item 3 of 8 gives 37.5, shown as
                // 38, and item 1 of 8 gives 12.5, shown as 12.
                PercentualProgresso = (int)Math.Round(atual / total * 100, 0);
                TarefaAtual = "Minerando inconsistências... |";
                // The second assignment appends the elapsed time and the item count; each of the
                // two assignments is a cancellation checkpoint.
                TarefaAtual = TarefaAtual + tempoDecorrido + "  Processando " + atual + " de " + total + " itens";
                // This test mirrors the filter used to load the list, so the loaded entries are
                // marked for deletion.
                if (!lancamento.valo_movimento.HasValue || !lancamento.supra_venda_parcela.Any())
                    lancamentosExcluir.Add(lancamento);
                atual++;
            }

            if (lancamentosExcluir.Any())
            {
                // All deletions, orphaned transfers and inconsistent entries alike, are saved in
                // one SaveChanges call.
                foreach (cash_caixa_diario lancamento in lancamentosExcluir)
                    Contexto.cash_caixa_diario.DeleteObject(lancamento);
                Contexto.SaveChanges();
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Only requests cancellation; the worker stops at its next TarefaAtual assignment or
            // flag check.
            if (CarregaListaWorker != null && CarregaListaWorker.IsBusy)
                CarregaListaWorker.CancelAsync();
            SelecionadoComSucesso = false;
            Hide();
            // When the owner is Principal the window only hides; any other owner gets the session
            // code set to -1 and SelecaoSucesso raised while SelecionadoComSucesso is false.
            if (Owner is Principal)
                return;
            CodigoCaixaDiarioControle = -1;
            SelecaoSucesso.Invoke(null, null);
        }

        private void SelecaoFiltroCaixaDiario_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores the owner to full opacity when the window is actually closed rather than
            // hidden.
            if (Owner != null)
                Owner.Opacity = 1;
        }

        private void bancoCaixaComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Guards against calls made before the combo field exists and against an empty
            // selection.
            if (bancoCaixaComboBox == null || bancoCaixaComboBox.SelectedValue == null)
                return;
            CodigoBancoCaixaDiario = Convert.ToInt16(bancoCaixaComboBox.SelectedValue);
            // A bank code of 0 stops here without creating or listing any sessions.
            if (CodigoBancoCaixaDiario == 0)
                return;

            // A bank with no session rows at all gets a first one, number 1 with a zero opening
            // balance, saved through a separate short-lived context so that Contexto does not
            // track it. Because it has no opening time, only the "T" filter lists it.
            if (!Contexto.cash_caixa_diario_controle.Any(q => q.codi_banco_caixa == CodigoBancoCaixaDiario))
            {
                cash_caixa_diario_controle novoControle = new cash_caixa_diario_controle
                {
                    codi_banco_caixa = CodigoBancoCaixaDiario,
                    saldo_inicial = 0m,
                    nume_caixa_diario_controle = 1,
                    codi_empresa = Login.EmpresaRegistrada.codi_empresa
                };
                using (CashEntidades contextoNovo = new CashEntidades(Login.ConexaoStringCash))
                {
                    contextoNovo.cash_caixa_diario_controle.AddObject(novoControle);
                    contextoNovo.SaveChanges();
                }
            }

            // && binds tighter than ||: the bank and company must match, and the status rule picks
            // every session, only opened unclosed ones, or only closed ones.
            List<ItemCaixaCombinacao> itens = new Cash.Utilitarios.CaixaDiarioControleItem(p =>
                p.codi_banco_caixa == CodigoBancoCaixaDiario
                && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa
                && (StatusCaixaDiario == "T"
                    || StatusCaixaDiario == "A" && p.data_hora_abertura.HasValue && !p.data_hora_fechamento.HasValue
                    || StatusCaixaDiario == "F" && p.data_hora_fechamento.HasValue), "").ListaItens;

            caixaDiarioControleComboBox.ItemsSource = itens;
            // Keeps the previously chosen session if it is in the new list; otherwise the last
            // item is selected, and an empty list gives index -1, meaning no selection.
            if (CodigoCaixaDiarioControle > 0)
                caixaDiarioControleComboBox.SelectedValue = CodigoCaixaDiarioControle;
            if (caixaDiarioControleComboBox.SelectedIndex < 0)
                caixaDiarioControleComboBox.SelectedIndex = itens.Count - 1;
        }
    }
}
