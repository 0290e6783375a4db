// Written (the file was missing): one allocation line of an issued cheque, as ChequesRecebidos/SelecaoRateioItem is for received ones.
using System;
using System.Windows;
using System.Windows.Controls;
using Titanium;
using Controles = Titanium.Controles;
using Utilitarios = Titanium.Utilitarios;

namespace Cash.Movimento.ChequesEmitidos
{
    public partial class SelecaoRateioItem : StackPanel
    {
        /// <summary>
        /// The allocation row this line edits; it is also the DataContext, so the combo boxes write
        /// their selections straight into it.
        /// </summary>
        public cash_cheque_proprio_rateio Rateio { get; set; }

        public SelecaoRateioItem(cash_cheque_proprio_rateio rateio, cash_cheque_proprio chequeProprio, bool somenteLeitura)
        {
            // Rateio is set before InitializeComponent because the XAML raises SelectionChanged on
            // the cost centre combo while loading, and that handler reads Rateio.
            Rateio = rateio;
            InitializeComponent();

            // The vehicle or machine column shows when the company parameter is "S" or the running
            // system is FROTA; items with status "B" are left out of the list.
            if (Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.PERMITE_EXIBIR_VEICULO_MAQUINA_ROTEIRO_VIAGEM) == "S" || Login.NomeSistema.ToUpper() == "FROTA")
                veiculoMaquinaComboBox.ItemsSource = new Titanium.Utilitarios.VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            else
            {
                veiculoMaquinaComboBox.Visibility = Visibility.Collapsed;
                veiculoMaquinaPesquisaButton.Visibility = Visibility.Collapsed;
            }

            // The harvest column only applies to FARMS; the hyphen is removed before comparing, so
            // "FARMS" and "FAR-MS" both match.
            if (Login.NomeSistema.Replace("-", "").ToUpper() != "FARMS")
            {
                safraComboBox.Visibility = Visibility.Collapsed;
                safraPesquisaButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                var itens = new Titanium.Utilitarios.SafraItem().ListaItens;
                // Key 0 is the "not informed" entry, so a row can be saved with no harvest.
                itens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, "Não informado--------"));
                safraComboBox.ItemsSource = itens;
            }

            // Read-only mode locks every field and hides the lookup and delete buttons; the
            // vehicle button is Hidden rather than Collapsed so the row keeps the same width as
            // editable rows.
            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                centroCustoPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility
                    = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
                veiculoMaquinaComboBox.defineEditavel(false);
                safraComboBox.defineEditavel(false);
                safraPesquisaButton.Visibility = Visibility.Collapsed;
                excluirButton.Visibility = Visibility.Collapsed;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }

            // The bindings resolve only from here, so the SelectedIndex checks below see whatever
            // the row already holds.
            DataContext = Rateio;

            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // A key of 0 marks a row that has not been saved yet; only such rows get defaults, so
            // stored values are never overwritten.
            if (Rateio.codi_cheque_proprio_rateio == 0)
            {
                // With nothing selected, the first item becomes the default, set through Rateio so
                // the binding moves the combo box to it.
                if (centroCustoComboBox.SelectedIndex == -1 && centroCustoComboBox.Items.Count > 0)
                    Rateio.codi_centro_custo = (centroCustoComboBox.Items[0] as Controles.ItemCaixaCombinacao).chaveNumerica;

                // Called here to fill the operating account and vehicle lists before their
                // defaults are chosen; without it the operating account combo is still empty and
                // gets no default.
                CentroDeCustosComboBox_OnSelectionChanged(null, null);

                if (contaOperacionalComboBox.SelectedIndex == -1 && contaOperacionalComboBox.Items.Count > 0)
                    Rateio.codi_conta_operacional = (contaOperacionalComboBox.Items[0] as Controles.ItemCaixaCombinacao).chaveNumerica;

                if (veiculoMaquinaComboBox.SelectedIndex == -1 && veiculoMaquinaComboBox.Items.Count > 0)
                    Rateio.codi_veiculo_maquina = (veiculoMaquinaComboBox.Items[0] as Controles.ItemCaixaCombinacao).chaveNumerica;

                if (safraComboBox.SelectedIndex == -1 && safraComboBox.Items.Count > 0)
                    Rateio.codi_safra = (safraComboBox.Items[0] as Controles.ItemCaixaCombinacao).chaveNumerica;
            }
        }

        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);

            if (!Login.UtilizaContabilidade)
                contabilidadeStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The "all vehicles" button appears only when the window holds a single row, that row is
        /// unsaved, a cost centre and an account are chosen, and the vehicle key is "-1".
        /// </summary>
        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(
            object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            var tela = Window.GetWindow(this) as SelecaoRateio;
            // Returns early while the row is not yet in a SelecaoRateio window, such as during
            // construction.
            if (tela == null) return;

            // With more than one row the button's visibility is left as it is.
            if (tela.lancamentosPanel.Children.Count == 1)
                if (Rateio.codi_cheque_proprio_rateio == 0 && centroCustoComboBox.SelectedIndex >= 0 && contaOperacionalComboBox.SelectedIndex >= 0
                    && veiculoMaquinaComboBox.SelectedValue != null && veiculoMaquinaComboBox.SelectedValue.ToString() == "-1")
                    tela.todosVeiculoMaquinaButton.Visibility = Visibility.Visible;
                else
                    tela.todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }

        private void ValorTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }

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
            var codiCentroCusto = Rateio.codi_centro_custo;
            // Lists only operating accounts whose nature is "R".
            var lista = new Titanium.Cadastro.ContaOperacional.ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == "R");

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof (Titanium.Utilitarios.ContaOperacionalItem);
            lista.ListaBaseTela.FiltroComboBoxItem = p =>
                                                     (p as cash_conta_operacional).nume_nivel_quarto != 0 && (p as cash_conta_operacional).tipo_natureza_conta == "R";
            // Accounts whose fourth level is 0 are groups and cannot take entries, so picking one
            // shows an alert and the choice is refused.
            lista.ListaBaseTela.ItemPesquisaValido = o =>
                                                       {
                                                           if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                                                           {
                                                               Controles.MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.",
                                                                                              Controles.CorFundo.VERMELHO, 0);
                                                               return false;
                                                           }
                                                           return true;
                                                       };
                                                       

            new Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();

        }

        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new Titanium.Cadastro.VeiculosMaquinasImobilizado.ListaVeiculosMaquinasImobilizado(null);

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoMaquinaComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof (Titanium.Utilitarios.VeiculoMaquinaItem);

            new Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();

            // The lookup may have added records, so the list is rebuilt and the previous selection
            // put back.
            object selectedValue = veiculoMaquinaComboBox.SelectedValue;
            var itens = new Titanium.Utilitarios.VeiculoMaquinaItem().ListaItens;
            itens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, "Não informado--------"));
            veiculoMaquinaComboBox.ItemsSource = itens;
            veiculoMaquinaComboBox.SelectedValue = selectedValue;
        }

        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new Titanium.Cadastro.CentroDeCustos.ListaCentroDeCustos();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof (Titanium.Utilitarios.CentroDeCustosItem);

            new Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            valorTextBox.SelectAll();
        }

        /// <summary>
        /// Reloads the account and vehicle lists, keeping each selection; a value that is no longer
        /// listed ends up unselected.
        /// </summary>
        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var codigo = Rateio.codi_centro_custo;
            var o = contaOperacionalComboBox.SelectedValue;

            contaOperacionalComboBox.ItemsSource =
                new Titanium.Utilitarios.ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == "R", "").ListaItens;

            contaOperacionalComboBox.SelectedValue = o;

            object selectedValue = veiculoMaquinaComboBox.SelectedValue;
            veiculoMaquinaComboBox.ItemsSource = new Titanium.Utilitarios.VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            veiculoMaquinaComboBox.SelectedValue = selectedValue;
        }

        private void SafraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new Cadastro.InstituicaoFinanceira.Safra.ListaSafras();

            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = safraComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof (Titanium.Utilitarios.SafraItem);

            new Controles.Popup(lista, Window.GetWindow(this)).ShowDialog();

            // Rebuilds the harvest list with the "not informed" entry first and restores the
            // selection, as on the vehicle lookup.
            var selectedValue = safraComboBox.SelectedValue;
            var itens = new Titanium.Utilitarios.SafraItem().ListaItens;
            itens.Insert(0, new Controles.ItemCaixaCombinacao(null, 0, "Não informado--------"));
            safraComboBox.ItemsSource = itens;
            safraComboBox.SelectedValue = selectedValue;
        }
    }
}
