/*
 * Builds one WPF row for splitting a current-account entry across cost center, operational
 * account, vehicle/machine and crop season, bound directly to a cash_conta_corrente_rateio through
 * DataContext. The constructor decides which combos appear (from a company parameter and the
 * system name), locks the row when read-only, and for a new allocation fills defaults from the
 * linked relationship record or the first item of each combo. Changing the cost center refilters
 * the account and vehicle lists so they only offer entries whose default cost center is 0 or the
 * selected one. Lookup buttons open a modal list that writes its choice back into the matching
 * combo, and several handlers toggle a button on the parent SelecaoRateio window when this is its
 * only editable row.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Cash.Cadastro.InstituicaoFinanceira.Safra;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContaCorrente
{
    /// <summary>
    /// Interaction logic for SelecaoRateioItem.xaml
    /// </summary>
    public partial class SelecaoRateioItem : System.Windows.Controls.StackPanel
    {
        public cash_conta_corrente_rateio Rateio { get; set; }
        /// <summary>
        /// Source of tipo_movimento, which picks revenue ("R") or expense ("D") accounts, and of
        /// the favored-party relationship used for defaults.
        /// </summary>
        private cash_conta_corrente ContaCorrente;
        public SelecaoRateioItem(cash_conta_corrente_rateio rateio, cash_conta_corrente contaCorrente, bool somenteLeitura)
        {
            Rateio = rateio;
            ContaCorrente = contaCorrente;
            InitializeComponent();
            // Vehicles appear only when the company parameter is exactly "S"; blocked ("B")
            // vehicles are excluded and a placeholder entry heads the list.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.HABILITAR_VEICULOS) == "S")
                veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            else
            { 
                veiculoMaquinaComboBox.Visibility = Visibility.Collapsed;
                veiculoMaquinaPesquisaButton.Visibility = Visibility.Collapsed;
            }
            // Case-insensitive check on the system name; any other system hides the crop season
            // combo and its button.
            if (Login.NomeSistema.ToUpper().Contains("FARM"))
            {
                var safraItens = new SafraItem().ListaItens;
                // Placeholder with numeric key 0 heads the list, so a new allocation defaults to
                // key 0 rather than a real season.
                safraItens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
                safraComboBox.ItemsSource = safraItens;
            }
            else
            {
                safraComboBox.Visibility = Visibility.Collapsed;
                safraPesquisaButton.Visibility = Visibility.Collapsed;
            }
            
            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                centroCustoPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
                veiculoMaquinaComboBox.defineEditavel(false);
                safraComboBox.defineEditavel(false);
                safraPesquisaButton.Visibility = Visibility.Collapsed;
                excluirButton.Visibility = Visibility.Collapsed;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }
            // Set after the combos receive their ItemsSource so bound selections can match items
            // already present.
            DataContext = Rateio;

            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // Code 0 marks an allocation not yet saved; existing ones keep their stored values.
            if (Rateio.codi_conta_corrente_rateio == 0)
            {
                if (contaCorrente.tipo_origem_favorecido == "R")
                {
                    // First throws if no relationship has this code, so a favored party of type
                    // "R" must point to an existing record.
                    geral_relacionamento relacionamento = (new CashEntidades(Login.ConexaoStringCash)).geral_relacionamento.First(p => p.codi_relacionamento == contaCorrente.codi_relacionamento);
                    if (relacionamento.codi_centro_custo.HasValue)
                        Rateio.codi_centro_custo = relacionamento.codi_centro_custo.Value;
                    if (relacionamento.codi_conta_operacional.HasValue)
                        Rateio.codi_conta_operacional = relacionamento.codi_conta_operacional.Value;
                    if (relacionamento.codi_veiculo_maquina.HasValue)
                        Rateio.codi_veiculo_maquina = relacionamento.codi_veiculo_maquina.Value;
                }

                // Cost center is defaulted first because the refilter call below reads
                // Rateio.codi_centro_custo to narrow the account and vehicle lists.
                if (centroCustoComboBox.SelectedIndex == -1 && centroCustoComboBox.Items.Count > 0)
                    Rateio.codi_centro_custo = (centroCustoComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                // Called directly with null arguments to rebuild both dependent lists for the new
                // cost center before their own defaults are picked from item 0.
                CentroDeCustosComboBox_OnSelectionChanged(null, null);
                if (contaOperacionalComboBox.SelectedIndex == -1 && contaOperacionalComboBox.Items.Count > 0)
                    Rateio.codi_conta_operacional = (contaOperacionalComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                if (veiculoMaquinaComboBox.SelectedIndex == -1 && veiculoMaquinaComboBox.Items.Count > 0)
                    Rateio.codi_veiculo_maquina = (veiculoMaquinaComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                if (safraComboBox.SelectedIndex == -1 && safraComboBox.Items.Count > 0)
                    Rateio.codi_safra = (safraComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
            }
        }

        /// <summary>
        /// The account list loaded here filters by nature and leaf level only, not by cost center,
        /// until the cost center selection changes.
        /// </summary>
        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);
            string tipoReceitaDespesa = ContaCorrente.tipo_movimento == "C" ? "R" : "D";
            // Captured before ItemsSource is replaced so the stored account can be reselected in
            // the new list.
            short? codigoContaOperacional = Rateio.codi_conta_operacional;
            contaOperacionalComboBox.ItemsSource = (new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == tipoReceitaDespesa, "")).ListaItens;
            contaOperacionalComboBox.SelectedValue = codigoContaOperacional;
        }

        /// <summary>
        /// Only acts inside a SelecaoRateio window; with more than one row, or a read-only first
        /// row, the button's visibility is left unchanged.
        /// </summary>
        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(object sender,
            SelectionChangedEventArgs selectionChangedEventArgs)
        {
            SelecaoRateio selecaoRateio = Window.GetWindow(this) as SelecaoRateio;
            if (selecaoRateio == null) return;
            if (selecaoRateio.lancamentosPanel.Children.Count == 1 && !((selecaoRateio.lancamentosPanel.Children[0] as SelecaoRateioItem).centroCustoComboBox).IsReadOnly)
            {
                // Visible only for an unsaved allocation with cost center and account chosen and
                // the vehicle combo's value rendering as "-1"; any other state hides it.
                if (Rateio.codi_conta_corrente_rateio == 0 && centroCustoComboBox.SelectedIndex >= 0 &&
                contaOperacionalComboBox.SelectedIndex >= 0 && veiculoMaquinaComboBox.SelectedValue != null && veiculoMaquinaComboBox.SelectedValue.ToString() == "-1")
                    selecaoRateio.todosVeiculoMaquinaButton.Visibility = Visibility.Visible;
                else
                    selecaoRateio.todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
            }
        }

        private void ValorTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Shows the indicator image while focus is within this row; LostFocus hides it again.
        /// </summary>
        private void SelecaoRateioItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Visible;
        }

        private void SelecaoRateioItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Hidden;
        }

        private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            string tipoEntradaSaida = ContaCorrente.tipo_movimento == "C" ? "R" : "D";
            short? centroCustoAtual = Rateio.codi_centro_custo;
            // Lists accounts of the entry's nature whose default cost center is 0 or the current
            // one; groups are still shown here and rejected on selection below.
            ListaContaOperacional listaContaOperacional = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == tipoEntradaSaida && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual));
            listaContaOperacional.ListaBaseTela.AbertaComoPopup = true;
            listaContaOperacional.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalComboBox;
            listaContaOperacional.ListaBaseTela.TipoComboBoxItem = typeof(ContaOperacionalItem);
            // Used to refill the returned combo, so it also drops group accounts
            // (nume_nivel_quarto 0) to match the row's own list.
            listaContaOperacional.ListaBaseTela.FiltroComboBoxItem = p => (p as cash_conta_operacional).nume_nivel_quarto != 0 && (p as cash_conta_operacional).tipo_natureza_conta == tipoEntradaSaida && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual);
            listaContaOperacional.ListaBaseTela.ItemPesquisaValido = o =>
            {
                // Level four equal to 0 marks a group account; returning false keeps the popup
                // open with the warning instead of accepting it.
                if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                {
                    MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.");
                    return false;
                }
                return true;
            };
            // ShowDialog blocks until the popup closes; the selection arrives through
            // ComboBoxRetornoPesquisa.
            Popup popupCadastro = new Popup(listaContaOperacional, Window.GetWindow(this));
            popupCadastro.ShowDialog();
        }

        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaVeiculosMaquinasImobilizado listaVeiculosMaquinasImobilizado = new ListaVeiculosMaquinasImobilizado();
            listaVeiculosMaquinasImobilizado.ListaBaseTela.AbertaComoPopup = true;
            listaVeiculosMaquinasImobilizado.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoMaquinaComboBox;
            listaVeiculosMaquinasImobilizado.ListaBaseTela.TipoComboBoxItem = typeof(VeiculoMaquinaItem);
            Popup popupCadastro = new Popup(listaVeiculosMaquinasImobilizado, Window.GetWindow(this));
            popupCadastro.ShowDialog();
            // Read after the modal closes so a choice made in the popup is kept across the reload
            // below.
            var valorAtual = veiculoMaquinaComboBox.SelectedValue;
            // This reload lists vehicles without the status and cost center filters applied
            // elsewhere, with a key-0 placeholder at the top.
            var itens = new VeiculoMaquinaItem().ListaItens;
            itens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            veiculoMaquinaComboBox.ItemsSource = itens;
            veiculoMaquinaComboBox.SelectedValue = valorAtual;
        }

        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaCentroDeCustos listaCentroDeCustos = new ListaCentroDeCustos();
            listaCentroDeCustos.ListaBaseTela.AbertaComoPopup = true;
            listaCentroDeCustos.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
            listaCentroDeCustos.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);
            Popup popupCadastro = new Popup(listaCentroDeCustos, Window.GetWindow(this));
            popupCadastro.ShowDialog();
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            valorTextBox.SelectAll();
        }

        /// <summary>
        /// Reads the cost center from Rateio instead of the combo, so it relies on the binding
        /// having already stored the new selection.
        /// </summary>
        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            string tipoEntradaSaida = ContaCorrente.tipo_movimento == "C" ? "R" : "D";
            short? codigoCentroDeCustos = Rateio.codi_centro_custo;
            var valorAtual = contaOperacionalComboBox.SelectedValue;
            // Keeps leaf accounts of the entry's nature whose default cost center is shared (0) or
            // equal to the current one; with cost center 5, accounts defaulting to 0 or 5 stay and
            // one defaulting to 3 is dropped.
            contaOperacionalComboBox.ItemsSource = (new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == tipoEntradaSaida
                && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == (codigoCentroDeCustos)), "")).ListaItens;
            // Reselects the previous account; if it was filtered out, no item matches and the
            // selection ends up empty.
            contaOperacionalComboBox.SelectedValue = valorAtual;
            valorAtual = veiculoMaquinaComboBox.SelectedValue;
            // Same rule for vehicles, additionally excluding blocked ("B") ones and heading the
            // list with the placeholder.
            veiculoMaquinaComboBox.ItemsSource =
                (new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B" && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos),
                    "Não informado--------")).ListaItens;
            veiculoMaquinaComboBox.SelectedValue = valorAtual;
        }

        private void SafraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            ListaSafras listaSafras = new ListaSafras();
            listaSafras.ListaBaseTela.AbertaComoPopup = true;
            listaSafras.ListaBaseTela.ComboBoxRetornoPesquisa = safraComboBox;
            listaSafras.ListaBaseTela.TipoComboBoxItem = typeof(SafraItem);
            Popup popupCadastro = new Popup(listaSafras, Window.GetWindow(this));
            popupCadastro.ShowDialog();
            // Keeps the popup's choice while the crop list is rebuilt with the key-0 placeholder
            // first, as in the constructor.
            var valorAtual = safraComboBox.SelectedValue;
            var itens = new SafraItem().ListaItens;
            itens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            safraComboBox.ItemsSource = itens;
            safraComboBox.SelectedValue = valorAtual;
        }
    }
}
