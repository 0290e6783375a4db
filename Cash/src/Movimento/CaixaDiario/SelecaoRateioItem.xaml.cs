using System.Windows;
using System.Windows.Controls;
using Cash.Cadastro.InstituicaoFinanceira.Safra;
using Titanium;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// One row of the cash-book allocation window (SelecaoRateio): cost centre, operational account, vehicle or
    /// machine, harvest and value of a cash_caixa_diario_rateio. The cash book's twin of ContaCorrente's row: an
    /// entry ("E") allocates to revenue accounts, an exit to expense accounts.
    /// </summary>
    public partial class SelecaoRateioItem : System.Windows.Controls.StackPanel
    {
        public cash_caixa_diario_rateio Rateio { get; set; }
        private readonly cash_caixa_diario CaixaDiario;

        private string TipoReceitaDespesa { get { return CaixaDiario.tipo_movimento == "E" ? "R" : "D"; } }

        public SelecaoRateioItem(cash_caixa_diario_rateio rateio, cash_caixa_diario caixaDiario, bool somenteLeitura)
        {
            Rateio = rateio;
            CaixaDiario = caixaDiario;
            InitializeComponent();

            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.HABILITAR_VEICULOS) == "S")
                veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B", "Não informado--------").ListaItens;
            else
                veiculoMaquinaComboBox.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Collapsed;

            if (Login.NomeSistema.ToUpper().Contains("FARM"))
            {
                var safraItens = new SafraItem().ListaItens;
                safraItens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
                safraComboBox.ItemsSource = safraItens;
            }
            else
                safraComboBox.Visibility = safraPesquisaButton.Visibility = Visibility.Collapsed;

            if (somenteLeitura)
            {
                valorTextBox.defineEditavel(false);
                centroCustoPesquisaButton.Visibility = contaOperacionalPesquisaButton.Visibility = veiculoMaquinaPesquisaButton.Visibility = Visibility.Hidden;
                veiculoMaquinaComboBox.defineEditavel(false);
                safraComboBox.defineEditavel(false);
                safraPesquisaButton.Visibility = excluirButton.Visibility = Visibility.Collapsed;
                contaOperacionalComboBox.defineEditavel(false);
                centroCustoComboBox.defineEditavel(false);
            }
            DataContext = Rateio;

            centroCustoComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            contaOperacionalComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;
            veiculoMaquinaComboBox.SelectionChanged += AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas;

            // A new row starts on the first entry of each list.
            if (Rateio.codi_caixa_diario_rateio == 0)
            {
                if (centroCustoComboBox.SelectedIndex == -1 && centroCustoComboBox.Items.Count > 0)
                    Rateio.codi_centro_custo = (centroCustoComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                CentroDeCustosComboBox_OnSelectionChanged(null, null);
                if (contaOperacionalComboBox.SelectedIndex == -1 && contaOperacionalComboBox.Items.Count > 0)
                    Rateio.codi_conta_operacional = (contaOperacionalComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                if (veiculoMaquinaComboBox.SelectedIndex == -1 && veiculoMaquinaComboBox.Items.Count > 0)
                    Rateio.codi_veiculo_maquina = (veiculoMaquinaComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
                if (safraComboBox.SelectedIndex == -1 && safraComboBox.Items.Count > 0)
                    Rateio.codi_safra = (safraComboBox.Items[0] as ItemCaixaCombinacao).chaveNumerica;
            }
        }

        private void SelecaoRateioItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(null, null);
            var codigoContaOperacional = Rateio.codi_conta_operacional;
            var tipoReceitaDespesa = TipoReceitaDespesa;
            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == tipoReceitaDespesa, "").ListaItens;
            contaOperacionalComboBox.SelectedValue = codigoContaOperacional;
        }

        private void AtualizaVisibilidadeBotaoRateioTodosVeiculoMaquinas(object sender, SelectionChangedEventArgs e)
        {
            var selecaoRateio = Window.GetWindow(this) as SelecaoRateio;
            if (selecaoRateio == null) return;
            if (selecaoRateio.lancamentosPanel.Children.Count == 1 && !((selecaoRateio.lancamentosPanel.Children[0] as SelecaoRateioItem).centroCustoComboBox).IsReadOnly)
            {
                selecaoRateio.todosVeiculoMaquinaButton.Visibility =
                    Rateio.codi_caixa_diario_rateio == 0 && centroCustoComboBox.SelectedIndex >= 0 && contaOperacionalComboBox.SelectedIndex >= 0
                    && veiculoMaquinaComboBox.SelectedValue != null && veiculoMaquinaComboBox.SelectedValue.ToString() == "-1"
                        ? Visibility.Visible : Visibility.Hidden;
            }
        }

        private void ValorTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            valorTextBox.SelectAll();
        }

        private void SelecaoRateioItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Visible;
        }

        private void SelecaoRateioItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Hidden;
        }

        private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tipoReceitaDespesa = TipoReceitaDespesa;
            var codigoCentroDeCustos = Rateio.codi_centro_custo;
            var valorAtual = contaOperacionalComboBox.SelectedValue;
            contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == tipoReceitaDespesa
                && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos), "").ListaItens;
            contaOperacionalComboBox.SelectedValue = valorAtual;
            valorAtual = veiculoMaquinaComboBox.SelectedValue;
            veiculoMaquinaComboBox.ItemsSource = new VeiculoMaquinaItem(p => p.stat_veiculo_maquina != "B" && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == codigoCentroDeCustos),
                "Não informado--------").ListaItens;
            veiculoMaquinaComboBox.SelectedValue = valorAtual;
        }

        private void CentroDeCustosPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaCentroDeCustos();
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = centroCustoComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(CentroDeCustosItem);
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var tipoReceitaDespesa = TipoReceitaDespesa;
            var centroCustoAtual = Rateio.codi_centro_custo;
            var lista = new ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == tipoReceitaDespesa && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual));
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = contaOperacionalComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(ContaOperacionalItem);
            lista.ListaBaseTela.FiltroComboBoxItem = p => (p as cash_conta_operacional).nume_nivel_quarto != 0 && (p as cash_conta_operacional).tipo_natureza_conta == tipoReceitaDespesa && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == centroCustoAtual);
            lista.ListaBaseTela.ItemPesquisaValido = o =>
            {
                if ((o as cash_conta_operacional).nume_nivel_quarto != 0) return true;
                MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.");
                return false;
            };
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
        }

        private void VeiculoMaquinaPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaVeiculosMaquinasImobilizado();
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = veiculoMaquinaComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(VeiculoMaquinaItem);
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
            var valorAtual = veiculoMaquinaComboBox.SelectedValue;
            var itens = new VeiculoMaquinaItem().ListaItens;
            itens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            veiculoMaquinaComboBox.ItemsSource = itens;
            veiculoMaquinaComboBox.SelectedValue = valorAtual;
        }

        private void SafraPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var lista = new ListaSafras();
            lista.ListaBaseTela.AbertaComoPopup = true;
            lista.ListaBaseTela.ComboBoxRetornoPesquisa = safraComboBox;
            lista.ListaBaseTela.TipoComboBoxItem = typeof(SafraItem);
            new Popup(lista, Window.GetWindow(this)).ShowDialog();
            var valorAtual = safraComboBox.SelectedValue;
            var itens = new SafraItem().ListaItens;
            itens.Insert(0, new ItemCaixaCombinacao(null, 0, "Não informado--------"));
            safraComboBox.ItemsSource = itens;
            safraComboBox.SelectedValue = valorAtual;
        }
    }
}
