/*
 * Lets the user split a provision's valo_total into allocation rows, each shown as a
 * SelecaoRateioItem in lancamentosPanel. Rateios and the panel's children are kept in parallel:
 * every row added or removed touches both. AtualizaTotais turns them into the remaining amount
 * ValorARatear, which drives the labels, the new-row button and the value-box handlers that add a
 * row or reject an overshoot. Confirming checks the rows and raises SelecaoSucesso. The window
 * does not close itself when that succeeds. F9, Esc, Insert, Ctrl+Delete and Ctrl+T map to
 * confirm, cancel, new row, delete and spreading the total over every vehicle or machine.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using static Titanium.Login;

namespace Cash.Movimento.ContasPagarProvisao
{
    public partial class SelecaoRateio
    {
        /// <summary>
        /// Raised with null sender and arguments, and only after every check in
        /// confirmarButton_Click passes.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Its valo_total is the amount to split, and its existing rateio collection preloads the
        /// rows. New rows go only into Rateios, not into that collection.
        /// </summary>
        public cash_conta_pagar_provisao ContaPagarProvisao;
        /// <summary>
        /// Remaining amount, recomputed by AtualizaTotais: total 100 with rows 60 and 30 gives 10,
        /// and a negative value means the rows exceed the total.
        /// </summary>
        public decimal ValorARatear;

        public ObservableCollection<cash_conta_pagar_provisao_rateio> Rateios { get; set; }

        public SelecaoRateio(Window owner, cash_conta_pagar_provisao contaPagarProvisao)
        {
            Owner = owner;
            ContaPagarProvisao = contaPagarProvisao;
            ValorARatear = 0;
            Rateios = new ObservableCollection<cash_conta_pagar_provisao_rateio>();
            // Totals are computed only after InitializeComponent, because AtualizaTotais writes to
            // the labels it creates.
            InitializeComponent();
            AtualizaTotais();

            if (ContaPagarProvisao.cash_conta_pagar_provisao_rateio.Count > 0)
            {
                // Preloaded rows get the same wiring as CriaNovoRateio, with two differences. An
                // overshoot zeroes this row's value instead of removing the row. A positive
                // remainder calls novoRateioButton_Click directly instead of simulating Insert.
                foreach (var p in ContaPagarProvisao.cash_conta_pagar_provisao_rateio)
                {
                    Rateios.Add(p);
                    var itemRateio = new SelecaoRateioItem(p, ContaPagarProvisao, false);
                    itemRateio.excluirButton.Click += excluirButton_OnClick;
                    // Ctrl+Delete inside a row deletes through excluirButton_OnClick, which
                    // chooses rows by their visible indicator image, not by this row.
                    itemRateio.PreviewKeyDown += (o, args) => { if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) { excluirButton_OnClick(null, null); args.Handled = true; } };
                    lancamentosPanel.Children.Add(itemRateio);
                    itemRateio.valorTextBox.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();
                        // Over-allocation is undone by zeroing the row, and focus is moved back to
                        // the row's first enabled combo box.
                        if (ValorARatear < 0)
                        {
                            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO, 0);
                            itemRateio.Rateio.valo_rateio = 0;
                            AtualizaTotais();
                            if (itemRateio.centroCustoComboBox.IsEnabled)
                                itemRateio.centroCustoComboBox.Focus();
                            else
                                itemRateio.contaOperacionalComboBox.Focus();
                        }
                        else if (ValorARatear > 0)
                            novoRateioButton_Click(null, null);
                    };
                    itemRateio.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();
                    };

                    // Leaving the vehicle/machine combo for a button adds a row for the remainder,
                    // but only when this row already carries a value.
                    itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
                    {
                        if (args.NewFocus is TitaniumButton)
                        {
                            AtualizaTotais();
                            if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0) novoRateioButton_Click(null, null);
                        }
                    };
                }

                AtualizaTotais();
                // Focuses the last preloaded row.
                lancamentosPanel.Children[lancamentosPanel.Children.Count - 1].Focus();
            }
            else
            {
                // With no preloaded rows, the one new row is filled with the full total, because
                // Rateios is still empty.
                CriaNovoRateio(null);
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order: missing cost center or operational account, then a sum below
            // the total, then a zero codi_conta_radar when UtilizaContabilidade is set. A sum
            // above the total is not rejected here.
            if (Rateios.Any(Rateio => !Rateio.codi_centro_custo.HasValue || !Rateio.codi_conta_operacional.HasValue))
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO, 0);
            else if (Rateios?.Sum(p => p.valo_rateio) < ContaPagarProvisao.valo_total)
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", faça o Rateio da Provisão.", CorFundo.VERMELHO, 0);
            else if (UtilizaContabilidade && Rateios.Any(p => p.codi_conta_radar == 0))
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", por favor informe a Conta Contábil.", CorFundo.AMARELO, 0);
            else
                SelecaoSucesso.Invoke(null, null);
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e) { Close(); }

        private void Window_Activated(object sender, EventArgs e)
        {
            OpacityMask = null;
            Opacity = 1D;
        }

        private void AtualizaTotais()
        {
            valorContaLabel.Content = $"{ContaPagarProvisao.valo_total:c}";
            valorRateadoLabel.Content = $"{Rateios?.Sum(p => p.valo_rateio).Value:c}";
            // The ?? binds to the whole subtraction. Example: total 100 with rows 40 and 60 gives
            // 0, which hides novoRateioButton.
            ValorARatear = Rateios != null ? ContaPagarProvisao.valo_total.Value - Rateios?.Sum(p => p.valo_rateio).Value ?? 0 : 0;
            valorARatearLabel.Content = $"{ValorARatear:c}";
            novoRateioButton.Visibility = ValorARatear == 0 ? Visibility.Hidden : Visibility.Visible;
        }

        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoRateioItem itemSelecionado = null;
            // The visible indicator image marks the selected row.
            foreach (SelecaoRateioItem item in lancamentosPanel.Children)
            {
                if (item.indicadorImage.Visibility == Visibility.Visible)
                {
                    Rateios.Remove(item.Rateio);
                    itemSelecionado = item;
                }
            }

            if (itemSelecionado != null) lancamentosPanel.Children.Remove(itemSelecionado);

            AtualizaTotais();
        }

        private void novoRateioButton_Click(object sender, RoutedEventArgs e)
        {
            CriaNovoRateio(null);
        }

        /// <summary>
        /// A null argument creates a row prefilled with the current remainder, and AtualizaTotais
        /// runs first so that value is up to date. Otherwise the given row is used as is.
        /// </summary>
        private void CriaNovoRateio(cash_conta_pagar_provisao_rateio dadosRateio)
        {
            AtualizaTotais();
            var novoRateio = dadosRateio ?? new cash_conta_pagar_provisao_rateio { valo_rateio = ValorARatear };
            Rateios.Add(novoRateio);
            var itemRateio = new SelecaoRateioItem(novoRateio, ContaPagarProvisao, false);
            itemRateio.PreviewKeyDown += (o, args) => { if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) { excluirButton_OnClick(null, null); args.Handled = true; } };
            itemRateio.excluirButton.Click += excluirButton_OnClick;
            lancamentosPanel.Children.Add(itemRateio);
            itemRateio.valorTextBox.LostFocus += (c, e) =>
            {
                AtualizaTotais();
                // An overshoot on a new row removes the row from both the panel and Rateios rather
                // than zeroing it.
                if (ValorARatear < 0)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO, 0);
                    lancamentosPanel.Children.Remove(itemRateio);
                    Rateios.Remove(novoRateio);
                    AtualizaTotais();
                    if (itemRateio.centroCustoComboBox.IsEnabled)
                        itemRateio.centroCustoComboBox.Focus();
                    else
                        itemRateio.contaOperacionalComboBox.Focus();
                }

                // Runs even after a removal. The simulated Insert press reaches
                // SelecaoRateio_OnPreviewKeyDown, which adds a row only while novoRateioButton is
                // visible.
                if (ValorARatear > 0)
                    MouseKeyboardLibrary.KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Insert);
            };
            itemRateio.LostFocus += (c, e) =>
            {
                AtualizaTotais();
            };

            itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
            {
                if (args.NewFocus is TitaniumButton)
                {
                    AtualizaTotais();
                    if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0) novoRateioButton_Click(null, null);
                }
            };

            // Puts focus on the row just created.
            itemRateio.Focus();
        }

        /// <summary>
        /// Every shortcut is marked handled so the key goes no further.
        /// </summary>
        private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
            else if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                TodosVeiculoMaquinaButton_OnClick(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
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

        private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The first row's combo supplies the vehicle/machine list, and the first row's cost
            // center and operational account are copied to every generated row.
            if (todosVeiculoMaquinaButton.Visibility != Visibility.Visible) return;
            if (lancamentosPanel.Children.Count == 0) return;
            var listaVeiculosMaquinas = (List<ItemCaixaCombinacao>)(lancamentosPanel.Children[0] as SelecaoRateioItem).veiculoMaquinaComboBox.ItemsSource;
            if (listaVeiculosMaquinas.Count == 0) return;
            // Drops the list's first entry before the split, and the entry removed is not read
            // first.
            listaVeiculosMaquinas.RemoveAt(0);

            var valorRateio = (decimal)ContaPagarProvisao.valo_total;
            var codigoCentroCusto = (short?)(lancamentosPanel.Children[0] as SelecaoRateioItem).centroCustoComboBox.SelectedValue;
            var codigoContaOperacional = (short?)(lancamentosPanel.Children[0] as SelecaoRateioItem).contaOperacionalComboBox.SelectedValue;

            // Every current row is discarded before the even split.
            Rateios.Clear();
            lancamentosPanel.Children.Clear();
            foreach (var itemVeiculoMaquina in listaVeiculosMaquinas)
            {
                var novoRateio = new cash_conta_pagar_provisao_rateio
                {
                    valo_rateio = Math.Round(valorRateio / listaVeiculosMaquinas.Count, 2, MidpointRounding.AwayFromZero),
                    codi_veiculo_maquina = itemVeiculoMaquina.chaveNumerica,
                    codi_centro_custo = codigoCentroCusto,
                    codi_conta_operacional = codigoContaOperacional
                };
                // The last row absorbs the rounding difference. For total 100 and 3 items, each
                // share is 33.33. The first two sum to 66.66, which makes 99.99 with the third, so
                // the difference is -0.01 and the last row becomes 33.34.
                if (itemVeiculoMaquina.Equals(listaVeiculosMaquinas.Last()) && (Rateios.Sum(p => p.valo_rateio) + novoRateio.valo_rateio) != ContaPagarProvisao.valo_total)
                {
                    var diferencaRateio = Rateios.Sum(p => p.valo_rateio) + novoRateio.valo_rateio - ContaPagarProvisao.valo_total;
                    novoRateio.valo_rateio -= diferencaRateio;
                }
                CriaNovoRateio(novoRateio);
            }

            // Hidden afterwards, so the guard at the top stops the split from running again.
            todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }
    }
}
