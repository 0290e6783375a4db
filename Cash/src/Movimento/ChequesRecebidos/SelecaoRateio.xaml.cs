/*
 * Splits a received cheque's value across allocation rows, each shown as a SelecaoRateioItem in
 * lancamentosPanel and held in Rateios in the same order. The constructor loads the cheque's
 * existing rows, or opens one row for the whole value. Every edit, add or delete runs
 * AtualizaTotais, which recomputes the remainder in ValorARatear and shows or hides the add
 * button. Rows can be added by button, by Insert, or on their own when focus leaves a
 * vehicle/machine combo with value still left. Confirming checks that each row has a cost center
 * and an operational account, then raises SelecaoSucesso.
 */
namespace Cash.Movimento.ChequesRecebidos
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Titanium.Controles;
    using Titanium;

    public partial class SelecaoRateio
    {
        /// <summary>
        /// The cheque being split; its valo_cheque is the total that the rows must reach.
        /// </summary>
        public cash_cheque_recebido ChequeRecebido;

        /// <summary>
        /// Remainder still to allocate: cheque value minus the sum of the rows. It goes negative
        /// when the rows exceed the cheque, and each value handler watches for that.
        /// </summary>
        public decimal ValorARatear;

        /// <summary>
        /// Allocation entries, added and removed together with their row controls in
        /// lancamentosPanel.
        /// </summary>
        public ObservableCollection<cash_cheque_recebido_rateio> Rateios
        {
            get; set;
        }

        /// <summary>
        /// Raised by confirmarButton_Click once every row has a cost center and an operational
        /// account; the window does not close itself here.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// Owner is set before InitializeComponent, and Rateios is created before it, because
        /// AtualizaTotais sums it right after.
        /// </summary>
        public SelecaoRateio(Window owner, cash_cheque_recebido chequeRecebido)
        {
            Owner = owner;
            ChequeRecebido = chequeRecebido;
            ValorARatear = 0;
            Rateios = new ObservableCollection<cash_cheque_recebido_rateio>();

            InitializeComponent();

            AtualizaTotais();

            // Existing rows are wired with the same handlers that CriaNovoRateio attaches, except
            // that a value over the limit returns focus to the cost center combo.
            if (ChequeRecebido.cash_cheque_recebido_rateio.Count > 0)
            {
                foreach (var rateio in ChequeRecebido.cash_cheque_recebido_rateio)
                {
                    Rateios.Add(rateio);
                    // The third argument is whether the cheque has a data_baixa value; rows
                    // created later always pass false.
                    var itemRateio = new SelecaoRateioItem(rateio, ChequeRecebido, ChequeRecebido.data_baixa.HasValue);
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

                    // When the value box loses focus, totals are recomputed. If the rows now
                    // exceed the cheque, this row's value is reset to 0.
                    itemRateio.valorTextBox.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();

                        if (ValorARatear < 0)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                                ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO, 0);

                            itemRateio.Rateio.valo_rateio = 0;
                            AtualizaTotais();
                            itemRateio.centroCustoComboBox.Focus();
                        }
                    };

                    itemRateio.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();
                    };

                    // When focus leaves the vehicle/machine combo for a TitaniumButton, a new row
                    // is opened for the remainder, as long as value is still left and this row has
                    // a value.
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
            }
            else
            {
                // With no saved rows, one row is created holding the whole cheque value, since
                // ValorARatear equals valo_cheque here.
                novoRateioButton_Click(null, null);
            }
        }

        /// <summary>
        /// Escape closes the window, Insert adds a row only while the add button is visible, and
        /// Ctrl+Delete deletes the selected row.
        /// </summary>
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
            // Moving focus to the button makes the field being edited lose focus, so its LostFocus
            // handlers update totals before the check runs.
            confirmarButton.Focus();
            if (Rateios.Any(Rateio => Rateio.codi_centro_custo == null || Rateio.codi_conta_operacional == null))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                    ", não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.", CorFundo.VERMELHO, 0);
                return;
            }

            // Raised with null sender and arguments; subscribers get no data beyond the public
            // fields.
            SelecaoSucesso(null, null);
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

        /// <summary>
        /// Refreshes all three labels and the remainder from scratch. Sum over nullable values
        /// skips nulls and gives 0 for an empty list, so .Value holds. Example: cheque 100.00 with
        /// rows 60.00 and 30.00 gives a remainder of 10.00, and the add button stays visible.
        /// </summary>
        private void AtualizaTotais()
        {
            valorContaLabel.Content = string.Format("{0:c}", ChequeRecebido.valo_cheque);

            valorRateadoLabel.Content = string.Format("{0:c}", Rateios.Sum(p => p.valo_rateio).Value);

            ValorARatear = Rateios != null ? ChequeRecebido.valo_cheque.Value - Rateios.Sum(p => p.valo_rateio).Value : 0;

            valorARatearLabel.Content = string.Format("{0:c}", ValorARatear);

            // The add button is hidden only when the remainder is exactly zero; a negative
            // remainder leaves it visible.
            novoRateioButton.Visibility = ValorARatear == 0 ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// A row whose indicator image is visible counts as selected, and its entry is dropped from
        /// Rateios.
        /// </summary>
        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoRateioItem linhaRateio = null;

            foreach (SelecaoRateioItem linha in lancamentosPanel.Children)
            {
                if (linha.indicadorImage.Visibility == Visibility.Visible)
                {
                    Rateios.Remove(linha.Rateio);
                    linhaRateio = linha;
                }
            }

            // The control is removed after the loop, because changing Children while enumerating
            // it would throw.
            if (linhaRateio != null) lancamentosPanel.Children.Remove(linhaRateio);

            AtualizaTotais();
        }

        private void novoRateioButton_Click(object sender, RoutedEventArgs e)
        {
            CriaNovoRateio(null);
        }

        /// <summary>
        /// Adds a row from the given data, or a blank one. Totals are refreshed first so that a
        /// blank row starts with the current remainder.
        /// </summary>
        private void CriaNovoRateio(cash_cheque_recebido_rateio dadosRateio)
        {
            AtualizaTotais();

            // Example: cheque 100.00 with one 70.00 row gives a new row preset to 30.00.
            var novoRateio = dadosRateio ?? new cash_cheque_recebido_rateio { valo_rateio = ValorARatear };

            Rateios.Add(novoRateio);
            var itemRateio = new SelecaoRateioItem(novoRateio, ChequeRecebido, false);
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
            // New rows take focus at the cost center combo, where entry starts.
            itemRateio.centroCustoComboBox.Focus();

            itemRateio.valorTextBox.LostFocus += (c, e) =>
            {
                AtualizaTotais();

                // Unlike loaded rows, an over-limit value here is reset to 0, selected and
                // refocused in the value box so it can be retyped.
                if (ValorARatear < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario +
                        ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.VERMELHO, 0);

                    itemRateio.Rateio.valo_rateio = 0;
                    AtualizaTotais();
                    itemRateio.valorTextBox.SelectAll();
                    itemRateio.valorTextBox.Focus();
                }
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
        }

        /// <summary>
        /// Focus starts at the first row's cost center when rows exist, otherwise on the confirm
        /// button.
        /// </summary>
        private void SelecaoRateio_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Rateios.Count > 0)
                ((SelecaoRateioItem)lancamentosPanel.Children[0]).centroCustoComboBox.Focus();
            else
                confirmarButton.Focus();
        }

        /// <summary>
        /// Preview handling lets F9 (confirm) and Ctrl+T (fill all vehicles/machines) work even
        /// while a row control has focus.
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
        }

        /// <summary>
        /// Replaces all rows with one row per vehicle/machine option, copying the first row's cost
        /// center and operational account, and splitting the cheque evenly. It runs only while its
        /// button is visible, and hides the button afterwards.
        /// </summary>
        private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (todosVeiculoMaquinaButton.Visibility == Visibility.Hidden) return;

            if (lancamentosPanel.Children.Count == 0) return;

            // The option list comes from the first row's combo ItemsSource, cast to
            // List<ItemCaixaCombinacao>.
            var template = ((List<ItemCaixaCombinacao>)((SelecaoRateioItem)lancamentosPanel.Children[0]).veiculoMaquinaComboBox.ItemsSource);

            if (template.Count == 0) return;

            // The first entry is removed from that same list instance before the split.
            template.RemoveAt(0);

            var valorCheque = ChequeRecebido.valo_cheque;
            var centroCusto = (short?)((SelecaoRateioItem)lancamentosPanel.Children[0]).centroCustoComboBox.SelectedValue;
            var contaOperacional = (short?)((SelecaoRateioItem)lancamentosPanel.Children[0]).contaOperacionalComboBox.SelectedValue;

            Rateios.Clear();
            lancamentosPanel.Children.Clear();

            // Each row gets the cheque value divided by the option count, rounded to cents with
            // midpoint away from zero.
            foreach (var veiculoMaquina in template)
            {
                var novoRateio = new cash_cheque_recebido_rateio
                {
                    valo_rateio = Math.Round(valorCheque.Value / template.Count, 2, MidpointRounding.AwayFromZero),
                    codi_veiculo_maquina = veiculoMaquina.chaveNumerica,
                    codi_centro_custo = centroCusto,
                    codi_conta_operacional = contaOperacional
                };

                var lastRatio = veiculoMaquina.Equals(template.Last());

                // The last row absorbs the rounding difference so the total equals the cheque.
                // Example: 100.00 over 3 gives 33.33 each; the first two sum to 66.66, 66.66 +
                // 33.33 = 99.99, so the last becomes 33.33 − (99.99 − 100.00) = 33.34.
                if (lastRatio)
                {
                    var somarubrica = Rateios.Sum(p => p.valo_rateio).Value;
                    var novoRatpos = novoRateio.valo_rateio;
                    var valorChequesoma = somarubrica + novoRatpos;
                    var valorChequesub = ChequeRecebido.valo_cheque;

                    if (valorChequesoma != valorChequesub)
                    {
                        novoRateio.valo_rateio = novoRateio.valo_rateio -
                                                 ((Rateios.Sum(p => p.valo_rateio).Value + novoRateio.valo_rateio) -
                                                  ChequeRecebido.valo_cheque);
                    }
                }

                // CriaNovoRateio adds each row to Rateios right away, so the last row's sum above
                // includes every earlier row.
                CriaNovoRateio(novoRateio);
            }

            todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;
        }
    }
}
