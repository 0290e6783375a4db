/*
 * Lets the user pick a client with open receivables, lists that client's ungrouped open entries,
 * and issues bank slips for the entries marked in the database. FiltrarButton_OnClick builds
 * ListaItensAgrupados from the shared Contexto, and the handlers for totals, marking, deleting and
 * processing read that list, which stays null until the first filter run. Selection is not kept in
 * the grid but in each receivable's stat_marcada column, which the marking handlers write and save
 * at once and processarSelecaoButton_OnClick reads back. Changing the generate/cancel mode re-runs
 * the filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Boleto2Net;
using Cash.Movimento.ContasReceberBoleto;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceber
{
    public partial class SelecaoGeraCancelaBoleto
    {
        /// <summary>
        /// Shared entity context. Every handler queries, changes and saves through it, so a
        /// SaveChanges call in one handler also persists any pending change made by another.
        /// </summary>
        private CashEntidades Contexto;
        private short _codigoRelacionamento;
        public short CodigoRelacionamento
        {
            get { return _codigoRelacionamento; }
            set { _codigoRelacionamento = value; }
        }
        /// <summary>
        /// Rows shown in the grid, one per ungrouped open receivable. It is rebuilt on each filter
        /// run and is null before the first one.
        /// </summary>
        private BindingList<cash_agrupamento_conta_receber_item> ListaItensAgrupados;

        public event PropertyChangedEventHandler PropertyChanged;

        public SelecaoGeraCancelaBoleto(CashEntidades contexto, short codigoRelacionamento)
        {
            Mouse.OverrideCursor = null;
            Contexto = contexto;
            InitializeComponent();
            // Makes this window the binding source for its XAML.
            DataContext = this;
            CodigoRelacionamento = codigoRelacionamento;
            CarregaRelacionamentosMovimentados();
            relacionamentoComboBox.Focus();
            // Sends a real Tab keystroke after focusing the combo box, so focus moves on to the
            // next control once the key is processed.
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }
        private void CarregaRelacionamentosMovimentados()
        {
            List<ItemCaixaCombinacao> listaRelacionamentoFiltrada = new List<ItemCaixaCombinacao>();
            // Open receivables (valo_aberto above zero) of the logged-in company that are in no
            // group (codi_agrupamento null or 0) and have a relationship. Only their distinct
            // relationships are kept, ordered by corporate name.
            var listaRelacionamentoMovimentado = Contexto.cash_conta_receber.Where(p => p.valo_aberto > 0 && (p.codi_agrupamento == null || p.codi_agrupamento == 0) && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa && p.geral_relacionamento != null)
                .Select(g => g.geral_relacionamento).Distinct().OrderBy(q => q.nome_razao_social).ToList();
            listaRelacionamentoMovimentado.ForEach(r =>
                                                       {
                                                           // A missing corporate name is shown as "NÃO
                                                           // CADASTRADO".
                                                           string relacao = r.nome_razao_social ?? "NÃO CADASTRADO";
                                                           // The trade name is appended only when it is not
                                                           // already part of the corporate name. For example,
                                                           // "ALFA COMERCIO LTDA" with trade name "ALFA" stays
                                                           // as is, while trade name "BETA" gives "ALFA
                                                           // COMERCIO LTDA / BETA".
                                                           if (!string.IsNullOrEmpty(r.nome_fantasia) && (r.nome_razao_social == null || !r.nome_razao_social.Contains(r.nome_fantasia))) relacao = relacao + " / " + r.nome_fantasia;
                                                           listaRelacionamentoFiltrada.Add(new ItemCaixaCombinacao() { chaveNumerica = r.codi_relacionamento, texto = relacao });
                                                       }
                );
            relacionamentoComboBox.ItemsSource = listaRelacionamentoFiltrada;
            // Preselects the relationship passed to the constructor. A value of 0 matches no item.
            relacionamentoComboBox.SelectedValue = CodigoRelacionamento;
        }

        private void FiltrarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Zero means no client is chosen. Focus goes back to the combo box and nothing is
            // loaded.
            if (CodigoRelacionamento == 0)
            {
                relacionamentoComboBox.Focus();
                return;
            }
            processarSelecaoButton.Titulo = gerarBoletosRadioButton.IsChecked.EhVerdadeiro() ? "GerarBoletos" : "CancelarBoletos";
            MensagemStatus.ExibeStatus("Agrupando os Lançamentos...", CorFundo.AMARELO);
            ItensAgrupamentoDataGrid.ItemsSource = null;
            // Loads every open receivable of this client, grouped ones included. Grouped entries
            // are only counted for the warning below and never listed.
            var listaContasReceber = Contexto.cash_conta_receber.Where(p => p.codi_empresa == Login.EmpresaRegistrada.codi_empresa &&
                                                                     p.codi_relacionamento == CodigoRelacionamento && p.valo_aberto > 0).ToList();
            DateTime dataAtual = DateTime.Today;
            ListaItensAgrupados = new BindingList<cash_agrupamento_conta_receber_item>();
            decimal totalReceberNaoAgrupado = 0;
            short totalLancamentosAgrupados = 0;

            foreach (var itemContaReceber in listaContasReceber)
            {
                // When the static TipoContaReceber is "COB", entries tied to a card brand are
                // skipped.
                if (ListaContasReceber.TipoContaReceber == "COB" && itemContaReceber.cash_bandeira_cartao != null) continue;
                // Generate mode lists only entries without a slip number, and cancel mode lists
                // only entries that have one.
                if (gerarBoletosRadioButton.IsChecked.EhVerdadeiro() && !string.IsNullOrEmpty(itemContaReceber.nume_boleto)) continue;
                if (cancelarBoletosRadioButton.IsChecked.EhVerdadeiro() && string.IsNullOrEmpty(itemContaReceber.nume_boleto)) continue;
                // In generate mode an overdue entry is unmarked and saved right away, so
                // processing will not issue a slip for it. It is still listed below.
                if (gerarBoletosRadioButton.IsChecked.EhVerdadeiro() && (itemContaReceber.data_vencimento < DateTime.Today))
                {
                    itemContaReceber.stat_marcada = false;
                    Contexto.SaveChanges();
                }
                // Grouped entries add their open value to totalReceberNaoAgrupado and to the count
                // used in the alert, then are left out of the list.
                if (!GerenciadorObjetos.EstaNuloOuZero(itemContaReceber.codi_agrupamento))
                {
                    totalReceberNaoAgrupado += itemContaReceber.valo_aberto.GetValueOrDefault();
                    totalLancamentosAgrupados++;
                    continue;
                }
                var itemAgrupado = new cash_agrupamento_conta_receber_item();
                // Interest (J), additions (A) and fine (M) are summed into one surcharge, and D
                // rows into the deduction. For example, J 2.00 and M 1.50 give valo_acrescimo
                // 3.50.
                itemAgrupado.valo_acrescimo = itemContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "J" || p.tipo_dedu_acres == "A" || p.tipo_dedu_acres == "M").Sum(q => q.valo_dedu_acres);
                itemAgrupado.valo_deducao = itemContaReceber.cash_conta_receber_dedu_acres.Where(p => p.tipo_dedu_acres == "D").Sum(q => q.valo_dedu_acres);
                itemAgrupado.valo_liquidado = itemContaReceber.valo_liquidado.GetValueOrDefault();
                itemAgrupado.valo_aberto = itemContaReceber.valo_aberto.GetValueOrDefault();
                itemAgrupado.codi_conta_receber = itemContaReceber.codi_conta_receber;
                ListaItensAgrupados.Add(itemAgrupado);

            }
            AtualizaTotais();
            ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
            // Shown only when at least one grouped entry with an open value was found.
            if (totalReceberNaoAgrupado > 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", nessa Totalização são exibidos apenas os Lançamentos NÃO AGRUPADOS.\nEsse cliente possui " + totalLancamentosAgrupados + " Lançamentos AGRUPADOS EM ABERTO no Valor de " + totalReceberNaoAgrupado.ToString("c2"));
            }
            // With nothing listed, processing is disabled. Otherwise it is enabled and focus moves
            // to the grid.
            if (ListaItensAgrupados.Count == 0)
            {
                processarSelecaoButton.IsEnabled = false;
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", não há lançamentos para agrupar.");
                relacionamentoComboBox.Focus();
            }
            else
            {
                processarSelecaoButton.IsEnabled = true;
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
                ItensAgrupamentoDataGrid.Focus();
            }
            // Clears the yellow status shown while the list was built.
            MensagemStatus.ExibeStatus("", CorFundo.CINZA);
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void FiltroButton_OnClick(object sender, RoutedEventArgs e)
        {
            relacionamentoComboBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F8 focuses the client filter, F9 runs processing and Esc closes the window. The
            // handlers are called with null arguments, which they do not use.
            if (e.Key == Key.F8)
            {
                e.Handled = true;
                FiltroButton_OnClick(null, null);
                return;
            }
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                processarSelecaoButton_OnClick(null, null);
                return;
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null, null);
                return;
            }
        }

        public void itensProcedimentosDataGridCell_GotFocus(object sender, RoutedEventArgs e)
        {
            DataGridEditavel.ItensDataGridCell_GotFocus(sender, e);                  
        }
        
        public void itensProcedimentosDataGridCell_LostFocus(object sender, RoutedEventArgs e)
        {
            DataGridEditavel.ItensDataGridCell_LostFocus(sender, e);
        }

        private void Window_Activated(object sender, System.EventArgs e)
        {
            // Dims the owner window while this one is active, and the Deactivated handler restores
            // it.
            if (Owner != null) Owner.Opacity = 0.5;
        }

        private void Window_Deactivated(object sender, System.EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        private void excluirItemButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no cell is selected. The item is removed from the list only:
            // its database row and mark stay, but processing walks this list, so the item is left
            // out.
            if (ItensAgrupamentoDataGrid.SelectedCells.Count == 0) return;
            // Takes the row of the first selected cell. A row that is not a
            // cash_agrupamento_conta_receber_item gives null and is ignored.
            var itemExcluir = ItensAgrupamentoDataGrid.SelectedCells.First().Item as cash_agrupamento_conta_receber_item;
            if (itemExcluir == null) return;
            ListaItensAgrupados.Remove(itemExcluir);
            AtualizaTotais();
           
        }

        private void ItensAgrupamentoDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Delete as handled in the preview stage stops it from reaching the grid, so
            // the grid's own row deletion never runs, whether or not the cell is being edited.
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                // Não executa se a célula estiver no modo de edição
                if (ItensAgrupamentoDataGrid.CelulaSelecionada.IsEditing) return;
                excluirItemButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Recomputes the footer totals from the current list. Fine, interest, additions and
        /// document value are read again from each receivable's database rows, while deductions,
        /// partial receipts and open value come from the list items built by the filter.
        /// </summary>
        private void AtualizaTotais()
        {
            decimal valorDocumento = 0;
            decimal multa = 0;
            decimal juros = 0;
            decimal acrescimos = 0;
            decimal deducoes = 0;
            decimal totalParcial = 0;
            decimal aberto = 0;
            decimal titulosVencidos = 0;
            decimal titulosAVencer = 0;
            // An empty list leaves every total at zero, and each label shows 0.00.
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var itemContaReceber = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                valorDocumento += itemContaReceber.valo_documento.GetValueOrDefault();
                multa += itemContaReceber.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "M").Sum(r => r.valo_dedu_acres);
                juros += itemContaReceber.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "J").Sum(r => r.valo_dedu_acres);
                acrescimos += itemContaReceber.cash_conta_receber_dedu_acres.Where(q => q.tipo_dedu_acres == "A").Sum(r => r.valo_dedu_acres);
                deducoes += itemAgrupado.valo_deducao;
                totalParcial += itemAgrupado.valo_liquidado;
                aberto += itemAgrupado.valo_aberto;
                if (itemContaReceber.data_vencimento < DateTime.Today)
                    titulosVencidos += itemAgrupado.valo_aberto;
                else
                    titulosAVencer += itemAgrupado.valo_aberto;
            }
            // The n2 format gives two decimals with the current culture's group separator, for
            // example 1234.5 becomes "1,234.50" under an English culture.
            totalParcelasLabel.Content = string.Format("{0:n2}", valorDocumento);
            totalMultaLabel.Content = string.Format("{0:n2}", multa);
            totalJurosLabel.Content = string.Format("{0:n2}", juros);
            totalAcrescimosLabel.Content = string.Format("{0:n2}", acrescimos);
            totalDeducoesLabel.Content = string.Format("{0:n2}", deducoes);
            totalRecParcialLabel.Content = string.Format("{0:n2}", totalParcial);
            totalAReceberLabel.Content = string.Format("{0:n2}", aberto);
            
        }
        private void MarcarTodosCheckBox_Checked (object sender, RoutedEventArgs e)
        {
            // The grid is detached while the marks change and reattached afterwards, so it shows
            // the saved values.
            ItensAgrupamentoDataGrid.ItemsSource = null;
            short ctLancamentosMarcados = 0;
            foreach (var itemAgrupado in ListaItensAgrupados)
            {
                var itemContaReceber = Contexto.cash_conta_receber.First(p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                // In generate mode, overdue entries stay unmarked.
                if (gerarBoletosRadioButton.IsChecked.EhVerdadeiro() && itemContaReceber.data_vencimento < DateTime.Today) continue;
                itemContaReceber.stat_marcada = true;
                ctLancamentosMarcados++;
            }
            Contexto.SaveChanges();
            ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
            // Fewer marks than rows in generate mode means some were overdue. For example, with 5
            // rows and 2 overdue, 3 are marked and the alert is shown.
            if (gerarBoletosRadioButton.IsChecked.EhVerdadeiro() && (ctLancamentosMarcados < ListaItensAgrupados.Count))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", existem Lançamentos VENCIDOS que não podem Gerar Boletos", CorFundo.VERMELHO);
            }


        }
        /// <summary>
        /// Clears the mark on every listed receivable, in both modes, and saves once at the end.
        /// </summary>
        private void MarcarTodosCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ItensAgrupamentoDataGrid.ItemsSource = null;
            foreach (var itemAgrupado in ListaItensAgrupados)
            {             
                var itemContaReceber = Contexto.cash_conta_receber.First(p => p.codi_conta_receber == itemAgrupado.codi_conta_receber);
                itemContaReceber.stat_marcada = false;
            }
            Contexto.SaveChanges();
            ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
        }
        private void MarcarTodosCheckBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up moves focus to the previous control, and Down, Enter or Tab moves it to the next
            // one. This keeps the check box from consuming these keys.
            UIElement elemento = e.OriginalSource as UIElement;

            if (e.Key == Key.Up)
            {
                elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Down|| e.Key == Key.Return || e.Key == Key.Tab)
            {
                elemento.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }

        private void processarSelecaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (gerarBoletosRadioButton.IsChecked.EhVerdadeiro())
            {
                // With one bank-type account (tipo "B") it is used directly. With several, the
                // user picks one. With none, ContaBanco stays null and the configuration check
                // below stops.
                var ContaBanco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.tipo_banco_caixa == "B");
                if (Contexto.cash_banco_caixa.Count(p => p.tipo_banco_caixa == "B") > 1)
                {
                    SelecaoContaCobrancaBoleto selecaoContaCobranca = new SelecaoContaCobrancaBoleto { Owner = GetWindow(this) };
                    selecaoContaCobranca.ShowDialog();
                    // A selection of 0 means the dialog closed without choosing an account, so
                    // nothing is generated.
                    if (selecaoContaCobranca.CodigoBancoCaixaSelecionado == 0)
                    {
                        MensagemAlerta.Exibe("A Conta para Cobrança não foi informada.", CorFundo.VERMELHO);
                        return;
                    }
                    ContaBanco = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == selecaoContaCobranca.CodigoBancoCaixaSelecionado);
                }
                var sistemaBanco = ContaBanco == null ? null : Contexto.sistema_banco.FirstOrDefault(p => p.codi_banco == ContaBanco.nume_banco);
                if (sistemaBanco == null || ContaBanco == null || string.IsNullOrEmpty(ContaBanco.nume_carteira))
                {
                    MensagemAlerta.Exibe("Conta Bancária não configurada para Cobrança Bancária");
                    return;
                }
                string numeroCpfCnpj = ContaBanco.nume_cnpj_cedente;
                if (string.IsNullOrEmpty(numeroCpfCnpj))
                {
                    MensagemAlerta.Exibe("Falta o CNPJ do Cedente no Cadastro da Conta Bancária.");
                    return;
                }
                // The carteira variation is not required when the compensation code is contained
                // in "237_422", for example "237" or "422".
                if (string.IsNullOrEmpty(ContaBanco.nume_variacao_carteira) && !"237_422".Contains(sistemaBanco.nume_codigo_compensacao))
                {
                    MensagemAlerta.Exibe("Falta a Variação da Carteira no Cadastro da Conta Bancária.");
                    return;
                }
                // If the compensation code is not a number, numeroBanco stays 0.
                short.TryParse(sistemaBanco.nume_codigo_compensacao, out short numeroBanco);
                short ctQtLancamentos = 0;
                // Walks the list, not the database, so rows removed with Delete are never
                // processed even when still marked.
                foreach (var itemContaReceber in ListaItensAgrupados)
                {
                    var contaReceber = Contexto.cash_conta_receber.First(p => p.codi_conta_receber == itemContaReceber.codi_conta_receber);
                    // Only marked entries without a slip number are processed, so running it again
                    // does not issue a second slip for the same entry.
                    if (!contaReceber.stat_marcada || !string.IsNullOrEmpty(contaReceber.nume_boleto)) continue;
                    MensagemStatus.ExibeStatus("Gerando Boletos...Documento:" + contaReceber.nume_documento, CorFundo.AMARELO);
                    BoletoBancario boleto = new BoletoBancario();
                    GerenciadorBoletos gerenciadorBoleto = new GerenciadorBoletos(ContaBanco, numeroBanco);
                    // A null result leaves the entry unchanged and uncounted.
                    boleto = gerenciadorBoleto.ProcessaBoleto(Contexto, contaReceber, "");
                    if (boleto != null)
                    {
                        var NossoNumero = boleto.Boleto.NossoNumero + (string.IsNullOrEmpty(boleto.Boleto.NossoNumeroDV) ?  "" : "-" + boleto.Boleto.NossoNumeroDV);
                        var NossoNumeroSemDV = boleto.Boleto.NossoNumero;
                        // For bank code 748 the displayed number is five characters taken from
                        // index 3 plus the check digit, and the first eight characters are used as
                        // the number without the check digit. The nosso número must therefore be
                        // at least 8 characters long.
                        if (numeroBanco == 748)
                        {
                            NossoNumero = boleto.Boleto.NossoNumero.Substring(3, 5) + "-" + boleto.Boleto.NossoNumeroDV;
                            NossoNumeroSemDV = boleto.Boleto.NossoNumero.Substring(0, 8);
                        }
                        // The slip number is the account's reduced code plus the last 10 minus the
                        // code length characters of the number, so code and suffix together are
                        // always 10 characters. For example, code "12" takes the last 8
                        // characters, giving "12" plus 8 characters plus "-DV" when a check digit
                        // exists. This needs a code of at most 4 characters and a number at least
                        // that long.
                        contaReceber.nume_boleto = ContaBanco.nume_codigo_reduzido +  NossoNumeroSemDV.Substring(NossoNumeroSemDV.Length - (6 + (4 - ContaBanco.nume_codigo_reduzido.Length)), (6 + (4 - ContaBanco.nume_codigo_reduzido.Length))) + 
                            (string.IsNullOrEmpty(boleto.Boleto.NossoNumeroDV) ? "" : "-" + boleto.Boleto.NossoNumeroDV);
                        cash_boleto_cobranca boletoCobranca = new cash_boleto_cobranca
                        {
                            codi_conta_receber = contaReceber.codi_conta_receber,
                            codi_agrupamento_conta_receber = 0,
                            codi_banco_caixa = ContaBanco.codi_banco_caixa,
                            data_emissao = DateTime.Today,
                            nosso_numero = NossoNumero,
                            nume_boleto = contaReceber.nume_boleto,
                            valo_boleto = boleto.Boleto.ValorTitulo,
                            codi_relacionamento = contaReceber.codi_relacionamento,
                            situ_boleto = "A",
                            info_adicional = contaReceber.info_adicional_boleto,
                        };
                        Contexto.cash_boleto_cobranca.AddObject(boletoCobranca);
                        // StoreWins reloads the bank accounts from the database, replacing local
                        // values, so the counter is increased from its stored value. int.Parse
                        // throws if that value is not numeric.
                        Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, Contexto.cash_banco_caixa);
                        ContaBanco.nume_proximo_boleto = (int.Parse(ContaBanco.nume_proximo_boleto) + 1).ToString();
                        contaReceber.stat_marcada = false;
                        // Saving per slip keeps the slips already issued if a later entry fails.
                        Contexto.SaveChanges();
                        ctQtLancamentos++;
                    }
                }
                // Resetting ItemsSource makes the grid show the new slip numbers and cleared
                // marks.
                ItensAgrupamentoDataGrid.ItemsSource = null;
                ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
                if (ctQtLancamentos > 0) MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", gerei " + ctQtLancamentos.ToString() + (ctQtLancamentos > 1 ? " Boletos" : " Boleto") + " com sucesso.", CorFundo.VERDE);
                else MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +", NENHUM boleto foi gerado.", CorFundo.VERMELHO);
            }
            else
            {
                MensagemAlerta.Exibe("O cancelamento de Boleto em lotes ainda não foi implementado", CorFundo.AMARELO);
            }
        }

        private void gerarBoletosRadioButton_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            // Changing the mode rebuilds the list for that mode. Nothing happens when no client is
            // chosen.
            FiltrarButton_OnClick(null, null);
        }

        public void itensDataGridCell_LostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            // editando a checkbox é necessário salvar a mudança pois não será acionado o marcarTodosCheckBox_Checked
            var itemEditado = ItensAgrupamentoDataGrid.SelectedCells.First().Item as cash_agrupamento_conta_receber_item;
            if (itemEditado == null) return;
            // Flips the stored mark instead of reading the cell's value, so each call inverts it.
            var contaReceber = Contexto.cash_conta_receber.First(p => p.codi_conta_receber == itemEditado.codi_conta_receber);
            contaReceber.stat_marcada = !contaReceber.stat_marcada;
            Contexto.SaveChanges();
            // Rebinding shows the saved mark in the grid.
            ItensAgrupamentoDataGrid.ItemsSource = null;
            ItensAgrupamentoDataGrid.ItemsSource = ListaItensAgrupados;
        }
    }
}
