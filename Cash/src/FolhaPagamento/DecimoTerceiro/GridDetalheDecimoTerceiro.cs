/*
 * Edits thirteenth-salary payroll entries through the collection view set up by
 * DetalheFolhaPagamento, whose current item every handler reads and writes. The view and the
 * entity context are kept in static fields, so the most recently constructed grid's values serve
 * all instances. Leaving the event field fills the history text, the amount and the
 * provento/desconto type from that event. Events numbered 12, 13 and 14 get computed or copied
 * amounts. Before saving, AntesDeGravar rejects non-positive amounts, dates outside the parcel's
 * window, repeated single-occurrence events and missing employees.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using Cash.Utilitarios;
using MouseKeyboardLibrary;
using Titanium;
using Cash.FolhaPagamento.FolhaMensal.CalculosFolhaPagamento;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.FolhaPagamento.DecimoTerceiro
{
    /// <summary>
    /// Interaction logic for DecimoTerceiro.xaml
    /// </summary>
    public partial class GridDetalheDecimoTerceiro : IDetalheGrid
    {
        private static BindingListCollectionView View;
        private static CashEntidades Contexto;
        public Enum PermissaoTela => Permissoes.Cash_Movimento_FolhaTL;
        public List<string> ErrosValidacao { get ; set ; }
        public UIElement PrimeiroCampo { get; set; }


        public BindingListCollectionView ViewAtual => View;

        public System.Windows.Controls.Panel ContainerCampos => camposGrid;


        public GridDetalheDecimoTerceiro(CashEntidades contexto)
        {
            // Set before InitializeComponent so the XAML bindings resolve against the entry set
            // from the start.
            DataContext = contexto.cash_folha_decimo_terceiro;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = DetalheFolhaPagamento.View;
            // The default first field, which InicializaNovo switches to the employee code when the
            // filter names no employee.
            PrimeiroCampo = codigoNumericoEvento;
        }

        /// <summary>
        /// Rebuilds the employee list on each load. It keeps the current entry's own employee even
        /// when that employee's status is "D", and otherwise lists only employees whose status is
        /// not "D". The third argument is true unless the company parameter is "S". The previous
        /// selection is saved and restored around the ItemsSource swap so the shown employee stays
        /// selected.
        /// </summary>
        private void GridDetalheMovimentosFuncionarios_OnLoaded(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_folha_decimo_terceiro;
            var codigofuncionario = itemAtual?.codi_funcionario ?? 0;

            var valorSelecionado = funcionarioComboBox.SelectedValue;

            funcionarioComboBox.ItemsSource = new FuncionariosItem(p => p.codi_funcionario == (int?) codigofuncionario || p.stat_funcionario != "D", "",
                    GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Titanium.Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S")
                .ListaItens;

            funcionarioComboBox.SelectedValue = valorSelecionado;
        }

        /// <summary>
        /// AddNew appends a new entry and makes it the view's current item. Its company starts as
        /// the logged-in one, and AntesDeGravar later replaces that with the employee's company.
        /// When the filter has no employee, the employee controls are enabled and focus starts
        /// there.
        /// </summary>
        public void InicializaNovo(object itemPrevio)
        {
            var inserido = (cash_folha_decimo_terceiro) View.AddNew();
            inserido.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual != 0)
                inserido.codi_funcionario = SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual;

            if (SelecaoFiltroDecimoTerceiro.CodigoFuncionarioAtual == 0)
            {
                funcionarioComboBox.IsEnabled = funcionariosPesquisaButton.IsEnabled = codigoNumericoFuncionario.IsEnabled = true;

                PrimeiroCampo = codigoNumericoFuncionario;
            }

            inserido.data_lancamento = DateTime.Today;
            inserido.data_documento = DateTime.Today;
            inserido.valo_lancamento = 0;
            inserido.nume_documento = "";


            // The lambda reads PrimeiroCampo when it fires, so whichever field was chosen above
            // gets focus once it becomes visible.
            PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();

        }

        /// <summary>
        /// Each check shows a message, focuses the offending field and returns false, in this
        /// order: amount, date window, single-occurrence event, employee. The parcel is stamped
        /// before the employee check, so it is set even when that check fails.
        /// </summary>
        public bool AntesDeGravar()
        {
            cash_evento_folha_pagamento eventoLancado;
            var itemAtual = View.CurrentItem as cash_folha_decimo_terceiro;

            if (itemAtual.valo_lancamento <= 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do documento deve ser MAIOR que 0,00.", CorFundo.VERMELHO);
                valorMovimentoTextBox.Focus();
                return false;
            }

            var primeiroDiaPeriodoAtual = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 1, 1);
            // Parcel "1" allows 1 January to 30 November of the filter year; any other parcel
            // value ends the window on 20 December.
            var ultimoDiaPeriodoAtual = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, SelecaoFiltroDecimoTerceiro.ParcelaAtual == "1" ? 11 : 12, SelecaoFiltroDecimoTerceiro.ParcelaAtual == "1" ? 30 : 20);
            if (itemAtual.data_lancamento < primeiroDiaPeriodoAtual || itemAtual.data_lancamento > ultimoDiaPeriodoAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a DATA do Lançamento está FORA DO PERÍODO " + 
                                     primeiroDiaPeriodoAtual.ToShortDateString() + " a " + ultimoDiaPeriodoAtual.ToShortDateString(), CorFundo.VERMELHO);
                dataLancamentoTextBox.Focus();
                return false;
            }

            // When no event matches the entry's event code, the uniqueness check is skipped
            // entirely.
            eventoLancado = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.codi_evento == itemAtual.codi_evento);
            if (eventoLancado != null)
            {
                // Runs against the context's entry set rather than the view. Excluding the entry's
                // own key lets an existing entry be saved again without counting itself as a
                // duplicate.
                if (eventoLancado.stat_ocorrencia_unica_periodo && Contexto.cash_folha_decimo_terceiro.Any(p => p.codi_evento == eventoLancado.codi_evento // Valida se possui lançamento para o evento lançado no documento
                                                                                       && p.codi_funcionario == itemAtual.codi_funcionario // Valida se possui lançamento para o funcionario no mesmo documento
                                                                                       && p.data_lancamento.Value.Year == itemAtual.data_lancamento.Value.Year // Valida se possui lançamento para o ano da data lançamento atual
                                                                                       && p.codi_decimo_terceiro != itemAtual.codi_decimo_terceiro)) // Valida se o lançamento atual está sendo feito o update e não insert de fato
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Já existe um lançamento desse EVENTO no período informado.", CorFundo.VERMELHO);
                    dataLancamentoTextBox.Focus();
                    return false;
                }
            }

            itemAtual.parc_decimo_terceiro = SelecaoFiltroDecimoTerceiro.ParcelaAtual;
            var funcionario = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario);
            if (funcionario == null)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", informe o FUNCIONÁRIO do lançamento.", CorFundo.VERMELHO);
                codigoNumericoFuncionario.Focus();
                return false;
            }

            // Overrides the company set at insertion with the employee's own company.
            itemAtual.codi_empresa = funcionario.codi_empresa;

            return true;
        }

        /// <summary>
        /// The remaining IDetalheGrid hooks do no work, and those returning bool always return
        /// true.
        /// </summary>
        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public void AlteracaoEncerrada() { }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir() { return true; }

        /// <summary>
        /// Opens the employee list as a modal popup that returns its choice into
        /// funcionarioComboBox as a FuncionariosItem.
        /// </summary>
        private void FuncionariosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new Titanium.Cadastro.Funcionarios.ListaFuncionarios();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = funcionarioComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(FuncionariosItem);

            new Popup(lista, Window.GetWindow(this)).ShowDialog();

        }

        private void MovimentoEventoPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new Cadastro.EventosFolhaPagamento.ListaEventosFolhaPagamento();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = movimentoEventoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(EventosFolhaPagamentoItem);

            // If the current entry already has a positive amount, the user is asked whether to
            // replace it with the event's fixed value, which is applied only if that value exists.
            // Otherwise the fixed value is copied without asking, even when it is null.
            lista.ListaBaseTela.ItemPesquisaSelecaoSucesso += (c, o) =>
            {
                if (View.CurrentItem is cash_folha_decimo_terceiro && (View.CurrentItem as cash_folha_decimo_terceiro).valo_lancamento > 0)
                {
                    string mensagemAlerta = "O evento selecionado possui um valor fixo de " + string.Format("{0:c}", (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo) + ". Deseja atualizar o valor do lançamento atual para esse valor fixo?";

                    if (MensagemAlerta.Pergunta(mensagemAlerta, CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
                    {
                        if ((lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo.HasValue)
                            (View.CurrentItem as cash_folha_decimo_terceiro).valo_lancamento = (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo;
                    }
                }
                else
                {
                    (View.CurrentItem as cash_folha_decimo_terceiro).valo_lancamento = (lista.ListaBaseTela.ItemSelecionado as cash_evento_folha_pagamento).valo_fixo;
                }
            };

            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Runs only when the typed code parses to a positive number that matches an existing
        /// event. Non-numeric or unknown codes leave the entry untouched.
        /// </summary>
        private void movimentoEventoComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var itemAtual = View.CurrentItem as cash_folha_decimo_terceiro;

            var numeroEvento = 0;
            int.TryParse(codigoNumericoEvento.Text.Trim(), out numeroEvento);

            if (itemAtual != null && numeroEvento > 0 && Contexto.cash_evento_folha_pagamento.Any(p => p.nume_evento == numeroEvento))
            {
                var evento = Contexto.cash_evento_folha_pagamento.First(p => p.nume_evento == numeroEvento);

                var histPadrao = evento.hist_padrao;
                if (!string.IsNullOrWhiteSpace(histPadrao))
                {
                    // The default history replaces the text unless the text already contains it.
                    // For example, "Ajuste X" is kept when the default is "X".
                    if (itemAtual.hist_lancamento == null || !itemAtual.hist_lancamento.Contains(histPadrao))
                        itemAtual.hist_lancamento = histPadrao;
                }

                valorMovimentoTextBox.IsEnabled = true;

                var codigoFuncionario = 0;
                // Going through ToString turns a null employee code into "", which fails to parse
                // and leaves 0, so the salary-based branches are skipped.
                int.TryParse(itemAtual.codi_funcionario.ToString(), out codigoFuncionario);
                // The first matching rule decides the amount: a salary-base flag gives the fixed
                // salary, then events 12, 13 and 14 are tried, then a percentage, then a fixed
                // value. All but the percentage branch lock the amount field.
                if (evento.stat_salario_base && codigoFuncionario > 0)
                {
                    itemAtual.valo_lancamento = Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario).sala_fixo;
                    valorMovimentoTextBox.IsEnabled = false;
                }
                else if (evento.nume_evento == 12)
                {
                    // The first parcel is computed up to 30 November of the filter year.
                    var ultimoDiaDoPeriodo = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 11, 30);
                    var funcionario = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario);

                    itemAtual.valo_lancamento = CalculoDecimoTerceiro.Calcula1aParcela(funcionario, ultimoDiaDoPeriodo);

                    valorMovimentoTextBox.IsEnabled = false;
                }
                else if (evento.nume_evento == 13)
                {
                    var ultimoDiaDoPeriodo = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 12, 20);
                    var funcionario = Contexto.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == itemAtual.codi_funcionario);

                    itemAtual.valo_lancamento = CalculoDecimoTerceiro.Calcula13Integral(funcionario, ultimoDiaDoPeriodo);

                    valorMovimentoTextBox.IsEnabled = false;
                }
                else if (evento.nume_evento == 14)
                {
                    var ultimoDiaPeriodoAtual = new DateTime(SelecaoFiltroDecimoTerceiro.PeriodoInicialAtual.Year, 12, 20);

                    decimal valorPrimeiraParcela = 0;
                    var evento12 = Contexto.cash_evento_folha_pagamento.FirstOrDefault(p => p.nume_evento == 12);
                    if (evento12 != null)
                    {
                        // Event 14 copies the amount of the same employee's event-12 entry from
                        // the filter year. If there is no such entry, or it has no amount, the
                        // result is 0.
                        var primeiraParcela = Contexto.cash_folha_decimo_terceiro.FirstOrDefault(p => p.codi_evento == evento12.codi_evento
                                                                                 && p.codi_funcionario == itemAtual.codi_funcionario // Valida se possui lançamento para o funcionario no mesmo documento
                                                                                 && p.data_lancamento.Value.Year == ultimoDiaPeriodoAtual.Year); // Valida se possui lançamento para o ano da data lançamento atual
                        if (primeiraParcela != null)
                            valorPrimeiraParcela = primeiraParcela.valo_lancamento ?? 0;
                    }

                    itemAtual.valo_lancamento = valorPrimeiraParcela;

                    valorMovimentoTextBox.IsEnabled = false;
                }
                else if (evento.perc_salario_base > 0 && codigoFuncionario > 0)
                {
                    // The fixed salary is multiplied by the percentage over 100 and rounded to
                    // cents, so a salary of 2500 at 40 gives 1000.00. The field stays editable
                    // here.
                    itemAtual.valo_lancamento = Math.Round((Contexto.geral_funcionario.First(p => p.codi_funcionario == codigoFuncionario).sala_fixo * (evento.perc_salario_base / 100)) ?? 0, 2);
                }
                else if (evento.valo_fixo > 0)
                {
                    itemAtual.valo_lancamento = evento.valo_fixo;
                    valorMovimentoTextBox.IsEnabled = false;
                }
                else
                {
                    // Only a new entry is zeroed; an edited entry keeps its amount.
                    if (View.IsAddingNew)
                        itemAtual.valo_lancamento = 0;
                }

                // System-internal events lock the amount field whichever branch ran above.
                if (evento.stat_interno_sistema)
                    valorMovimentoTextBox.IsEnabled = false;

                itemAtual.tipo_provento_desconto = evento.tipo_provento_desconto;
            }
        }

        private void observacaoTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            //Usado para setar espaço em branco e fazer com que ele entre no evento KeyDown para ali caminhar o cursor do texto
            KeyboardSimulator.KeyDown(Keys.End);
            // End moves the caret to the end first, so the simulated space is appended after the
            // existing text.
            KeyboardSimulator.KeyDown(Keys.Space);
        }

        private void codigoNumericoEvento_GotFocus(object sender, RoutedEventArgs e)
        {
            // While EstaNuloOuZero holds for the entry's employee code, focus goes back to the
            // employee field. This forces the employee to be chosen before the event, since
            // several amount rules read the employee.
            if (View.CurrentItem != null && ((View.CurrentItem as cash_folha_decimo_terceiro).codi_funcionario).EstaNuloOuZero())
            {
                codigoNumericoFuncionario.Focus();
            }
        }


    }
}
