using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ChequesEmitidos
{
    /// <summary>
    /// Interaction logic for SelecaoRateio.xaml
    /// </summary>
    public partial class SelecaoRateio
    {
        public event EventHandler SelecaoSucesso;
        public ObservableCollection<cash_cheque_proprio_rateio> Rateios { get; set; }
        public cash_cheque_proprio ChequeProprio;
        public decimal ValorARatear;
        public bool SomenteLeitura;

        public SelecaoRateio(Window owner, cash_cheque_proprio chequeProprio)
        {
            Owner = owner;
            ChequeProprio = chequeProprio;
            ValorARatear = 0;
            Rateios = new ObservableCollection<cash_cheque_proprio_rateio>();
            InitializeComponent();
            AtualizaTotais();
            SomenteLeitura = ChequeProprio.data_compensacao.EstaNullOuMinValue()
                             || ChequeProprio.cash_conta_pagar_pagamento.Any()
                             || ChequeProprio.stat_cancelado.EhVerdadeiro()
                             || ChequeProprio.stat_impresso.EhVerdadeiro();
            if (SomenteLeitura) todosVeiculoMaquinaButton.Visibility = Visibility.Collapsed;
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.MovimentarCentroCustoRateio) != "S")
            {
                veiculoMaquinaLabel.Visibility = Visibility.Collapsed;
            }



            if (ChequeProprio.cash_cheque_proprio_rateio.Count > 0)
            {

                foreach (var rateio in ChequeProprio.cash_cheque_proprio_rateio)
                {
                    Rateios.Add(rateio);
                    var itemRateio = new SelecaoRateioItem(rateio, ChequeProprio, SomenteLeitura);
                    itemRateio.excluirButton.Click += excluirButton_OnClick;
                    itemRateio.PreviewKeyDown += (o, args) =>
                    {
                        if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            excluirButton_OnClick(null, null);
                            args.Handled = true;
                        }
                    };
                    lancamentosPanel.Children.Add(itemRateio);

                    itemRateio.valorTextBox.LostFocus += (c, e) => {
                        AtualizaTotais();
                        if (ValorARatear < 0)
                        {
                            MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
                            itemRateio.Rateio.valo_rateio = 0;
                            AtualizaTotais();
                            itemRateio.centroCustoComboBox.Focus();
                        }
                    };
                    itemRateio.LostFocus += (c, e) => {
                        AtualizaTotais();
                    };
                    //último campo da linha
                    itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
                    {
                        if (args.NewFocus is TitaniumButton)
                        {
                            AtualizaTotais();
                            if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
                                novoRateioButton_Click(null, null);
                        }
                    };
                }

                AtualizaTotais();
            }
            else
            {
                novoRateioButton_Click(null, null);
            }

            if (!Owner.IsVisible) return;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            else if (e.Key == Key.Insert && novoRateioButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                novoRateioButton_Click(sender, e);
            }
            else if (e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;
                excluirButton_OnClick(sender, e);
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            if (Rateios.Any(Rateio => Rateio.codi_centro_custo == null
                                      || Rateio.codi_conta_operacional == null
                                      || Rateio.codi_veiculo_maquina == null))
            {
                MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO);
            }
            else SelecaoSucesso.Invoke(null, null);
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            OpacityMask = null;
            Opacity = 1;
        }

        private void AtualizaTotais()
        {
            valorContaLabel.Content = $"{ChequeProprio.valo_cheque_proprio:c}";
            valorRateadoLabel.Content = $"{Rateios.Sum(p => p.valo_rateio):c}";
            ValorARatear = Rateios != null ? ChequeProprio.valo_cheque_proprio.Value - Rateios.Sum(p => p.valo_rateio).Value : 0;
            valorARatearLabel.Content = $"{ValorARatear:c}";
            novoRateioButton.Visibility = ValorARatear == 0 ? Visibility.Hidden : Visibility.Visible;
        }

        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoRateioItem rateioExclusao = null;
            foreach (SelecaoRateioItem child in lancamentosPanel.Children)
            {
                if (child.indicadorImage.Visibility == Visibility.Visible)
                {
                    Rateios.Remove(child.Rateio);
                    rateioExclusao = child;
                }
            }
            if (rateioExclusao != null) lancamentosPanel.Children.Remove(rateioExclusao);

            AtualizaTotais();
        }

        private void novoRateioButton_Click(object sender, RoutedEventArgs e)
        {
            CriaNovoRateio(null);
        }

        /// <summary>
        /// Cria nova linha de rateio e associa os eventos necessários aos controles
        /// </summary>
        /// <param name="dadosRateio">Informe algum rateio caso queira que os combos sejam preenchidos</param>
        private void CriaNovoRateio(cash_cheque_proprio_rateio dadosRateio)
        {
            AtualizaTotais();
            var rateio = dadosRateio ?? new cash_cheque_proprio_rateio { valo_rateio = ValorARatear };
            Rateios.Add(rateio);
            var itemRateio = new SelecaoRateioItem(rateio, ChequeProprio, false);
            itemRateio.PreviewKeyDown += (o, args) =>
            {
                if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    excluirButton_OnClick(null, null);
                    args.Handled = true;
                }
            };
            itemRateio.excluirButton.Click += excluirButton_OnClick;
            lancamentosPanel.Children.Add(itemRateio);
            itemRateio.centroCustoComboBox.Focus();
            itemRateio.valorTextBox.LostFocus += (c, e) =>
            {
                AtualizaTotais();
                if (ValorARatear < 0)
                {
                    MensagemAlerta.Exibe($"{Login.UsuarioRegistrado.nome_usuario}, O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO);
                    itemRateio.Rateio.valo_rateio = 0;
                    AtualizaTotais();
                    itemRateio.valorTextBox.SelectAll();
                    itemRateio.valorTextBox.Focus();
                }
            };
            itemRateio.LostFocus += (c, e) => {
                AtualizaTotais();
            };
            //último campo da linha
            itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
            {
                if (args.NewFocus is TitaniumButton)
                {
                    AtualizaTotais();
                    if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
                        novoRateioButton_Click(null, null);
                }
            };
        }

        private void SelecaoRateio_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Rateios.Count > 0)
                ((SelecaoRateioItem)lancamentosPanel.Children[0]).centroCustoComboBox.Focus();
            else
                confirmarButton.Focus();

        }

        private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
            else if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (todosVeiculoMaquinaButton.Visibility == Visibility.Visible)
                {
                    TodosVeiculoMaquinaButton_OnClick(null, null);
                    e.Handled = true;
                }
            }
        }

        private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (todosVeiculoMaquinaButton.Visibility == Visibility.Hidden) return;
            if (lancamentosPanel.Children.Count == 0) return;
            var veiculosMaquinasPrimeiroRateio = (List<ItemCaixaCombinacao>)((SelecaoRateioItem)lancamentosPanel.Children[0]).veiculoMaquinaComboBox.ItemsSource;
            if (veiculosMaquinasPrimeiroRateio.Count == 0) return;
            veiculosMaquinasPrimeiroRateio.RemoveAt(0);
            var valor = ChequeProprio.valo_cheque_proprio;
            var centroCusto = (short?) ((SelecaoRateioItem) lancamentosPanel.Children[0]).centroCustoComboBox.SelectedValue;
            var contaOperacional = (short?) ((SelecaoRateioItem) lancamentosPanel.Children[0]).contaOperacionalComboBox
                .SelectedValue;
            Rateios.Clear();
            lancamentosPanel.Children.Clear();
            foreach (var veiculoMaquina in veiculosMaquinasPrimeiroRateio)
            {
                var rateio = new cash_cheque_proprio_rateio
                {
                    valo_rateio = Math.Round(valor.Value / veiculosMaquinasPrimeiroRateio.Count, 2, MidpointRounding.AwayFromZero),
                    codi_veiculo_maquina = veiculoMaquina.chaveNumerica,
                    codi_centro_custo = centroCusto,
                    codi_conta_operacional = contaOperacional
                };
                if (veiculoMaquina.Equals(veiculosMaquinasPrimeiroRateio.Last()) &&
                    Rateios.Sum(p => p.valo_rateio) + rateio.valo_rateio != ChequeProprio.valo_cheque_proprio)
                    rateio.valo_rateio -= (Rateios.Sum(p => p.valo_rateio) + rateio.valo_rateio - ChequeProprio.valo_cheque_proprio);
                CriaNovoRateio(rateio);
            }
            todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }
    }
}
