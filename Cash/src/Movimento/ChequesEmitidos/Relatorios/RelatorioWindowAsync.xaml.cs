/*
 * Report window for the company's own issued cheques. It validates an emission range, a due-date
 * range and a bank account, loads the matching cheques on a BackgroundWorker, and opens the
 * selected report over the loaded rows. Loading runs on a second, never-shown instance of this
 * class. Each change to that instance's TarefaAtual is forwarded as worker progress in the form
 * "status|details". The row list and the in-progress flag are static, which is how the worker
 * instance hands rows to this window and how a second generation is refused while one runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.ChequesEmitidos.Relatorios
{
    public partial class RelatorioWindowAsync
    {
        public List<RelatorioBase> Relatorios { get; set; }

        public RelatorioBase relatorio;
        /// <summary>
        /// Static, so rows added by the worker's separate instance reach this window's completion
        /// handler. Each generation replaces it with a new empty list.
        /// </summary>
        public static List<chequesPropriosEmitidos> ListaChequeEmitidos;

        /// <summary>
        /// Set when DoWork starts and cleared on completion (also after a successful load). It
        /// makes gerarRelatorioButton_Click refuse a second run, across all instances.
        /// </summary>
        public static bool GeracaoRptEmAndamento;
        public BackgroundWorker RelatorioWorker;
        public Exception ErroOcorrido;
        public int PercentualProgresso;

        private string tarefaAtual;
        public string TarefaAtual
        {
            get { return tarefaAtual; }
            // Every assignment raises TarefaAtualModificada, even with unchanged text, so each
            // assignment during loading becomes one progress report.
            set
            {
                tarefaAtual = value;
                if (TarefaAtualModificada != null)
                    TarefaAtualModificada(this, EventArgs.Empty);
            }
        }
        public event EventHandler TarefaAtualModificada;
       

        public RelatorioWindowAsync()
        {
            InitializeComponent();
            progressoStackPanel.Visibility = Visibility.Hidden;

            // Only one report is listed, so index 0 is the only selection that SelectionChanged
            // reacts to.
            Relatorios = new List<RelatorioBase>
                             {
                                 new RelatorioBase("Extrato de Cheques Próprios", "Lista todos os cheques emitidos pela empresa.",new ExtratoChequesEmitido(), false),                                 
                             };

            selecaoRelatorioListBox.ItemsSource = Relatorios;
            selecaoRelatorioListBox.SelectedIndex = 0;

            vctoInicialTextBox.Text = SelecaoFiltroChequesEmitidos.VencimentoInicialAtual.ToShortDateString();
            vctoFinalTextBox.Text = SelecaoFiltroChequesEmitidos.VencimentoFinalAtual.ToShortDateString();

            emissaoInicialTextBox.Text = SelecaoFiltroChequesEmitidos.EmissaoInicialAtual.ToShortDateString();
            emissaoFinalTextBox.Text = SelecaoFiltroChequesEmitidos.EmissaoFinalAtual.ToShortDateString();

            // The account's index in the combo is taken directly from the current filter's account
            // value, so the two numberings must match.
            bancoComboBox.SelectedIndex = (int)SelecaoFiltroChequesEmitidos.ContaBancariaAtual;
            selecaoRelatorioListBox.Focus();
        }

        private void selecaoRelatorioListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var selecionado = selecaoRelatorioListBox.SelectedIndex;

            if (selecionado != 0) return;
            naoFiltrosLabel.Visibility = Visibility.Collapsed;
            bancoStackPanel.Visibility = Visibility.Visible;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }

            if (e.Key == Key.F9)
            {
                gerarRelatorioButton_Click(null, null);
                e.Handled = true;
            }



        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {

            // The prompt appears only while a generation is running, and the window closes
            // whatever the answer. Cancelling only sets CancellationPending, which DoWork reads
            // once, after loading has finished.
            if (RelatorioWorker != null && RelatorioWorker.IsBusy &&
                MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", Deseja Cancelar a geração do Relatório",
                                        CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
            {
                RelatorioWorker.CancelAsync();
                RelatorioWorker.Dispose();
            }
            Close();
        }

        private void SelecaoRelatorioListBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Enter in the report list is turned into a simulated Tab so focus moves on to the
                // next field.
                KeyboardSimulator.KeyDown(System.Windows.Forms.Keys.Tab);
            }
        }

        /// <summary>
        /// Validation stops at the first problem and focuses that field. An account must be chosen,
        /// both emission dates must parse in the current culture with the start not after the end,
        /// and the due dates are checked the same way.
        /// </summary>
        private void gerarRelatorioButton_Click(object sender, RoutedEventArgs e)
        {
            if (GeracaoRptEmAndamento)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Já existe um relatório em andamento. Aguarde o término.", CorFundo.AMARELO);
                return;
            }

            relatorio = selecaoRelatorioListBox.SelectedItem as RelatorioBase;

            if (relatorio == null || relatorio.ClasseRelatorio == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", nenhum relatório válido foi selecionado.", CorFundo.AMARELO);
                return;
            }

            relatorio.Parametros.Clear();

            DateTime emissaoInicial;
            DateTime emissaoFinal;
            DateTime vencimentoInicial;
            DateTime vencimentoFinal;

            if (bancoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a conta foi selecionada corretamente .",
                                     CorFundo.AMARELO);
                bancoComboBox.Focus();
                return;
            }

            if (!DateTime.TryParse(emissaoInicialTextBox.Text, out emissaoInicial) ||
                 !DateTime.TryParse(emissaoFinalTextBox.Text, out emissaoFinal))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.AMARELO);
                emissaoInicialTextBox.Focus();
                return;
            }
            if (emissaoInicial > emissaoFinal)
            {
                MensagemAlerta.Exibe(
                        UsuarioRegistrado.nome_usuario +
                        ", Data de emissão inicial deve ser menor ou igual a emissão final", CorFundo.AMARELO);
                emissaoInicialTextBox.Focus();
                return;
            }
            if (!DateTime.TryParse(vctoInicialTextBox.Text, out vencimentoInicial) ||
                 !DateTime.TryParse(vctoFinalTextBox.Text, out vencimentoFinal))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Período inválido", CorFundo.AMARELO);
                vctoInicialTextBox.Focus();
                return;
            }

            if (vencimentoInicial > vencimentoFinal)
            {
                MensagemAlerta.Exibe(
                    UsuarioRegistrado.nome_usuario + ", Data inicial deve ser menor ou igual a vencimento final",
                    CorFundo.AMARELO);
                vctoInicialTextBox.Focus();
                return;
            }

            
            progressoStackPanel.Visibility = Visibility.Visible;

            int contaSelecionada = Int32.Parse(bancoComboBox.SelectedValue.ToString());

            ListaChequeEmitidos = new List<chequesPropriosEmitidos>();

            // The loading runs on this fresh instance so its progress events can be relayed. Its
            // results come back through the static list and its ErroOcorrido field.
            RelatorioWindowAsync geradorRelatorio = new RelatorioWindowAsync();

            RelatorioWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            RelatorioWorker.DoWork += (o, args) =>
            {
                GeracaoRptEmAndamento = true;
                geradorRelatorio.TarefaAtualModificada +=
                    (c, q) =>
                    RelatorioWorker.ReportProgress(geradorRelatorio.PercentualProgresso,
                                                   geradorRelatorio.TarefaAtual);
                // Result tells RunWorkerCompleted the outcome: true on success, otherwise the
                // caught exception, or the returned text if no exception was recorded.
                string resultado = geradorRelatorio.CarregaDadosRelatorio(emissaoInicial, emissaoFinal, vencimentoInicial, vencimentoFinal, contaSelecionada);
                if (resultado == "Sucesso") args.Result = true;
                else args.Result =
                     geradorRelatorio.ErroOcorrido != null ? geradorRelatorio.ErroOcorrido : (object)resultado;
                args.Cancel = ((BackgroundWorker)o).CancellationPending;
            };

            RelatorioWorker.ProgressChanged += (o, args) =>
            {
                // Every TarefaAtual value set while loading contains exactly one '|', so index 1
                // always exists. It is empty for the first update of each cheque.
                statusAtualLabel.Content = args.UserState.ToString().Split('|')[0];
                tempoDecorridoLabel.Content = args.UserState.ToString().Split('|')[1];
                progressoLabel.Content = args.ProgressPercentage + "%";
                progressoProgressBar.Value = args.ProgressPercentage;
            };

            RelatorioWorker.RunWorkerCompleted += (o, args) =>
            {
                GeracaoRptEmAndamento = false;
                if (args.Cancelled) return;

                // A bool result means loading succeeded. An empty list only shows a message;
                // otherwise the rows become the report's data source, a filter caption is set, and
                // the report opens.
                if (args.Result is bool)
                {
                    if (!(from item in ListaChequeEmitidos
                          select item).Any())
                    {
                        carregandoOperacaoParalelaImage.Visibility = Visibility.Hidden;
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", sem Lançamentos para imprimir.", CorFundo.AMARELO);
                        return;
                    }

                    relatorio.ClasseRelatorio.SetDataSource(ListaChequeEmitidos);
                    relatorio.Parametros.Clear();
                    // A range whose two ends are equal prints as a single date; otherwise it
                    // prints as "start a end".
                    string strFiltroRelatorio = "Emissão:" + emissaoInicial.ToShortDateString() + (emissaoInicial == emissaoFinal ? "" : " a " + emissaoFinal.ToShortDateString());
                    strFiltroRelatorio += " - Vencimento:" + vencimentoInicial.ToShortDateString() + (vencimentoInicial == vencimentoFinal ? "" : " a " + vencimentoFinal.ToShortDateString());
                    relatorio.DefineParametro("filtroRelatorio", strFiltroRelatorio);
                    relatorio.FonteDeDadosLocal = true;
                    new Report(relatorio, true);

                    progressoStackPanel.Visibility = Visibility.Hidden;
                }
                else if (args.Result is string)
                {
                    MensagemAlerta.Exibe(args.Result.ToString(), CorFundo.AMARELO);
                }
                else
                {
                    progressoStackPanel.Visibility = Visibility.Hidden;

                    // Any result that is neither bool nor string is the exception stored by the
                    // loader.
                    ExcecaoValrazo.mostrarMensagem("Ocorreu um erro ao gerar o Relatório.", null, (Exception)args.Result);
                }
                GerenciadorMemoria.LimpaLixo();
            };

            RelatorioWorker.RunWorkerAsync();
            
        }        


        private void RelatorioWindow_Activated(object sender, EventArgs e)
        {
            // The owner is dimmed while this window is active and restored when it deactivates.
            // Focus returns to the initial due date on every activation.
            if (Owner != null) Owner.Opacity = 0.6; vctoInicialTextBox.Focus();
        }

        private void RelatorioWindow_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        #region CarregaDados
       
        /// <summary>
        /// Selects the cheques of the given account whose due date and emission date both fall
        /// inside the inclusive ranges, then maps each one to a report row in the static list. Any
        /// exception is stored in ErroOcorrido and reported as "Erro", including one thrown by
        /// .Value on a null emission date, due date or value.
        /// </summary>
        private string CarregaDadosRelatorio(DateTime emissaoInicial, DateTime emissaoFinal, DateTime vencimentoInicial, DateTime vencimentoFinal, int contaSelecionada)
        {
            DateTime inicioLeitura = DateTime.Now;

            try
            {

                using (CashEntidades EFContext = new CashEntidades(Login.ConexaoStringCash))
                {
                    TarefaAtual = "Filtrando Cheques Emitidos do Período.....|";
                    List<cash_cheque_proprio> listaCheques = (from d in EFContext.cash_cheque_proprio
                                                                where d.codi_banco_caixa == contaSelecionada && 
                                                                (d.data_vencimento >= vencimentoInicial && d.data_vencimento <= vencimentoFinal && d.data_emissao >= emissaoInicial && d.data_emissao <= emissaoFinal)
                                                                select d).ToList();
                    decimal contAux = 1;
                    decimal totalRegistros = listaCheques.Count;

                    foreach (var cheque in listaCheques)
                    {
                        string TempoDecorrido = GerenciadorTempo.TempoDecorridoHhMmSs(inicioLeitura, DateTime.Now);

                        // Progress is the 1-based position over the total. For the 3rd of 8
                        // cheques, 3 / 8 * 100 = 37.5, which decimal Math.Round(…, 0) rounds to
                        // the even 38. With no cheques the loop never runs, so there is no
                        // division by zero.
                        PercentualProgresso = (int)Math.Round(contAux / totalRegistros * 100, 0);

                        // These are two assignments and therefore two progress reports. The first
                        // carries the cheque number with empty details; the second appends the
                        // elapsed time and the "n de total" count after the '|'.
                        TarefaAtual = "Processando......." + cheque.nume_cheque_proprio + "|";

                        TarefaAtual = TarefaAtual + TempoDecorrido + "  Processando " + contAux + " de " + totalRegistros + " itens";

                        contAux = contAux + 1;

                        chequesPropriosEmitidos chequeEmitidoTmp = new chequesPropriosEmitidos();

                        chequeEmitidoTmp.codigoChequeEmitido = cheque.codi_cheque_proprio;
                        chequeEmitidoTmp.nomeFavorecido = cheque.nome_favorecido;
                        chequeEmitidoTmp.numeroChequeEmitido = cheque.nume_cheque_proprio.ToString();
                        chequeEmitidoTmp.dataEmissao = cheque.data_emissao.Value;
                        chequeEmitidoTmp.dataVencimento = cheque.data_vencimento.Value;
                        // A cheque with no compensation date leaves the row at DateTime's default
                        // value.
                        if (cheque.data_compensacao.HasValue) chequeEmitidoTmp.dataCompensacao = cheque.data_compensacao.Value;
                        chequeEmitidoTmp.canceladoSN = TrataBooleano.EhVerdadeiro(cheque.stat_cancelado) ? "SIM" : "NÂO";
                        chequeEmitidoTmp.valorCheque = cheque.valo_cheque_proprio.Value;
                        chequeEmitidoTmp.descricao = cheque.desc_cheque_proprio;
                        ListaChequeEmitidos.Add(chequeEmitidoTmp);
                    }
                }
            }
            catch (Exception ex)
            {
                ErroOcorrido = ex;
                return "Erro";
            }
            GeracaoRptEmAndamento = false;
            return "Sucesso";
        }
        #endregion

        
    }

    /// <summary>
    /// Flat row shape passed to the report as its data source, with one instance per loaded cheque.
    /// </summary>
    public class chequesPropriosEmitidos
    {
        public int codigoChequeEmitido;
        public int codigoEmpresa;
        public string nomeFavorecido;
        public string numeroChequeEmitido;
        public DateTime dataVencimento;
        public DateTime dataEmissao;
        public DateTime dataCompensacao;
        public decimal valorCheque;
        public string canceladoSN;
        public string imprimeSN;
        public string descricao;
    }

    
}
