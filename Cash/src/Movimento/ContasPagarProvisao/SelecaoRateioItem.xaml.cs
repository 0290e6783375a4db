/*
 * Edits one allocation line of a payable provision inside a SelecaoRateio window, with the Rateio
 * entity as DataContext so the combos bind to its fields. The constructor picks which panels show
 * from system parameters and loads the combo lists. For a new line it fills defaults, first from
 * the payee relationship and then from each list's first item. The cost-center handler has to run
 * before the account and vehicle defaults because it rebuilds those two lists filtered by the
 * chosen cost center. Search buttons open list windows as modal popups tied to a combo, and the
 * focus events highlight the active row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Cash.Cadastro.InstituicaoFinanceira.Safra;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagarProvisao
{
    public partial class SelecaoRateioItem
    {
        /// <summary>
        /// The entity being edited; it is also the DataContext, and the cost-center and account
        /// handlers read its fields rather than the combos.
        /// </summary>
        public cash_conta_pagar_provisao_rateio Rateio { get; set; }

        public SelecaoRateioItem(cash_conta_pagar_provisao_rateio rateio, cash_conta_pagar_provisao contaPagarProvisao, bool somenteLeitura)
        {
            Rateio = rateio;
            InitializeComponent();

            // Vehicle/machine selection appears only when this company parameter is "S", and items
            // with status "B" are left out of the list.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.UtilizaVeiculoMaquina) == "S")
                veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            else
                veiculoMaquinaStackPanel.Visibility = Visibility.Collapsed;

            // Harvest selection is shown only for the system named FARMS, compared after removing
            // dashes and uppercasing. For example, "Farms" and "FAR-MS" both match. Its list gets
            // a placeholder item with key 0 at the top.
            if (Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
                safraStackPanel.Visibility = Visibility.Collapsed;
            else
            {
                var listaItens = new SafraItem().ListaItens;
                listaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
                safraComboBox.ItemsSource = listaItens;
            }

            // When both optional panels are collapsed, the two remaining combos are widened to
            // 650.
            if (veiculoMaquinaStackPanel.Visibility != Visibility.Visible && safraStackPanel.Visibility != Visibility.Visible)
                centroCustoComboBox.Width = contaOperacionalComboBox.Width = 650;

            // Read-only mode disables the inputs and hides the search and delete buttons. Hidden,
            // unlike Collapsed, keeps their space in the layout.
            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                veiculoMaquinaComboBox.defineEditavel(false);
                safraComboBox.defineEditavel(false);
                safraPesquisaButton.Visibility = excluirButton.Visibility = Visibility.Hidden;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
                centroCustoPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
            }

            DataContext = Rateio;

            // The three combos share one handler that recomputes whether the host window's
            // all-vehicles button is shown.
            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // Defaults are applied only to a new line (key 0); existing lines keep their stored
            // values.
            if (Rateio.codi_conta_pagar_provisao_rateio == 0)
            {
                // For favorecido type "R", the relationship's cost center, account and vehicle,
                // where set, become the starting values. First throws if no relationship row
                // matches.
                if (contaPagarProvisao.tipo_favorecido == "R")
                {
                    geral_relacionamento relacionamento = new CashEntidades(Login.ConexaoStringCash).geral_relacionamento.First(p => p.codi_relacionamento == contaPagarProvisao.codi_relacionamento);

                    if (relacionamento.codi_centro_custo.HasValue) Rateio.codi_centro_custo = relacionamento.codi_centro_custo.Value;
                    if (relacionamento.codi_conta_operacional.HasValue) Rateio.codi_conta_operacional = relacionamento.codi_conta_operacional.Value;
                    if (relacionamento.codi_veiculo_maquina.HasValue) Rateio.codi_veiculo_maquina = relacionamento.codi_veiculo_maquina.Value;
                }

                // Any combo still without a selection falls back to its first item's key. In the
                // harvest list that is the placeholder with key 0.
                if (centroCustoComboBox.SelectedIndex == -1 && centroCustoComboBox.Items.Count > 0) Rateio.codi_centro_custo = ((ItemCaixaCombinacao)centroCustoComboBox.Items[0]).chaveNumerica;
                // Called directly so the account and vehicle lists are refiltered by the cost
                // center just set, before their own defaults are taken from them.
                CentroDeCustosComboBox_OnSelectionChanged(null, null);
                if (contaOperacionalComboBox.SelectedIndex == -1 && contaOperacionalComboBox.Items.Count > 0) Rateio.codi_conta_operacional = ((ItemCaixaCombinacao)contaOperacionalComboBox.Items[0]).chaveNumerica;
                if (veiculoMaquinaComboBox.SelectedIndex == -1 && veiculoMaquinaComboBox.Items.Count > 0) Rateio.codi_veiculo_maquina = ((ItemCaixaCombinacao)veiculoMaquinaComboBox.Items[0]).chaveNumerica;
                if (safraComboBox.SelectedIndex == -1 && safraComboBox.Items.Count > 0) Rateio.codi_safra = ((ItemCaixaCombinacao)safraComboBox.Items[0]).chaveNumerica;
            }

            // Runs for new and existing lines alike. A carteira cobranca record with an exclusive
            // cost center overrides the line's cost center and locks its combo and search button.
            // When no record matches, FirstOrDefault returns null and this step is skipped.
            cash_carteira_cobranca carteiraCobranca = new CashEntidades(Login.ConexaoStringCash).cash_carteira_cobranca.FirstOrDefault(p => p.codi_carteira_cobranca == contaPagarProvisao.codi_carteira_cobranca);

            if (carteiraCobranca != null && !carteiraCobranca.codi_centro_custo_exclusivo.EstaNuloOuZero())
            {
                Rateio.codi_centro_custo = carteiraCobranca.codi_centro_custo_exclusivo;
                centroCustoComboBox.IsEnabled = centroCustoPesquisaButton.IsEnabled = false;
            }
        }

        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The accounting panel is hidden when Login.UtilizaContabilidade is false.
            if (!Login.UtilizaContabilidade) contabilidadeStackPanel.Visibility = Visibility.Collapsed;

            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);

            // Focus goes to the cost center, unless the exclusive cost center above disabled it;
            // in that case it goes to the account.
            if (centroCustoComboBox.IsEnabled) centroCustoComboBox.Focus();
            else contaOperacionalComboBox.Focus();

            // For a new line, a simulated Enter key press is sent to the control that has just
            // received focus.
            if (Rateio.codi_conta_pagar_provisao_rateio == 0)
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Enter);
        }

        /// <summary>
        /// Paired with the LostFocus handler, this highlights the row holding focus with the
        /// indicator image and a green background.
        /// </summary>
        private void SelecaoRateioItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Visible;

            Background = Brushes.MediumSeaGreen;
        }

        /// <summary>
        /// Also called with null arguments from the Loaded handler. It acts only inside a
        /// SelecaoRateio window whose lancamentosPanel has exactly one entry. The else belongs to
        /// the inner if, so with more entries the button keeps its current visibility. The button
        /// shows for a new line that has a cost center and an account selected and a vehicle value
        /// of "-1".
        /// </summary>
        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            SelecaoRateio window = Window.GetWindow(this) as SelecaoRateio;
            if (window == null) return;

            if (window.lancamentosPanel.Children.Count == 1)
                if (Rateio.codi_conta_pagar_provisao_rateio == 0 && centroCustoComboBox.SelectedIndex >= 0 && contaOperacionalComboBox.SelectedIndex >= 0 && veiculoMaquinaComboBox.SelectedValue != null && veiculoMaquinaComboBox.SelectedValue.ToString() == "-1")
                    window.todosVeiculoMaquinaButton.Visibility = Visibility.Visible;
                else window.todosVeiculoMaquinaButton.Visibility = Visibility.Collapsed;
        }

        private void SelecaoRateioItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Hidden;

            Background = Brushes.Transparent;
        }

        private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Copied to a local, so both filters below compare against the cost center held when
            // the popup opened.
            short? centroCustoAtual = Rateio.codi_centro_custo;

            // The list shows debit accounts ("D") whose default cost center is 0 or equals the
            // line's. For example, an account with default 5 appears only when the line's cost
            // center is 5.
            ListaContaOperacional window = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == "D" && ((p as cash_conta_operacional).codi_centro_custo_padrao != 0 ? (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual : true));
            window.ListaBaseTela.AbertaComoPopup = true;
            window.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalComboBox;
            window.ListaBaseTela.TipoComboBoxItem = typeof(ContaOperacionalItem);
            // The combo-side filter also requires nume_nivel_quarto > 0, so group accounts never
            // enter the combo list.
            window.ListaBaseTela.FiltroComboBoxItem = p =>
                (p as cash_conta_operacional).nume_nivel_quarto > 0 && (p as cash_conta_operacional).tipo_natureza_conta == "D" && ((p as cash_conta_operacional).codi_centro_custo_padrao != 0 ? (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual : true);
            // Picking a group account (nume_nivel_quarto 0) shows an alert and returns false, so
            // that pick is not accepted.
            window.ListaBaseTela.ItemPesquisaValido = o =>
            {
                if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.", CorFundo.AZUL);
                    return false;
                }

                return true;
            };

            new Popup(window, Window.GetWindow(this)).ShowDialog();
        }

        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaVeiculosMaquinasImobilizado window = new ListaVeiculosMaquinasImobilizado();
            window.ListaBaseTela.AbertaComoPopup = true;
            window.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoMaquinaComboBox;
            window.ListaBaseTela.TipoComboBoxItem = typeof(VeiculoMaquinaItem);

            // After the popup closes, the list is rebuilt with a key-0 placeholder and the
            // previous SelectedValue is put back. The new item objects would otherwise leave the
            // combo without a selection.
            new Popup(window, Window.GetWindow(this)).ShowDialog();

            object selectedValue = veiculoMaquinaComboBox.SelectedValue;
            var listaItens = new VeiculoMaquinaItem().ListaItens;
            listaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            veiculoMaquinaComboBox.ItemsSource = listaItens;
            veiculoMaquinaComboBox.SelectedValue = selectedValue;
        }

        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaCentroDeCustos window = new ListaCentroDeCustos();
            window.ListaBaseTela.AbertaComoPopup = true;
            window.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
            window.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);

            new Popup(window, Window.GetWindow(this)).ShowDialog();
        }

        /// <summary>
        /// Uses Rateio.codi_centro_custo rather than the event arguments, so the constructor's call
        /// with nulls works too. Accounts are kept if they are debit, non-group, and have default
        /// cost center 0 or a matching one. Vehicles are kept if their status is not "B" and their
        /// default cost center is 0 or matching. When the restored SelectedValue is no longer in
        /// the filtered list, the combo ends up with no selection.
        /// </summary>
        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            short? codigoCentroDeCustos = Rateio.codi_centro_custo;

            object selectedValue = contaOperacionalComboBox.SelectedValue;
            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.tipo_natureza_conta == "D" && p.nume_nivel_quarto > 0 && (p.codi_centro_custo_padrao != 0 ? p.codi_centro_custo_padrao == codigoCentroDeCustos : true), "").ListaItens;
            contaOperacionalComboBox.SelectedValue = selectedValue;

            object selectedValue2 = veiculoMaquinaComboBox.SelectedValue;
            veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B" && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos), "Não informado--------").ListaItens;
            veiculoMaquinaComboBox.SelectedValue = selectedValue2;
        }

        private void SafraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaSafras window = new ListaSafras();
            window.ListaBaseTela.AbertaComoPopup = true;
            window.ListaBaseTela.ComboBoxRetornoPesquisa = safraComboBox;
            window.ListaBaseTela.TipoComboBoxItem = typeof(SafraItem);

            new Popup(window, Window.GetWindow(this)).ShowDialog();

            // Reloads the harvest list with its key-0 placeholder and restores the prior
            // selection, as the vehicle search does.
            object selectedValue = safraComboBox.SelectedValue;
            var listaItens = new SafraItem().ListaItens;
            listaItens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            safraComboBox.ItemsSource = listaItens;
            safraComboBox.SelectedValue = selectedValue;
        }

        /// <summary>
        /// Runs when the account binding writes back to Rateio. For a non-null, non-zero account,
        /// it reads that account from the Titanium database and copies its codi_conta_radar,
        /// disposing the context afterwards. If the account is cleared or not found, the previous
        /// codi_conta_radar stays.
        /// </summary>
        private void contaOperacionalComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (!Rateio.codi_conta_operacional.EstaNuloOuZero())
            {
                using (TitaniumEntidades titaniumEntidades = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {
                    cash_conta_operacional contaOperacional = titaniumEntidades.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == Rateio.codi_conta_operacional);

                    if (contaOperacional != null)
                        Rateio.codi_conta_radar = contaOperacional.codi_conta_radar;
                }
            }
        }
    }
}
