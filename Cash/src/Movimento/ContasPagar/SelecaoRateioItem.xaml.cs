/*
 * Edits one allotment (rateio) row of a payable, bound through DataContext to the entity passed to
 * the constructor. The constructor hides the vehicle, safra and accounting fields according to a
 * company parameter, the system name and the login. For a rateio whose key is zero, it fills
 * defaults from the favoured relationship and from the first combo items. A collection wallet
 * (carteira) with an exclusive cost center then overrides and locks that field. Changing the cost
 * center rebuilds the operational account and vehicle lists filtered by it, and search buttons
 * open popups that write back into the combos.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Cadastro.InstituicaoFinanceira.Safra;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Input.Key;
using Image = System.Windows.Controls.Image;

namespace Cash.Movimento.ContasPagar
{
    public partial class SelecaoRateioItem
    {
        public cash_conta_pagar_rateio Rateio { get; set; }

        public SelecaoRateioItem(cash_conta_pagar_rateio rateio, cash_conta_pagar contaPagar, Boolean somenteLeitura)
        {
            Rateio = rateio;

            InitializeComponent();

            // The vehicle list is filled only when the company parameter is "S"; otherwise the
            // panel is collapsed and the combo keeps whatever source the markup gave it.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.ExibirVeiculoMaquinaNoAplicar) == "S")
            {

                veiculoMaquinaComboBox.ItemsSource =

                            new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            }
            else veiculoMaquinaStackPanel.Visibility = Visibility.Collapsed;

            #region Controle safra

            // Hyphens are stripped and case ignored, so "Farms" or "FAR-MS" both show the safra
            // panel.
            if (Login.NomeSistema.Replace("-","").ToUpper() != "FARMS")
            {
                safraStackPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                var safras = new SafraItem().ListaItens;
                // The placeholder with key 0 goes first so that the default taken from Items[0]
                // for a new rateio means "not informed".
                safras.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));

                safraComboBox.ItemsSource = safras;
            }

            #endregion


            // With both optional panels hidden, the remaining two combos are widened to use the
            // freed space.
            if (veiculoMaquinaStackPanel.Visibility != Visibility.Visible && safraStackPanel.Visibility != Visibility.Visible)
            {
                centroCustoComboBox.Width = contaOperacionalComboBox.Width = 650;
            }

            if (!Login.UtilizaContabilidade)
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;

            // Read-only mode disables the editors and hides every search button and the delete
            // button, but the row can still receive focus and highlight.
            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);

                centroCustoPesquisaButton.Visibility =
                    contaOperacionalPesquisaButton.Visibility =
                    veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;

                veiculoMaquinaComboBox.defineEditavel(false);
                safraComboBox.defineEditavel(false);
                safraPesquisaButton.Visibility = Visibility.Hidden;

                excluirButton.Visibility = Visibility.Hidden;

                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }

            DataContext = Rateio;

            // All three selections feed the same check that shows or hides the parent window's
            // "all vehicles" button.
            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // Defaults are applied only when the rateio key is zero; rows loaded with a key keep
            // their stored values.
            if (Rateio.codi_conta_pagar_rateio == 0)
            {
                if (contaPagar.tipo_favorecido == "R")
                {
                    // First throws if no relationship matches the payable's codi_relacionamento,
                    // so a payable of type "R" needs that record.
                    var relacionamento = new CashEntidades(Login.ConexaoStringCash).geral_relacionamento.First(
                        p => p.codi_relacionamento == contaPagar.codi_relacionamento);

                    if (relacionamento.codi_centro_custo.HasValue)
                        Rateio.codi_centro_custo = relacionamento.codi_centro_custo.Value;

                    if (relacionamento.codi_conta_operacional.HasValue)
                        Rateio.codi_conta_operacional = relacionamento.codi_conta_operacional.Value;

                    if (relacionamento.codi_veiculo_maquina.HasValue)
                        Rateio.codi_veiculo_maquina = relacionamento.codi_veiculo_maquina.Value;

                }

                // The cost center default must be set and the dependent lists rebuilt before the
                // account and vehicle defaults, so those take Items[0] from lists already filtered
                // by this cost center.
                if (centroCustoComboBox.SelectedIndex == -1 && centroCustoComboBox.Items.Count > 0)
                    Rateio.codi_centro_custo = (centroCustoComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                CentroDeCustosComboBox_OnSelectionChanged(null, null);

                if (contaOperacionalComboBox.SelectedIndex == -1 && contaOperacionalComboBox.Items.Count > 0)
                    Rateio.codi_conta_operacional = (contaOperacionalComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;

                if (veiculoMaquinaComboBox.SelectedIndex == -1 && veiculoMaquinaComboBox.Items.Count > 0)
                    Rateio.codi_veiculo_maquina = (veiculoMaquinaComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;


                #region ControlaSafra

                // In FARMS systems Items[0] is the key-0 placeholder inserted above, so a new
                // rateio starts with no safra.
                if (safraComboBox.SelectedIndex == -1 && safraComboBox.Items.Count > 0)
                    Rateio.codi_safra = (safraComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;

                #endregion
            }

            // This runs for new and existing rateios alike, so an exclusive cost center on the
            // wallet always replaces the stored or defaulted one.
            var carteira = new CashEntidades(Login.ConexaoStringCash).cash_carteira_cobranca.FirstOrDefault(p=>p.codi_carteira_cobranca == contaPagar.codi_carteira_cobranca);

            if (carteira != null)
                if (!GerenciadorObjetos.EstaNuloOuZero(carteira.codi_centro_custo_exclusivo))
                {
                    Rateio.codi_centro_custo = carteira.codi_centro_custo_exclusivo;
                    // Both the combo and its search button are disabled, and focus moves to the
                    // account, which the Loaded handler repeats by checking IsEnabled.
                    centroCustoComboBox.IsEnabled = centroCustoPesquisaButton.IsEnabled = false;
                    contaOperacionalComboBox.Focus();
                }

        }

        /// <summary>
        /// Runs once the control is in a window; the constructor's calls to the visibility check
        /// return early because Window.GetWindow finds no window yet.
        /// </summary>
        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!Login.UtilizaContabilidade)
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;

            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);

            if (centroCustoComboBox.IsEnabled) centroCustoComboBox.Focus();

            else contaOperacionalComboBox.Focus();

            // When the rateio's payable key is zero, a Return key press is simulated right after
            // loading.
            if (Rateio.codi_conta_pagar == 0)
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
        }

        private void SelecaoRateioItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Visible;
            Background = Brushes.MediumSeaGreen;
        }

        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // Only a SelecaoRateio host is handled; any other window, or none, leaves the button
            // untouched.
            var window = Window.GetWindow(this) as SelecaoRateio;
            if (window == null) return;

            // The else belongs to the inner if, so with more than one row in the panel the button
            // keeps its current visibility. It shows only for a single new row with cost center
            // and account chosen and vehicle value "-1".
            if (window.lancamentosPanel.Children.Count == 1)
                if (Rateio.codi_conta_pagar_rateio == 0 &&
                     centroCustoComboBox.SelectedIndex >= 0 &&
                     contaOperacionalComboBox.SelectedIndex >= 0 &&
                     veiculoMaquinaComboBox.SelectedValue != null &&
                     veiculoMaquinaComboBox.SelectedValue.ToString() == "-1")
                    window.todosVeiculoMaquinaButton.Visibility = Visibility.Visible;

                else
                    window.todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }

        private void SelecaoRateioItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Hidden;
            Background = Brushes.Transparent;
        }

        private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The cost center is captured at click time; both filters below keep debit ("D")
            // accounts whose default cost center is 0 or this one, e.g. with 5 an account tied to
            // 7 is excluded.
            var centroCustoAtual = Rateio.codi_centro_custo;

            var lista = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == "D" &&
                       ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 ||
                        (p as cash_conta_operacional).codi_centro_custo_padrao == (centroCustoAtual)))
            { ListaBaseTela =
              {
                  AbertaComoPopup = true,
                  ComboBoxRetornoPesquisa = contaOperacionalComboBox,
                  TipoComboBoxItem = typeof (ContaOperacionalItem),
                  FiltroComboBoxItem =
                      p =>
                      (p as cash_conta_operacional).nume_nivel_quarto != 0 &&
                      (p as cash_conta_operacional).tipo_natureza_conta == "D" &&
                      ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 ||
                       (p as cash_conta_operacional).codi_centro_custo_padrao ==
                       (centroCustoAtual)),
                  ItemPesquisaValido =
                      o =>
                      {
                          // The popup lists group accounts (fourth level 0) but refuses them on
                          // selection with a warning, while the combo filter leaves them out.
                          if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                          {
                              MensagemAlerta.Exibe(
                                  Login.UsuarioRegistrado.nome_usuario +
                                  ", a conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.",
                                  CorFundo.LARANJA);
                              return false;
                          }

                          return true;
                      }}};

            var janela = new Popup(lista, Window.GetWindow(this));

            janela.ShowDialog();
        }

        /// <summary>
        /// After the popup closes, the list is rebuilt with a parameterless VeiculoMaquinaItem, so
        /// the status and cost center filters used elsewhere are not applied here.
        /// </summary>
        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaVeiculosMaquinasImobilizado();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoMaquinaComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(VeiculoMaquinaItem);

            var janela = new Popup(lista, Window.GetWindow(this));

            janela.ShowDialog();

            // Read after ShowDialog so it holds the vehicle the popup wrote back, which is
            // reselected once the list is rebuilt.
            var value = veiculoMaquinaComboBox.SelectedValue;

            var itens = new VeiculoMaquinaItem().ListaItens;
            itens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            veiculoMaquinaComboBox.ItemsSource = itens;

            veiculoMaquinaComboBox.SelectedValue = value;
        }

        /// <summary>
        /// The list is not rebuilt here; a new selection raises the cost center handler, which
        /// refreshes the dependent combos.
        /// </summary>
        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaCentroDeCustos();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);

            var janela = new Popup(lista, Window.GetWindow(this));

            janela.ShowDialog();
        }

        /// <summary>
        /// Filters by the rateio's stored cost center, not the combo, which also lets the
        /// constructor call it with null arguments after setting the default. Each dependent
        /// combo's selected value is saved and restored around the rebuild; a value missing from
        /// the filtered list ends up unselected.
        /// </summary>
        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var codigoCentroDeCustos = Rateio.codi_centro_custo;

            //Atualiza combo Contas Operacionais
            var value = contaOperacionalComboBox.SelectedValue;

            // The empty text passed here contrasts with the "Não informado" placeholder text given
            // to the vehicle list below.
            contaOperacionalComboBox.ItemsSource =
                                  new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 &&
                                                                   p.tipo_natureza_conta == "D" &&
                                                                   (p.codi_centro_custo_padrao == 0 ||
                                                                    p.codi_centro_custo_padrao == (codigoCentroDeCustos)), "").ListaItens;

            contaOperacionalComboBox.SelectedValue = value;

            //Atualiza combo Veículos
            var valor_veiculo = veiculoMaquinaComboBox.SelectedValue;

            veiculoMaquinaComboBox.ItemsSource =
                                new VeiculoMaquinaItem(
                                    p =>
                                    p.stat_veiculo_maquina != "B" &&
                                    (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos),
                                    "Não informado--------").ListaItens;

            veiculoMaquinaComboBox.SelectedValue = valor_veiculo;
        }

        /// <summary>
        /// Same popup-then-rebuild pattern as the vehicle search, keeping the key-0 placeholder
        /// first and reselecting the value the popup returned.
        /// </summary>
        private void SafraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaSafras();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = safraComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(SafraItem);

            var janela = new Popup(lista, Window.GetWindow(this));

            janela.ShowDialog();

            var value = safraComboBox.SelectedValue;

            var safras = new SafraItem().ListaItens;
            safras.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));

            safraComboBox.ItemsSource = safras;

            safraComboBox.SelectedValue = value;
        }

        /// <summary>
        /// Raised when the account binding pushes a value into the rateio; it copies that account's
        /// codi_conta_radar, skipping null or zero accounts and leaving the value unchanged if no
        /// account is found.
        /// </summary>
        private void contaOperacionalComboBox_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (GerenciadorObjetos.EstaNuloOuZero(Rateio.codi_conta_operacional)) return;

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var contaOperacional = entidade.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == Rateio.codi_conta_operacional);

                if (contaOperacional != null) Rateio.codi_conta_radar = contaOperacional.codi_conta_radar;
            }
        }
    }
}
