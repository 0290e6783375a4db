using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
using Cash.Utilitarios;

namespace Cash.Movimento.ChequesRecebidos
{
    public partial class SelecaoFiltroChequesRecebidos : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// Static storage for the whole filter, shared by every instance and kept after the window
        /// is hidden. Each property below reads and writes one of these fields.
        /// </summary>
        public static DateTime EmissaoInicialAtual, EmissaoFinalAtual, VencimentoInicialAtual, VencimentoFinalAtual, BaixaInicialAtual, BaixaFinalAtual;
        public static string SituacaoAtual;
        public static short CodigoStatusAtual;
        public static string StatusProcessamentoAtual;
        public static short CodigoRelacionamentoAtual;
        public static short CodigoDestinoBaixaAtual;
        public string StatusProcessamento
        {
            get => StatusProcessamentoAtual;
            set { StatusProcessamentoAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(StatusProcessamento))); }
        }
        public DateTime EmissaoInicial
        {
            get => EmissaoInicialAtual;
            set { EmissaoInicialAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(EmissaoInicial))); }
        }
        public DateTime EmissaoFinal
        {
            get => EmissaoFinalAtual;
            set { EmissaoFinalAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(EmissaoFinal))); }
        }
        public DateTime VencimentoInicial
        {
            get => VencimentoInicialAtual;
            set { VencimentoInicialAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(VencimentoInicial))); }
        }
        public DateTime VencimentoFinal
        {
            get => VencimentoFinalAtual;
            set { VencimentoFinalAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(VencimentoFinal))); }
        }
        public DateTime BaixaInicial
        {
            get => BaixaInicialAtual;
            set { BaixaInicialAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(BaixaInicial))); }
        }
        public DateTime BaixaFinal
        {
            get => BaixaFinalAtual;
            set { BaixaFinalAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(BaixaFinal))); }
        }
        /// <summary>
        /// The setter raises `PropertyChanged` with "Situacao" even when the value is unchanged.
        /// The constructor's handler relies on that to reset the date ranges.
        /// </summary>
        public string Situacao
        {
            get => SituacaoAtual;
            set { SituacaoAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(Situacao))); }
        }

        public short CodigoStatus
        {
            get => CodigoStatusAtual;
            set { CodigoStatusAtual = value; PropertyChanged(this, new PropertyChangedEventArgs("Status")); }
        }

        public short CodigoRelacionamento
        {
            get => CodigoRelacionamentoAtual;
            set { CodigoRelacionamentoAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(CodigoRelacionamento))); }
        }
        public short CodigoDestinoBaixa
        {
            get => CodigoDestinoBaixaAtual;
            set { CodigoDestinoBaixaAtual = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(CodigoDestinoBaixa))); }
        }
        /// <summary>
        /// The empty delegate lets the setters invoke `PropertyChanged` with no null check, even
        /// before the constructor adds its handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Builds a fresh predicate that reads the current static values each time it is evaluated.
        /// Later changes to the filter therefore apply to a predicate the caller already holds.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p =>
                {
                    if ((p as cash_cheque_recebido).data_vencimento >= VencimentoInicial
                        && (p as cash_cheque_recebido).data_vencimento <= VencimentoFinal
                        && (p as cash_cheque_recebido).data_emissao >= EmissaoInicial
                        && (p as cash_cheque_recebido).data_emissao <= EmissaoFinal
                        && ((CodigoRelacionamento == 0) || ((int?)(p as cash_cheque_recebido).codi_relacionamento == CodigoRelacionamento)))
                        if (CodigoDestinoBaixa == 0 || (p as cash_cheque_recebido).codi_banco_caixa_baixa == CodigoDestinoBaixa)
                            if (CodigoStatusAtual == 0 || (int?)(p as cash_cheque_recebido).codi_cheque_status == CodigoStatus)
                                return (Situacao == "TODOS") ||
                                    (Situacao == "A BAIXAR" && (!(p as cash_cheque_recebido).data_baixa.HasValue || ((p as cash_cheque_recebido).data_baixa.HasValue && (p as cash_cheque_recebido).data_baixa == DateTime.MinValue))) ||
                                    (Situacao == "BAIXADOS" && (p as cash_cheque_recebido).data_baixa >= BaixaInicial && (p as cash_cheque_recebido).data_baixa <= BaixaFinal) ||
                                    (Situacao == "DEVOLVIDOS" && (p as cash_cheque_recebido).data_devolucao > DateTime.MinValue);
                    // Reached when a date range or one of the code filters rejects the row.
                    return false;
                };
            }
        }
        /// <summary>
        /// Set to true only once `confirmarButton_Click` passes every check. `cancelarButton_Click`
        /// sets it back to false.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroChequesRecebidos(CashEntidades contexto)
        {
            // Clears any application-wide cursor override so the dialog shows the normal cursor.
            Mouse.OverrideCursor = null;
            InitializeComponent();
            var chequesRecebidos = contexto.cash_cheque_recebido;
            // Takes only the distinct relationship keys that occur in received cheques, so the
            // list offers just relationships that have cheques.
            var listaChavesRelacionamentos = chequesRecebidos.Select(p => p.codi_relacionamento).Distinct().ToList();
            var listaRelacionamentos = new List<ItemCaixaCombinacao>();
            foreach (short? item in listaChavesRelacionamentos)
            {
                if (!GerenciadorObjetos.EstaNuloOuZero(item))
                {
                    // Runs one lookup per key.
                    var itemRelacionamento = contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == (int?)item);
                    // A key with no matching relationship row is still listed, under a placeholder
                    // text, so its cheques stay selectable.
                    var descricao = itemRelacionamento == null ? "? NÃO CADASTRADO" : itemRelacionamento.nome_razao_social;
                    listaRelacionamentos.Add(new ItemCaixaCombinacao { chaveNumerica = item.Value, texto = descricao });
                }
            }
            // Inserted after the loop so it sits at index 0. It carries key 0, which `Filtro`
            // treats as any relationship.
            listaRelacionamentos.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = "TODOS" });
            relacionamentoComboBox.ItemsSource = listaRelacionamentos;
            relacionamentoComboBox.SelectedIndex = 0;

            var situacoesBancoCaixa = new BancoCaixaItem().ListaItens;
            situacoesBancoCaixa.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = "TODOS" });
            destinoBaixaComboBox.ItemsSource = situacoesBancoCaixa;
            destinoBaixaComboBox.SelectedIndex = 0;

            var situacaoStatusCheque = new StatusChequeItem().ListaItens;
            situacaoStatusCheque.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = "TODOS" });
            statusChequeComboBox.ItemsSource = situacaoStatusCheque;
            statusChequeComboBox.SelectedIndex = 0;

            // Only a `Situacao` change is handled. The setters called inside raise
            // `PropertyChanged` under other names, which this test ignores, so the handler does
            // not recurse.
            PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "Situacao")
                    {
                        if (contexto.cash_cheque_recebido.Any())
                        {
                            // Resets due and issue ranges to the full span of the data. `Min` and
                            // `Max` over nullable dates skip nulls. With no cheques, the previous
                            // static values stay.
                            VencimentoInicial = contexto.cash_cheque_recebido.Min(p => p.data_vencimento).Value;
                            VencimentoFinal = contexto.cash_cheque_recebido.Max(p => p.data_vencimento.Value);

                            EmissaoInicial = contexto.cash_cheque_recebido.Min(p => p.data_emissao).Value;
                            EmissaoFinal = contexto.cash_cheque_recebido.Max(p => p.data_emissao).Value;
                        }
                        // The write-off range is only used for "BAIXADOS". For every other
                        // situation it is disabled and parked at `MinValue`.
                        baixaInicialTextBox.IsEnabled = baixaFinalTextBox.IsEnabled = false;
                        BaixaInicial = BaixaFinal = DateTime.MinValue;
                        if (Situacao == "BAIXADOS")
                        {
                            baixaInicialTextBox.IsEnabled = baixaFinalTextBox.IsEnabled = true;
                            // Only dates after `MinValue` count, because "A BAIXAR" treats
                            // `MinValue` as not written off.
                            if (contexto.cash_cheque_recebido.Any(p => p.data_baixa > DateTime.MinValue))
                            {
                                BaixaInicial = contexto.cash_cheque_recebido.Where(p => p.data_baixa > DateTime.MinValue).Min(p => p.data_baixa).Value;
                                BaixaFinal = contexto.cash_cheque_recebido.Where(p => p.data_baixa > DateTime.MinValue).Max(p => p.data_baixa).Value;
                            }
                        }
                    }
                };
            Situacao = "TODOS";
            // Set after the initial values are computed, so the first binding pass shows them.
            DataContext = this;
            // Runs on every activation, not only the first, so focus returns to the first due-date
            // box whenever the window is reshown.
            Activated += (sender, args) =>
            {
                vencimentoInicialTextBox.Focus();
            };
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order, and the first failure shows a message, focuses the offending
            // control and returns with nothing confirmed.
            if (situacaoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", situação dos Cheques inválida:" + situacaoComboBox.Text + ".", CorFundo.LARANJA);
                situacaoComboBox.Focus();
                return;
            }
            if (relacionamentoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Cliente não foi selecionado corretamente.", CorFundo.LARANJA);
                relacionamentoComboBox.Focus();
                return;
            }
            // The initial due date is parsed only while its box is visible. Otherwise
            // `VencimentoInicial` keeps the value set by the handler or a binding.
            if (vencimentoInicialTextBox.Visibility == Visibility.Visible)
            {
                if (DateTime.TryParse(vencimentoInicialTextBox.Text, out var dataVencInicial))
                    VencimentoInicial = dataVencInicial;
                else
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + vencimentoInicialTextBox.Text + ".", CorFundo.AMARELO);
                    vencimentoInicialTextBox.Focus();
                    return;
                }
            }
            // Parsed with `DateTime.TryParse` under the current culture.
            if (DateTime.TryParse(vencimentoFinal.Text, out var dataVencFinal))
                VencimentoFinal = dataVencFinal;
            else
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Data Inválida:" + vencimentoFinal.Text + ".", CorFundo.AMARELO);
                vencimentoFinal.Focus();
                return;
            }
            // This comparison uses the two values just assigned.
            if (VencimentoFinal < VencimentoInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", CorFundo.LARANJA);
                vencimentoInicialTextBox.Focus();
                return;
            }
            // Write-off dates are not parsed here. The comparison uses the current property
            // values, and it is checked only for "BAIXADOS".
            if (Situacao == "BAIXADOS" && BaixaFinal < BaixaInicial)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data Final NÃO PODE SER ANTERIOR a Data Inicial.", CorFundo.LARANJA);
                vencimentoInicialTextBox.Focus();
                return;
            }
            // `Hide` rather than `Close` keeps the instance alive for reuse. Closing, and so the
            // owner opacity reset, does not run on this path.
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            Hide();
        }

        /// <summary>
        /// The preview event sees keys before the focused control does, so Escape and F9 work from
        /// any field.
        /// </summary>
        private void SelecaoFiltroChequesRecebidos_PreviewKeyDown(object sender, KeyEventArgs e)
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

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Values already written to the properties are not reverted, so they stay in the
            // static fields.
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroChequesRecebidos_OnClosing(object sender, CancelEventArgs e)
        {
            // Restores full opacity on the owner window.
            if (Owner != null) Owner.Opacity = 1;
        }

        private void RelacionamentoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens a modal popup around `ListaRelacionamentos`, passing 'C'. It is configured to
            // write the chosen item, as a `RelacionamentosItem`, back into
            // `relacionamentoComboBox`.
            var popup = new Popup(new ListaRelacionamentos('C') { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = relacionamentoComboBox, TipoComboBoxItem = typeof(Titanium.Utilitarios.RelacionamentosItem) } }, GetWindow(this));
            popup.ShowDialog();
        }
    }
}
