/*
 * Edits one apportionment line of a receivable, binding a cash_conta_receber_rateio to combo boxes
 * for cost centre, operational account and vehicle/machine, plus a value box. The constructor
 * fills the lists and applies read-only mode. For a new line (key 0), it seeds the three codes
 * from the receivable's relationship, falling back to the first listed entries. Changing the cost
 * centre rebuilds the account and vehicle lists so they offer only entries whose default centre is
 * zero or equal to the chosen one. Search buttons open popups tied to the matching combo box, and
 * selection changes update a button on the hosting SelecaoRateio window.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Lógica interna para SelecaoRateioItem.xaml
    /// </summary>
    public partial class SelecaoRateioItem : System.Windows.Controls.StackPanel
    {
        /// <summary>
        /// The bound apportionment record. The constructor sets it and makes it the DataContext,
        /// and the handlers below read or write its codes directly.
        /// </summary>
        public cash_conta_receber_rateio Rateio { get; set; }

        public SelecaoRateioItem(cash_conta_receber_rateio rateio, cash_conta_receber contaReceber, bool somenteLeitura)
        {
            Rateio = rateio;

            InitializeComponent();

            // The vehicle/machine panel is shown only when the system name, upper-cased, equals
            // FROTA.
            if (Login.NomeSistema.ToUpper() == "FROTA") stackPanelVeiculoMaquina.Visibility = Visibility.Visible;

            // Initial lists: vehicles whose status is not "B", and accounts of nature "R" with a
            // nonzero fourth level. The cost-centre handler replaces both lists later.
            veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não Informado----------").ListaItens;

            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(
              p => (p.tipo_natureza_conta == "R" && p.nume_nivel_quarto != 0), "Nenhuma").ListaItens;

            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                contaOperacionalPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility =
                centroCustoPesquisaButton.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
                veiculoMaquinaComboBox.defineEditavel(false);
                excluirButton.Visibility = Visibility.Collapsed;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }
            DataContext = Rateio;
            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                contaOperacionalPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility =
                centroCustoPesquisaButton.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
                veiculoMaquinaComboBox.defineEditavel(false);
                excluirButton.Visibility = Visibility.Collapsed;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }

            // Any of the three selections can change whether the host window's
            // apply-to-all-vehicles button should show.
            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // Defaults are filled only for a record without a key, so saved lines keep their
            // stored codes.
            if (Rateio.codi_conta_receber_rateio == 0)
            {
                if (contaReceber.geral_relacionamento != null)
                {
                    Rateio.codi_centro_custo = contaReceber.geral_relacionamento.codi_centro_custo;
                    Rateio.codi_conta_operacional = contaReceber.geral_relacionamento.codi_conta_operacional;
                    Rateio.codi_veiculo_maquina = contaReceber.geral_relacionamento.codi_veiculo_maquina;
                }

                // The first listed cost centre is used only when the relationship did not supply
                // one.
                if (Rateio.codi_centro_custo.EstaNuloOuZero() && centroCustoComboBox.Items.Count > 0) Rateio.codi_centro_custo = (centroCustoComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;

                // Called with null arguments so the account and vehicle lists are filtered by the
                // cost centre just chosen, and an account is proposed if none is set.
                CentroDeCustosComboBox_OnSelectionChanged(null, null);

                // This fallback runs after the lists were rebuilt, so its first item comes from
                // the centre-filtered vehicle list.
                if (Rateio.codi_veiculo_maquina.EstaNuloOuZero() && veiculoMaquinaComboBox.Items.Count > 0) Rateio.codi_veiculo_maquina = (veiculoMaquinaComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
            }

            // Delete is offered only in editable mode and only for records that already have a
            // key.
            excluirButton.Visibility = !somenteLeitura && Rateio.codi_conta_receber_rateio > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Repeated on load because during construction the control is not yet inside a window,
            // so Window.GetWindow returns null and the check returns early.
            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);
            if (!Login.UtilizaContabilidade) contabilidadeStackPanel.Visibility = Visibility.Collapsed;
        }

        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // Acts only when hosted in a SelecaoRateio window.
            var selecaoRateio = Window.GetWindow(this) as SelecaoRateio;
            if (selecaoRateio == null) return;

            // Only a host holding exactly one line is updated. With more lines, the button keeps
            // whatever visibility it had.
            if (selecaoRateio.lancamentosPanel.Children.Count == 1)
                if (
                    Rateio.codi_conta_receber_rateio == 0 &&
                    centroCustoComboBox.SelectedIndex >= 0 &&
                    contaOperacionalComboBox.SelectedIndex >= 0 &&
                    veiculoMaquinaComboBox.SelectedValue != null &&
                    veiculoMaquinaComboBox.SelectedValue.ToString() == "-1"
                )
                    selecaoRateio.todosVeiculoMaquinaButton.Visibility = Visibility.Visible;
                else
                    selecaoRateio.todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// The indicator image marks the focused row, and LostFocus hides it again.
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
            // The centre is captured once, so both filters use the centre chosen when the button
            // was clicked. An account passes when its nature is "R" and its default centre is zero
            // or equal to it. For example, with centre 5, defaults 0 and 5 pass and 7 does not.
            var centroCustoAtual = Rateio.codi_centro_custo;
            var listaContasOperacionais = new ListaContaOperacional(p => (((cash_conta_operacional)p).tipo_natureza_conta == "R" &&
            (((cash_conta_operacional)p).codi_centro_custo_padrao != 0 ? ((cash_conta_operacional)p).codi_centro_custo_padrao == centroCustoAtual : true)))
            {
                // The popup list also shows group accounts, but the combo filter additionally
                // requires a nonzero fourth level, and ItemPesquisaValido refuses a group pick.
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaOperacionalComboBox,
                    TipoComboBoxItem = typeof(ContaOperacionalItem),
                    FiltroComboBoxItem = p => (p as cash_conta_operacional).nume_nivel_quarto != 0 && ((cash_conta_operacional)p).tipo_natureza_conta == "R" && (((cash_conta_operacional)p).codi_centro_custo_padrao != 0 ? ((cash_conta_operacional)p).codi_centro_custo_padrao == centroCustoAtual : true),
                    ItemPesquisaValido = o =>
                    {

                        // A zero fourth level marks a group account, so the alert is shown and
                        // false is returned to refuse the choice.
                        if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                        {
                            MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo e, portanto não aceita lançamentos.");
                            return false;
                        }
                        return true;
                    }
                }
            };

            // ShowDialog blocks until the popup closes, with the window holding this row as owner.
            new Popup(listaContasOperacionais, Window.GetWindow(this)).ShowDialog();
        }

        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaVeiculos = new ListaVeiculosMaquinasImobilizado(p => (p as geral_veiculo_maquina).stat_veiculo_maquina != "B")
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = veiculoMaquinaComboBox,
                    TipoComboBoxItem = typeof(VeiculoMaquinaItem)
                }
            };
            new Popup(listaVeiculos, Window.GetWindow(this)).ShowDialog();

            // The selected value is saved before the list is replaced and restored afterwards,
            // because replacing ItemsSource can clear the selection.
            var valorSelecionado = veiculoMaquinaComboBox.SelectedValue;

            // This rebuilt list filters only on status and has an empty placeholder text, unlike
            // the constructor and cost-centre lists.
            veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "").ListaItens;

            veiculoMaquinaComboBox.SelectedValue = valorSelecionado;

        }

        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var listaCentroDeCustos = new ListaCentroDeCustos
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = centroCustoComboBox,
                    TipoComboBoxItem = typeof(CentroDeCustosItem)
                }
            };

            new Popup(listaCentroDeCustos, Window.GetWindow(this)).ShowDialog();
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            valorTextBox.SelectAll();
        }

        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The centre is read from the bound record, not from the combo box.
            var codigoCentroDeCustos = Rateio.codi_centro_custo;

            // The current account selection is kept so it can be written back after the list is
            // replaced.
            var itemConta = contaOperacionalComboBox.SelectedValue;

            var cods = new ContaOperacionalItem(
                   p => (p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == "R" && (p.codi_centro_custo_padrao != 0 ? p.codi_centro_custo_padrao == codigoCentroDeCustos : true)),
                   "").ListaItens;

            // With no account on the record, the first entry whose text contains "VENDA" is
            // proposed. If none matches, itemConta becomes null and the record is left as it is.
            if (Rateio.codi_conta_operacional.EstaNuloOuZero()) itemConta = cods.FirstOrDefault(p => p.texto.Contains("VENDA"));

            contaOperacionalComboBox.ItemsSource = cods;

            // The key is written back only when the kept or proposed value is a combo item. Any
            // other value leaves the record's account unchanged.
            if (itemConta is ItemCaixaCombinacao) Rateio.codi_conta_operacional = (itemConta as ItemCaixaCombinacao).chaveNumerica;

            var valCombo = veiculoMaquinaComboBox.SelectedValue;

            // Vehicles are limited like accounts: status not "B", and default centre zero or equal
            // to the chosen centre. The earlier selection is restored after the swap.
            veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B" && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos), "Não Informado----------").ListaItens;

            veiculoMaquinaComboBox.SelectedValue = valCombo;
        }

        private void contaOperacionalComboBox_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            // When the bound account is a nonzero code, its codi_conta_radar is copied from the
            // database. A zero or null code skips the lookup, and an account that is not found
            // leaves the current value.
            if (!Rateio.codi_conta_operacional.EstaNuloOuZero())
            {
                // A new context is opened and disposed for each lookup.
                using (var db = new TitaniumEntidades(Login.ConexaoStringTitanium))
                {
                    var conta = db.cash_conta_operacional.FirstOrDefault(p => p.codi_conta_operacional == Rateio.codi_conta_operacional);

                    if (conta != null) Rateio.codi_conta_radar = conta.codi_conta_radar;
                }
            }

        }
    }
}
