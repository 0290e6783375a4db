/*
 * Dialog that splits a receivable's net value (valo_liquido) across allocation rows, each a
 * SelecaoRateioItem in lancamentosPanel whose entity is also kept in Rateios. AtualizaTotais is
 * the shared recalculation: it derives ValorARatear, the amount still unallocated, and shows or
 * hides the new-row button, and edits, focus changes, adds and deletes call it. The constructor
 * builds rows for stored allocations, while CriaNovoRateio adds later rows, starting each one at
 * the amount left. Finalizing checks required fields and raises SelecaoSucesso, and Ctrl+T
 * replaces all rows with an even split over the vehicle/machine options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Data.Entity;

namespace Cash.Movimento.ContasReceber
{
	/// <summary>
    /// Dados da Seleção do Rateio
	/// </summary>
	public partial class SelecaoRateio : System.Windows.Window
	{
        public event EventHandler SelecaoSucesso;
        public cash_conta_receber ContaReceber;
        /// <summary>
        /// Net value minus the sum of all rows, refreshed only by AtualizaTotais; a negative value
        /// means the rows exceed the receivable.
        /// </summary>
        public decimal ValorARatear;
        /// <summary>
        /// Totals and validation read this collection, not the panel, so every row added to
        /// lancamentosPanel also adds its entity here.
        /// </summary>
        public ObservableCollection<cash_conta_receber_rateio> Rateios { get; set; }

        public SelecaoRateio(Window owner, cash_conta_receber contaReceber)
        {
            Owner = owner;
            ContaReceber = contaReceber;
            ValorARatear = 0;
            Rateios = new ObservableCollection<cash_conta_receber_rateio>();
            
            InitializeComponent();

            //Exibe o veículo/máquina apenas se o sistema for Frota
            if (Login.NomeSistema.ToUpper() == "FROTA") labelVeiculoMaquina.Visibility = Visibility.Visible;
            
            // Totals are computed first so the labels show the net value, with nothing allocated,
            // before any row exists.
            AtualizaTotais();

            //Cria uma linha para cada rateio atrelado
            if (ContaReceber.cash_conta_receber_rateio.Count > 0)
            {
                foreach (cash_conta_receber_rateio rateio in ContaReceber.cash_conta_receber_rateio)
                {
                    Rateios.Add(rateio);

                    // Rows for stored allocations pass whether the receivable already has
                    // recebimento records; rows created later pass false.
                    SelecaoRateioItem itemRateio = new SelecaoRateioItem(rateio, ContaReceber, ContaReceber.cash_conta_receber_recebimento.Any()) ;
                    itemRateio.excluirButton.Click += excluirButton_OnClick;
                    itemRateio.PreviewKeyDown += (o, args) =>
                    {
                        if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            excluirButton_OnClick(null,null);
                            args.Handled = true;
                        }
                    };
                    lancamentosPanel.Children.Add(itemRateio);
                
                //Eventos

                //Para não permitir que o rateio seja maior que o previsto, será utilizado o LostFocus
                    itemRateio.valorTextBox.LostFocus += ((o, e) =>
                    {
                        AtualizaTotais();

                        // Over-allocation check on leaving the value box: with net 100.00, another
                        // row at 70.00 and this one at 50.00, ValorARatear becomes -20.00, so this
                        // row is reset to 0 and the remainder returns to 30.00.
                        if (ValorARatear < 0)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.",
                                        CorFundo.VERMELHO);
                            itemRateio.Rateio.valo_rateio = 0;
                            AtualizaTotais();
                            itemRateio.centroCustoComboBox.Focus();
                        }
                    });
                 
                    itemRateio.LostFocus += ((c, e) =>
                    {
                        AtualizaTotais();
                    });
                    
                //Aciona o botão novo
                    itemRateio.veiculoMaquinaComboBox.LostKeyboardFocus += (o, args) =>
                    {
                        // When focus leaves the vehicle/machine box for a TitaniumButton, and both
                        // the remainder and this row's value are positive, a new row is added
                        // holding the remainder.
                        if (args.NewFocus is TitaniumButton)
                        {
                            AtualizaTotais();

                            if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
                                novoRateioButton_Click(null,null);
                        }
                    };
                }
                
                AtualizaTotais();
            }
            else
            {
                // With no stored allocations, one row is created at once, pre-filled with the full
                // net value.
                novoRateioButton_Click(null, null);
            }

            // Hides the new-row button after construction, overriding the visibility
            // AtualizaTotais last set; the next recalculation shows it again if the remainder is
            // non-zero.
            novoRateioButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Escape closes, Ctrl+Delete removes the selected row, and Insert adds a row only while
        /// the new-row button is visible.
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

        /// <summary>
        /// Succeeds only when every row has a cost centre and an operating account and, while the
        /// vehicle/machine label is visible (Frota only), a vehicle/machine as well; otherwise it
        /// shows an alert and returns.
        /// </summary>
        private void finalizarButton_Click(object sender, RoutedEventArgs e)
        {
            //Verifica se todos os campos obrigatórios foram preenchidos
            if (Rateios.Any(Rateio=> !Rateio.codi_centro_custo.HasValue || !Rateio.codi_conta_operacional.HasValue))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não é possível prosseguir pois nem todas as contas operacionais, máquinas ou centros de custos foram selecionados. Por favor, verifique.",
                                        CorFundo.VERMELHO);
                return;
            }

            //Verifica se todos os campos obrigatórios foram preenchidos
            if (labelVeiculoMaquina.Visibility == Visibility.Visible && Rateios.Any(Rateio=> !Rateio.codi_veiculo_maquina.HasValue))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Falta informar o Rateio p/ Veículo/Máquina.",
                                        CorFundo.VERMELHO);
                finalizarButton.Focus();
                return;
            }
            
            // Raised only when subscribed; the dialog itself stays open here.
            if(SelecaoSucesso != null) SelecaoSucesso(null,null);
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AtualizaTotais()
        {
            valorContaLabel.Content = $"{ContaReceber.valo_liquido:c}";
            // Sum over the nullable values ignores rows that have no value.
            valorRateadoLabel.Content = $"{Rateios.Sum(p=>p.valo_rateio)??0:c}";

            // Example: net 500.00 with rows of 200.00 and 150.00 leaves 150.00; a null net value
            // counts as zero.
            ValorARatear = Rateios != null ? (ContaReceber.valo_liquido??0) - (Rateios.Sum(p => p.valo_rateio)??0) : 0;

            valorARatearLabel.Content = $"{ValorARatear:c}";

            // The new-row button shows whenever the remainder is non-zero, negative values
            // included.
            novoRateioButton.Visibility = ValorARatear == 0 ? Visibility.Hidden : Visibility.Visible;
        }

        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoRateioItem selecionado = null;

            // A row counts as selected when its indicatorImage is visible, and the entity of each
            // such row is removed from Rateios.
            foreach (SelecaoRateioItem linha in lancamentosPanel.Children)
            {
                if (linha.indicadorImage.Visibility == Visibility.Visible)
                {
                    Rateios.Remove(linha.Rateio);
                    selecionado = linha;
                }
            }

            if (selecionado != null) lancamentosPanel.Children.Remove(selecionado);

            AtualizaTotais();
        }

        private void novoRateioButton_Click(object sender, RoutedEventArgs e)
        {
            CriaNovoRateio(null);
        }

        private void CriaNovoRateio(cash_conta_receber_rateio dadosRateio)
        {
            // Totals are refreshed first because a fresh row takes ValorARatear as its starting
            // value.
            AtualizaTotais();

            cash_conta_receber_rateio rateio = dadosRateio;
            // A supplied entity is used as given, as the even split requires; otherwise the row
            // starts at the remainder, e.g. 150.00 when 350.00 of 500.00 is already allocated.
            if (dadosRateio == null)
            {
                rateio = new cash_conta_receber_rateio() {valo_rateio = ValorARatear};
                rateio.valo_rateio = ValorARatear;
            }

            Rateios.Add(rateio);

            SelecaoRateioItem itemRateio = new SelecaoRateioItem(rateio, ContaReceber,false);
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

            //Foca o combo de centro de custo
            itemRateio.centroCustoComboBox.Focus();

            //Para não permitir que o rateio seja maior que o previsto, será utilizado o LostFocus
            itemRateio.valorTextBox.LostKeyboardFocus += (o, args) =>
                                                         {
                                                             AtualizaTotais();

                                                             // Same over-allocation reset as for stored rows, but
                                                             // here focus returns to the value box with its text
                                                             // selected.
                                                             if (ValorARatear < 0)
                                                             {
                                                                 MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.",
                                                                             CorFundo.VERMELHO);
                                                                 itemRateio.Rateio.valo_rateio = 0;
                                                                 AtualizaTotais();
                                                                 itemRateio.valorTextBox.SelectAll();
                                                                 itemRateio.valorTextBox.Focus();
                                                             }

                                                             // Leaving the value box for a TitaniumButton, while
                                                             // an amount is still left and this row's value is
                                                             // positive, adds the next row.
                                                             if(args.NewFocus is TitaniumButton)
                                                                if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0)
                                                                    novoRateioButton_Click(null, null);
                                                         };

            itemRateio.LostFocus += ((c, e) =>
            {
                AtualizaTotais();
            });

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
            // Starts in the first row's cost-centre box when rows exist, otherwise on the finish
            // button.
            if (Rateios.Count > 0) ((lancamentosPanel.Children[0] as SelecaoRateioItem).centroCustoComboBox).Focus();
            else finalizarButton.Focus();
        }

        private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F9)
            {
                e.Handled = true;
             
                finalizarButton_Click(null,null);
            }
            else if(e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                TodosVeiculoMaquinaButton_OnClick(null,null);
                e.Handled = true;
            }
        }

        private void TodosVeiculoMaquinaButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Ignored while the button is hidden, which is also how Ctrl+T is blocked after one
            // split.
            if (todosVeiculoMaquinaButton.Visibility == Visibility.Hidden) return;
            
            if (lancamentosPanel.Children.Count == 0) return;

            // The vehicle/machine options are read from the first row's combo box, and that row's
            // cost centre and operating account are copied into every new row.
            List<ItemCaixaCombinacao> veiculosMaquinas =
                (List<ItemCaixaCombinacao>) (lancamentosPanel.Children[0] as SelecaoRateioItem).veiculoMaquinaComboBox
                    .ItemsSource;

            //Remove a primeira linha que é em branco padrão
            if (veiculosMaquinas.Count == 0) return;
            veiculosMaquinas.RemoveAt(0);

            decimal total = ContaReceber.valo_liquido??0;
            short? centroCusto = (short?) (lancamentosPanel.Children[0] as SelecaoRateioItem).centroCustoComboBox.SelectedValue;
            short? contaOperacional = (short?)(lancamentosPanel.Children[0] as SelecaoRateioItem).contaOperacionalComboBox.SelectedValue;

            // All existing rows and entities are discarded before one row per vehicle/machine
            // option is created.
            Rateios.Clear();
            lancamentosPanel.Children.Clear();

            foreach (ItemCaixaCombinacao veiculo in veiculosMaquinas)
            {
                // Each share is the net value divided by the option count, rounded to cents with
                // halves going away from zero.
                cash_conta_receber_rateio Rateio = new cash_conta_receber_rateio()
                                                   {
                                                       valo_rateio = Math.Round((total/veiculosMaquinas.Count), 2, MidpointRounding.AwayFromZero),
                                                       codi_veiculo_maquina = veiculo.chaveNumerica,
                                                       codi_centro_custo = centroCusto,
                                                       codi_conta_operacional = contaOperacional
                                                   };

                //Acerta a diferença de arredondamento
                if (veiculo.Equals(veiculosMaquinas.Last()) && (Rateios.Sum(p => p.valo_rateio) + Rateio.valo_rateio) !=
                    ContaReceber.valo_liquido) Rateio.valo_rateio = Rateio.valo_rateio - (((Rateios.Sum(p => p.valo_rateio)) + Rateio.valo_rateio) - ContaReceber.valo_liquido);
                
                // The last share absorbs the rounding gap: net 100.00 over 3 options gives 33.33
                // each, and since 66.66 + 33.33 is 99.99, the last becomes 33.33 - (99.99 -
                // 100.00) = 33.34. CriaNovoRateio adds each share to Rateios, so those sums
                // include the earlier shares.
                CriaNovoRateio(Rateio);
            }

            // Hiding the button makes the split a one-time action for this dialog instance.
            todosVeiculoMaquinaButton.Visibility = Visibility.Hidden;

        }
    }
}
