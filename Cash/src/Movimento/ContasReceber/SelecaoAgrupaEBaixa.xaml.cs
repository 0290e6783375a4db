/*
 * Lets the user pick a customer with open receivables, list that customer's ungrouped open
 * receivables within a due-date range, adjust them, and then merge them into one grouping record.
 * The constructor fills the customer combo. Filtrar queries the receivables, applies fine and
 * interest updates, and builds ListaItensAgrupados, which backs the grid. Calcular can recompute
 * interest and spread a deduction over the listed receivables, saving each change at once.
 * AtualizaTotais recomputes the total labels after each change to the list, and agrupar reads
 * three of those label texts back as the grouping's amounts. Filtrar must run before Calcular or
 * agrupar, since both work on the list it builds, and every read and save goes through the one
 * shared Contexto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Movimento.ContasReceberAgrupamentoSemNfe;
using System.Windows.Forms;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Key = System.Windows.Input.Key;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Lógica interna para SelecaoAgrupaEBaixa.xaml
    /// </summary>
    public partial class SelecaoAgrupaEBaixa
    {
        /// <summary>
        /// Entity context passed in by the caller. All queries and SaveChanges calls here go
        /// through it, and the detail popup opened after grouping receives it too.
        /// </summary>
        private CashEntidades Contexto;
        /// <summary>
        /// Rows of the grid. Each row holds the receivable's code plus a snapshot of its amounts,
        /// and methods reload the receivable from Contexto by that code whenever they need its
        /// current data. Filtrar replaces the list on every run.
        /// </summary>
        private BindingList<cash_agrupamento_conta_receber_item> ListaItensAgrupados;
        public short CodigoRelacionamento { get; set; }
        /// <summary>
        /// Lower bound on due dates, inclusive. Filtrar ignores it when
        /// GerenciadorObjetos.EstaNullOuMinValue reports it as empty, and DataFinal works the same
        /// way as the upper bound.
        /// </summary>
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }

        public SelecaoAgrupaEBaixa(CashEntidades contexto, short codigoRelacionamento)
        {
            // Clears any application-wide cursor override so the normal cursor shows over this
            // window.
            System.Windows.Input.Mouse.OverrideCursor = null;
            Contexto = contexto;
            InitializeComponent();
            // Lets the XAML bindings reach this window's properties.
            DataContext = this;

            // Must be set before CarregaRelacionamentosMovimentados runs, because that method
            // selects this value in the combo.
            CodigoRelacionamento = codigoRelacionamento;
            // Starts from the dates currently held in the static fields of
            // SelecaoFiltroContasReceber.
            DataInicial = SelecaoFiltroContasReceber.DataInicialAtual;
            DataFinal = SelecaoFiltroContasReceber.DataFinalAtual;
            CarregaRelacionamentosMovimentados();
            // The rate and base-date fields start read-only and the deduction panel starts hidden.
            // JurosButton and DeducoesButton open them, and Calcular closes them again.
            percJurosAtrasoTextBox.defineEditavel(false);
            dataJurosTextBox.defineEditavel(false);
            deducoesStackPanel.Visibility = Visibility.Collapsed;

            // Focuses the combo and then sends a real Tab key press through KeyboardSimulator, so
            // focus ends on the control after the combo.
            relacionamentoComboBox.Focus();
            KeyboardSimulator.KeyPress(Keys.Tab);
        }

        /// <summary>
        /// Fills the customer combo with the distinct customers of the logged-in company that still
        /// have an open amount on a receivable not yet in a grouping. The label is the corporate
        /// name, with " / " and the trade name added when that name is not already part of it. So
        /// "ACME LTDA" with trade name "ACME" stays as is, while with "LOJA X" it becomes "ACME
        /// LTDA / LOJA X".
        /// </summary>
        private void CarregaRelacionamentosMovimentados()
        {
            var listaRelacionamentoFiltrada = new List<ItemCaixaCombinacao>();
            Contexto.cash_conta_receber.Where(
                p => p.valo_aberto > 0 && (p.codi_agrupamento == null || p.codi_agrupamento == 0) &&
                     p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && p.geral_relacionamento != null)
                .Select(g => g.geral_relacionamento).Distinct().OrderBy(q => q.nome_razao_social).
                ToList().ForEach(r =>
                {
                    var nomeRazaoSocial = r.nome_razao_social ?? "NÃO CADASTRADO";
                    // The Contains check uses the display text, which already holds the
                    // "NÃO CADASTRADO" fallback when nome_razao_social is null.
                    if (!string.IsNullOrEmpty(r.nome_fantasia) && !nomeRazaoSocial.Contains(r.nome_fantasia))
                        nomeRazaoSocial += " / " + r.nome_fantasia;
                    listaRelacionamentoFiltrada.Add(new ItemCaixaCombinacao { chaveNumerica = r.codi_relacionamento, texto = nomeRazaoSocial });
                });
            if(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_PERMITE_AGRUPAMENTO_EM_MASSA_DE_CONTAS_A_RECEBER_SN) == "S")
                listaRelacionamentoFiltrada.Insert(0, new ItemCaixaCombinacao { chaveNumerica = 0, texto = "TODOS" });
            relacionamentoComboBox.ItemsSource = listaRelacionamentoFiltrada;
            // Filtrar treats a null selection as missing input and sends focus back to this combo.
            relacionamentoComboBox.SelectedValue = CodigoRelacionamento;
        }

        /// <summary>
        /// Checks the customer, start date and end date in that order. On the first failure it
        /// focuses that control and stops without querying.
        /// </summary>
        private void FiltrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (relacionamentoComboBox.SelectedValue == null)
            {
                relacionamentoComboBox.Focus();
                return;
            }

            if (!TrataString.EhDataValida(dataInicialTextBox.Text, true, true))
            {
                dataInicialTextBox.Focus();
                return;
            }

            if (!TrataString.EhDataValida(dataFinalTextBox.Text, true, true))
            {
                dataFinalTextBox.Focus();
                return;
            }
            MensagemStatus.ExibeStatus("Agrupando os Lançamentos...", CorFundo.AMARELO);

            // Detaches the old list from the grid before the new one is built.
            ItensAgrupamentoDataGrid.ItemsSource = null;
            // Unlike the combo query, this includes receivables already grouped, so they can be
            // counted for the warning below. The type and due-date filters are applied in memory
            // in the loop.
            var lista = Contexto.cash_conta_receber.Where(
                p => p.valo_aberto > 0 && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa &&
                    (CodigoRelacionamento == 0 || p.codi_relacionamento == CodigoRelacionamento)).ToList();
            var hoje = DateTime.Today;
            decimal percMulta;
            // Parameters are stored as text, and "." is swapped for "," before parsing in the
            // current culture. With a comma-decimal culture, "0.33" becomes "0,33" and parses as
            // 0.33. If parsing fails the rate stays 0, and the matching update below is skipped.
            decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out percMulta);
            decimal percJuros;
            decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada,
                Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out percJuros);
            // The shown rate and today's date are what Calcular and agrupar later read back from
            // these boxes.
            percJurosAtrasoTextBox.Text = $"{percJuros:n2}";
            dataJurosTextBox.Text =  DateTime.Today.ToShortDateString();
            ListaItensAgrupados = new BindingList<cash_agrupamento_conta_receber_item>();
            decimal valoresJaAgrupados = 0;
            int numLancAgrupados = 0;
            bool houveAtualizacaoJurosMulta = false;
            foreach (var cfr in lista)
            {
                // LANÇAMENTOS DE COBRANÇA BANCÁRIA E CARTÕES ESTÃO FORA
                if ((ListaContasReceber.TipoContaReceber == "COB" && cfr.cash_bandeira_cartao != null) ||
                    (ListaContasReceber.TipoContaReceber == "CAR" && cfr.cash_bandeira_cartao == null))
                    continue;
                // Both bounds are inclusive. A receivable with no due date passes both checks,
                // because a comparison with a null date is false.
                if (!GerenciadorObjetos.EstaNullOuMinValue(DataInicial) && cfr.data_vencimento < DataInicial) continue;
                if (!GerenciadorObjetos.EstaNullOuMinValue(DataFinal) && cfr.data_vencimento > DataFinal) continue;
                // Receivables that are already grouped are only summed and counted for the warning
                // shown after the loop.
                if (!GerenciadorObjetos.EstaNuloOuZero(cfr.codi_agrupamento)) // se ja faz parte de um agrupamento
                {
                    valoresJaAgrupados += cfr.valo_aberto ?? 0;
                    numLancAgrupados++;
                    continue;
                }
                var item = new cash_agrupamento_conta_receber_item();
                // Só aplica os percentuais se informado na parametrização.
                // Atualiza a multa se necessário (somente SE já não tem alguma)
                if(percMulta > 0 && GerenciadorContasReceber.AtualizaMultaIndividual(cfr, percMulta, hoje))
                    houveAtualizacaoJurosMulta = true;
                if (percJuros > 0 && GerenciadorContasReceber.AtualizaJurosIndividual(cfr, percJuros, hoje))
                    houveAtualizacaoJurosMulta = true;
                if (houveAtualizacaoJurosMulta)
                    Contexto.SaveChanges();
                // J, A and M entries count as additions and D entries as deductions.
                // AtualizaTotais splits the additions into interest (J), other additions (A) and
                // fines (M).
                item.valo_acrescimo = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(q => q.valo_dedu_acres);
                item.valo_deducao = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres);
                // Here the paid amount is the receivable's own valo_liquidado, while agrupar sums
                // the recorded payments instead.
                item.valo_liquidado = cfr.valo_liquidado ?? 0;
                item.valo_aberto = cfr.valo_aberto ?? 0;
                item.codi_conta_receber = cfr.codi_conta_receber;
                ListaItensAgrupados.Add(item);
            }
            // Totals are worked out before the list is bound to the grid.
            AtualizaTotais();
            ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
            // Example: two grouped open receivables of 100 and 50 give a warning naming 2
            // receivables and a total of 150, formatted as currency.
            if (valoresJaAgrupados > 0)
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, nessa Totalização são exibidos apenas os Lançamentos NÃO AGRUPADOS.\nEsse cliente possui {numLancAgrupados} Lançamentos AGRUPADOS EM ABERTO no Valor de {valoresJaAgrupados:c2}", CorFundo.LARANJA);
            }
            // With nothing to group, the Agrupar button is disabled. F9 still calls
            // agruparButton_OnClick directly, which returns at once on an empty list.
            if (ListaItensAgrupados.Count == 0)
            {
                agruparButton.IsEnabled = false;
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, não há lançamentos para agrupar.", CorFundo.LARANJA);
                relacionamentoComboBox.Focus();
            }else
            {
                // Otherwise a simulated Tab and a direct focus call move the user into the grid.
                agruparButton.IsEnabled = true;
                KeyboardSimulator.KeyPress(Keys.Tab);
                ItensAgrupamentoDataGrid.Focus();
            }
        // Clears the yellow status message set before the query.
        MensagemStatus.ExibeStatus("", CorFundo.VERDE);
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void FiltroButton_OnClick(object sender, RoutedEventArgs e)
        {
            relacionamentoComboBox.Focus();
        }

        /// <summary>
        /// F8 returns focus to the customer combo, F9 runs the grouping and Escape closes the
        /// window. F8 is tested apart from the F9/Escape pair, but each key matches only one
        /// branch.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F8)
            {
                e.Handled = true;
                FiltroButton_OnClick(null, null);
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                agruparButton_OnClick(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Both cell focus handlers hand the event to DataGridEditavel unchanged.
        /// </summary>
        public void itensProcedimentosDataGridCell_GotFocus(object sender, RoutedEventArgs e)
        {
            DataGridEditavel.ItensDataGridCell_GotFocus(sender, e);
        }

        public void itensProcedimentosDataGridCell_LostFocus(object sender, RoutedEventArgs e)
        {
            DataGridEditavel.ItensDataGridCell_LostFocus(sender, e);
        }

        /// <summary>
        /// The owner window is dimmed while this window is active and restored when this window
        /// loses activation.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            if(Owner != null) Owner.Opacity = 0.5;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1.0;

        }

        private void excluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This removes the row whose "-" button was pressed, or else the item of the first
            // selected cell. Nothing is removed if there is neither.
            var cfri = (sender as FrameworkElement)?.DataContext as cash_agrupamento_conta_receber_item
                ?? (ItensAgrupamentoDataGrid.SelectedCells.Count > 0 ? ItensAgrupamentoDataGrid.SelectedCells[0].Item as cash_agrupamento_conta_receber_item : null);
            if (cfri == null) return;
            // Removing the row from the BindingList updates the grid. The receivable itself is
            // left as it is, and the totals are recomputed.
            ListaItensAgrupados.Remove(cfri);
            AtualizaTotais();
        }

        /// <summary>
        /// Delete removes the current row unless the selected cell is in edit mode; in that case
        /// the key is still marked handled. The null sender makes excluirItemButton fall back to
        /// the first selected cell.
        /// </summary>
        private void ItensAgrupamentoDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                if (!ItensAgrupamentoDataGrid.CelulaSelecionada.IsEditing)
                {
                    excluirItemButton_OnClick(null, null);
                }
            }
        }

        private void incluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Saves the listed receivables as one grouping. It builds the header, adds one item per
        /// receivable, and saves so the grouping gets its key. It then writes that key into each
        /// receivable and saves again. Afterwards it shows the grouping's detail in a modal popup
        /// and finally sends a simulated Escape, which Window_PreviewKeyDown turns into closing
        /// this window.
        /// </summary>
        private void agruparButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (ListaItensAgrupados == null || ListaItensAgrupados.Count == 0) return;
            MensagemStatus.ExibeStatus("Gravando o Agrupamento..." + ListaItensAgrupados.Count + " lançtos", CorFundo.AMARELO);

            // The issue and due date range is taken from the earliest and latest dates among all
            // grouped receivables. The .Value reads require those dates to be set.
            var primCodiContaReceber = ListaItensAgrupados.First().codi_conta_receber;
            cash_conta_receber primLancto =
                Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == primCodiContaReceber);
            var ultCodiContaReceber = ListaItensAgrupados.Last().codi_conta_receber;
            cash_conta_receber ultLancto =
                Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == ultCodiContaReceber);

            var ca = new cash_agrupamento_conta_receber();
            ca.codi_carteira_cobranca_agrupar = 0;
            ca.codi_carteira_cobranca = primLancto.codi_carteira_cobranca;
            ca.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            ca.codi_relacionamento = CodigoRelacionamento;
            ca.data_agrupamento = DateTime.Today;
            var codigosAgrupados = ListaItensAgrupados.Select(p => p.codi_conta_receber).ToList();
            // All listed receivables are reloaded in one query to find the date range, and Min and
            // Max skip null dates.
            var lanctosAgrupados = Contexto.cash_conta_receber.Where(p => codigosAgrupados.Contains(p.codi_conta_receber)).ToList();
            ca.data_emissao_inicial = lanctosAgrupados.Min(p => p.data_emissao).Value;
            ca.data_emissao_final = lanctosAgrupados.Max(p => p.data_emissao).Value;
            ca.data_vencimento_inicial = lanctosAgrupados.Min(p => p.data_vencimento).Value;
            ca.data_vencimento_final = lanctosAgrupados.Max(p => p.data_vencimento).Value;
            // The grouping itself falls due today and starts as "A RECEBER".
            ca.data_vencimento = DateTime.Today;
            ca.situ_conta = "A RECEBER";
            ca.obse_documento = "Agrupamento gerado pela operação 'AGRUPA E BAIXA'";
            // Marked as a card grouping when the list type is "CAR".
            ca.stat_entra_cartao_deb_cred = ListaContasReceber.TipoContaReceber == "CAR";
            // The totals are parsed back from the labels that AtualizaTotais formats with n2.
            // Removing "." drops the thousands separators of a comma-decimal culture, so
            // "1.234,56" becomes "1234,56" and parses as 1234.56. The labels must therefore
            // reflect the current list.
            ca.valo_documento = decimal.Parse(totalParcelasLabel.Content.ToString().Replace(".", ""));
            ca.valo_liquidado = decimal.Parse(totalRecParcialLabel.Content.ToString().Replace(".", ""));
            ca.valo_aberto = decimal.Parse(totalAReceberLabel.Content.ToString().Replace(".", ""));
            // Rate and base date come from the boxes filled by Filtrar or edited before Calcular.
            ca.data_juros = DateTime.Parse(dataJurosTextBox.Text);
            ca.perc_juro_diario = decimal.Parse(percJurosAtrasoTextBox.Text);
            if (CodigoRelacionamento == 0) ca.codi_relacionamento = primLancto.codi_relacionamento;

            // Items are rebuilt from the receivables rather than copied from the grid rows. The
            // paid amount here is the sum of the recorded payments, and a payment with no value
            // counts as 0.
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var cfrai = new cash_agrupamento_conta_receber_item();
                var cfr = Contexto.cash_conta_receber.FirstOrDefault(
                    p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                cfrai.codi_conta_receber = itemAgrupado.codi_conta_receber;
                cfrai.valo_acrescimo = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(q => q.valo_dedu_acres);
                cfrai.valo_deducao = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres);
                cfrai.valo_liquidado = cfr.cash_conta_receber_recebimento.Sum(q => q.valo_recebimento == null ? 0 : q.valo_recebimento.Value);
                cfrai.valo_aberto = cfr.valo_aberto ?? 0;
                ca.cash_agrupamento_conta_receber_item.Add(cfrai);
            }
            // This first save stores the header and items. The loop after it reads
            // ca.codi_agrupamento_conta_receber, which the save fills in.
            Contexto.cash_agrupamento_conta_receber.AddObject(ca);
            Contexto.SaveChanges();
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var cfr = Contexto.cash_conta_receber.FirstOrDefault(
                    p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                // Setting codi_agrupamento takes the receivable out of the customer combo and
                // makes later filters count it as already grouped.
                cfr.codi_agrupamento = ca.codi_agrupamento_conta_receber;
            }

            Contexto.SaveChanges();
            MensagemStatus.LimpaMensagemStatus();
            var detalheAgrupamento = new DetalheContasReceberAgrupamento(Contexto, ca);
            Popup popup = new Popup(detalheAgrupamento, this);
            popup.ShowDialog();
            // Runs only after the modal popup has closed.
            KeyboardSimulator.KeyPress(Keys.Escape);
        }

        /// <summary>
        /// Clicou no botão para configurar as deduções
        /// </summary>
        private void DeducoesButton_Click(object sender, RoutedEventArgs e)
        {
            // Showing the panel is what makes Calcular apply the deduction.
            deducoesStackPanel.Visibility = Visibility.Visible;
            deducoesTextBox.Focus();
        }

        /// <summary>
        /// Clicou no botão para recalcular os juros
        /// </summary>
        private void JurosButton_Click(object sender, RoutedEventArgs e)
        {
            // Making the rate box editable is what makes Calcular recompute interest.
            percJurosAtrasoTextBox.defineEditavel(true);
            dataJurosTextBox.defineEditavel(true);
            percJurosAtrasoTextBox.Focus();
        }

        /// <summary>
        /// Clicou no botão para Atualizar os Cálculos
        /// </summary>
        private void CalcularButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks the rate, base date and deduction before changing any receivable.
            decimal taxaJurosDiaria;
            if (!decimal.TryParse(percJurosAtrasoTextBox.Text.Replace(".", ","), out taxaJurosDiaria))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não informou a Taxa de Juros Diários corretamente.", CorFundo.VERMELHO);
                return;
            }
            // A daily rate above 1 asks for confirmation and shows it as 30 times that per month,
            // so 1.5 is shown as 45.00 a month. Answering no stops the whole calculation.
            if (taxaJurosDiaria > 1 && MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario} você confirma a taxa de Juros de {30 * taxaJurosDiaria:n2} ao MÊS ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                return;
            DateTime dataBaseJuros;
            if (!DateTime.TryParse(dataJurosTextBox.Text, out dataBaseJuros))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não informou a Data Base dos Juros corretamente.", CorFundo.VERMELHO);
                return;
            }
            decimal valorDeducoesTotais = 0;
            if (deducoesStackPanel.Visibility == Visibility.Visible)
            {
                if (!decimal.TryParse(deducoesTextBox.Text.Replace(".", ","), out valorDeducoesTotais))
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, você não informou o Valor da Dedução corretamente.", CorFundo.VERMELHO);
                    return;
                }
                // A zero deduction asks for confirmation, because the loop below then removes
                // deductions.
                if (valorDeducoesTotais == 0 && MensagemAlerta.Pergunta($"{Login.UsuarioRegistrado.nome_usuario} você confirma o ZERAMENTO das DEDUÇÕES ?", CorFundo.AZUL, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO)
                    return;
            }
            // The deduction total is spread over the receivables in proportion to their open
            // amounts and rounded to cents. The last receivable gets whatever is left, so the
            // parts add up exactly. Example: 10.00 over three receivables of 1.00 each gives 3.33,
            // 3.33 and 10.00 − 6.66 = 3.34.
            decimal valorDeDeducoesRateado = 0;           
            var valorAgruapamento = ListaItensAgrupados.Sum(P => P.valo_aberto);
            // One-based position in the list, used to spot the last receivable.
            short i = 1;
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var cfr = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                // Interest is recomputed with the entered rate and base date only while the rate
                // box is not read-only. A receivable is saved only when the helper reports a
                // change.
                if(!percJurosAtrasoTextBox.IsReadOnly)
                    if(GerenciadorContasReceber.AtualizaJurosIndividual(cfr, taxaJurosDiaria, dataBaseJuros))
                        Contexto.SaveChanges();        
                if (deducoesStackPanel.Visibility == Visibility.Visible)
                {
                    if (valorDeducoesTotais == 0) // ELIMINA AS DEDUÇÕES SE ZERO
                    {
                        // Every D entry of the receivable is removed, including ones not created
                        // here, and each value is added back to the open and net amounts.
                        var deducaoExcluir = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").ToList();
                        foreach (var cfrda in deducaoExcluir)
                        {
                            cfr.valo_aberto += cfrda.valo_dedu_acres;
                            cfr.valo_liquido += cfrda.valo_dedu_acres;
                            Contexto.cash_conta_receber_dedu_acres.DeleteObject(cfrda);
                            Contexto.SaveChanges();
                        }
                    }
                    else
                    {
                        // The share uses the receivable's current open amount, after any interest
                        // update above, divided by the list total taken before the loop.
                        var deducaoItem = Math.Round((decimal)(cfr.valo_aberto / valorAgruapamento * valorDeducoesTotais), 2);
                        if (i == ListaItensAgrupados.Count) deducaoItem = valorDeducoesTotais - valorDeDeducoesRateado;
                        var contaReceberDedu = new cash_conta_receber_dedu_acres();
                        contaReceberDedu.cash_conta_receber = cfr;
                        contaReceberDedu.codi_conta_receber = cfr.codi_conta_receber;
                        contaReceberDedu.data_dedu_acres = DateTime.Today;
                        contaReceberDedu.desc_dedu_acres = "DEDUÇÃO CONCEDIDA NA OPERAÇÃO 'AGRUPA E BAIXA' - " + Login.UsuarioRegistrado.nome_usuario + " " + DateTime.Now.ToLongDateString();
                        contaReceberDedu.valo_dedu_acres = deducaoItem;
                        contaReceberDedu.tipo_dedu_acres = "D";
                        // Example: user code 7 gives "007-" followed by the name cut to 15
                        // characters and the current date and time.
                        contaReceberDedu.usua_responsavel = Login.UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" + TrataString.Trunca(Login.UsuarioRegistrado.nome_usuario, 15) + " " + DateTime.Now;
                        cfr.cash_conta_receber_dedu_acres.Add(contaReceberDedu);
                        // The deduction lowers the receivable's open and net amounts by the same
                        // value.
                        cfr.valo_aberto -= deducaoItem;
                        cfr.valo_liquido -= deducaoItem;
                        valorDeDeducoesRateado += deducaoItem;
                        Contexto.SaveChanges();
                    }
                }
                // The row is refreshed from the receivable so the grid and totals show the new
                // values.
                itemAgrupado.valo_acrescimo = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(q => q.valo_dedu_acres);
                itemAgrupado.valo_deducao = cfr.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres);
                itemAgrupado.valo_liquidado = cfr.valo_liquidado ?? 0;
                itemAgrupado.valo_aberto = cfr.valo_aberto ?? 0;
                i++;
            }
            // After the totals are refreshed, the fields go back to read-only and the panel is
            // hidden. A later Calcular then skips interest and deductions until the buttons are
            // pressed again.
            AtualizaTotais();
            percJurosAtrasoTextBox.defineEditavel(false);
            dataJurosTextBox.defineEditavel(false);
            deducoesStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Recomputes every total label from the list. Document value, fines, interest and other
        /// additions are read from the receivable reloaded from Contexto, while deductions, paid
        /// and open amounts come from the row snapshot. Open amounts count as overdue when the due
        /// date is before today. A receivable due today or with no due date counts as not yet due.
        /// </summary>
        private void AtualizaTotais()
        {
            decimal valoParcelas = 0;
            decimal valoMulta = 0;
            decimal valoJuros = 0;
            decimal valoAcrescimo = 0;
            decimal valoDeducao = 0;
            decimal valoRecParcial = 0;
            decimal valoAReceber = 0;
            decimal valoVencidas = 0;
            decimal valoAVencer = 0;
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var cfr = Contexto.cash_conta_receber.FirstOrDefault(
                    p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                valoParcelas += cfr.valo_documento ?? 0;
                valoMulta += cfr.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "M").Sum(r => r.valo_dedu_acres);
                valoJuros += cfr.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "J").Sum(r => r.valo_dedu_acres);
                valoAcrescimo += cfr.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "A").Sum(r => r.valo_dedu_acres);
                valoDeducao += itemAgrupado.valo_deducao;
                valoRecParcial += itemAgrupado.valo_liquidado;
                valoAReceber += itemAgrupado.valo_aberto;
                if (cfr.data_vencimento < DateTime.Today)
                    valoVencidas += itemAgrupado.valo_aberto;
                else
                    valoAVencer += itemAgrupado.valo_aberto;
            }
            totalParcelasLabel.Content = $"{valoParcelas:n2}";
            totalMultaLabel.Content = $"{valoMulta:n2}";
            totalJurosLabel.Content = $"{valoJuros:n2}";
            totalAcrescimosLabel.Content = $"{valoAcrescimo:n2}";
            totalDeducoesLabel.Content = $"{valoDeducao:n2}";
            totalRecParcialLabel.Content = $"{valoRecParcial:n2}";
            totalAReceberLabel.Content = $"{valoAReceber:n2}";
            totalVencidasLabel.Content = $"{valoVencidas:n2}";
            totalAVencerLabel.Content = $"{valoAVencer:n2}";
        }
    }
}
