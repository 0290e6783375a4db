/*
 * Dialog that splits one daily-cash entry's value across manual rateio accounts, with one
 * SelecaoRateioItemCaixaManual row per cash_caixa_diario_manual_rateio. The Rateios collection and
 * the rows in lancamentosPanel are kept in step. Rows are added by the constructor for saved
 * rateios or by novoRateioButton_Click, and removed by excluirButton_OnClick. AtualizaTotais
 * recomputes the remaining value after almost every edit and controls the add button. Confirming
 * succeeds only when every row has an account and the rows add up exactly to the entry value; the
 * dialog then raises SelecaoSucesso.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Cadastro.InstituicaoFinanceira.ContaRateioCaixaManual;
using Cash.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.CaixaDiario
{
    public partial class SelecaoRateioCaixaManual
    {
        public CashEntidades Contexto;
        public cash_caixa_diario CaixaDiario;
        public cash_banco_caixa BancoCaixa;
        public bool StatEstornoOutraConta;
        public ObservableCollection<cash_caixa_diario_manual_rateio> Rateios { get; set; }
        /// <summary>
        /// Entry value minus the sum of the rows, set by AtualizaTotais. A positive value is still
        /// left to split; a negative value means the rows exceed the entry.
        /// </summary>
        public decimal ValorARatear;

        public event EventHandler SelecaoSucesso;

        public SelecaoRateioCaixaManual(System.Windows.Window owner, CashEntidades contexto, cash_caixa_diario caixaDiario, cash_banco_caixa bancoCaixa, string descricaoContaRateio)
        {
            Owner = owner;
            Contexto = contexto;
            CaixaDiario = caixaDiario;
            BancoCaixa = bancoCaixa;
            ValorARatear = 0;
            Rateios = new ObservableCollection<cash_caixa_diario_manual_rateio>();
            InitializeComponent();
            historicoContaText.Text = CaixaDiario.hist_movimento;
            if (!string.IsNullOrEmpty(descricaoContaRateio)) descContaRateioLabel.Content = descricaoContaRateio;

            // Rateios is still empty here, so the remainder equals the whole entry value, and only
            // an entry of zero or less hides the add button.
            AtualizaTotais();

            if (ValorARatear <= 0) novoRateioButton.Visibility = Visibility.Collapsed;

            // Saved rateios get rows built with the last argument true, wired with the same
            // handlers a new row gets. The one difference is that an over-allocation sends focus
            // back to the account combo instead of the value box.
            if (CaixaDiario.cash_caixa_diario_manual_rateio.Count > 0)
            {
                foreach (var rateio in CaixaDiario.cash_caixa_diario_manual_rateio)
                {
                    Rateios.Add(rateio);
                    var itemRateio = new SelecaoRateioItemCaixaManual(Contexto, rateio, CaixaDiario, BancoCaixa, true);
                    itemRateio.excluirButton.Click += excluirButton_OnClick;
                    itemRateio.PreviewKeyDown += (o, args) =>
                    {
                        if (args.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            // Ctrl+Delete inside a row deletes whichever row shows its indicator,
                            // which is the row holding focus.
                            excluirButton_OnClick(null, null);
                            args.Handled = true;
                        }
                    };
                    lancamentosPanel.Children.Add(itemRateio);
                    itemRateio.valorTextBox.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();
                        if (ValorARatear < 0)
                        {
                            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.LARANJA);
                            itemRateio.Rateio.valo_rateio = 0;
                            AtualizaTotais();
                            itemRateio.contaRateioComboBox.Focus();
                        }
                    };
                    itemRateio.LostFocus += (c, e) =>
                    {
                        AtualizaTotais();
                    };

                    itemRateio.valorTextBox.LostKeyboardFocus += (o, args) =>
                    {
                        // Leaving the value box for a navigation button finishes the row. If value
                        // remains and this row has a positive value, a new row is opened for the
                        // remainder.
                        if (args.NewFocus is NavegacaoButton)
                        {
                            AtualizaTotais();
                            if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0) novoRateioButton_Click(null, null);
                        }
                    };
                }
                // Recomputed once all saved rows are in Rateios, so the labels and ValorARatear
                // reflect them.
                AtualizaTotais();
            }
            else
            {
                // With no saved rateios, the dialog opens with one row preset to the full entry
                // value.
                novoRateioButton_Click(null, null);
            }
        }

        /// <summary>
        /// Escape closes the dialog, Insert adds a row only while the add button is visible, and
        /// Ctrl+Delete removes the focused row.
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
            // Every row must have an account code before the totals are checked.
            if (Rateios.Any(Rateio => GerenciadorObjetos.EstaNuloOuZero(Rateio.codi_conta_rateio)))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", as Contas do Rateio não foram informadas corretamente.", CorFundo.LARANJA);
                return;
            }

            // An under-allocation does not fail; instead a new row is added, preset to the
            // remainder. Example: an entry of 100 with rows of 60 and 30 sums to 90, so a row of
            // 10 is added and the dialog stays open.
            if (Rateios.Sum(p => p.valo_rateio) < CaixaDiario.valo_movimento)
            {
                novoRateioButton_Click(null, null);
                return;
            }
            if (Rateios.Sum(p => p.valo_rateio) > CaixaDiario.valo_movimento)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Valor Rateado está Maior que o Valor do Lançamento.", CorFundo.LARANJA);
                return;
            }

            // Only an exact match between the row total and the entry value reaches here. This
            // method does not close the dialog.
            SelecaoSucesso(null, null);
        }
        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Whenever the window becomes active, any opacity mask is dropped and full opacity is
            // restored.
            OpacityMask = null;
            Opacity = 1;
        }

        private void AtualizaTotais()
        {
            valorContaLabel.Content = string.Format("{0:c}", CaixaDiario.valo_movimento);
            // Example: an entry of 100 with rows totalling 70 gives 30. Reading .Value on the
            // nullable valo_movimento throws if it has no value.
            ValorARatear = Rateios != null ? CaixaDiario.valo_movimento.Value - Rateios.Sum(p => p.valo_rateio) : 0;
            valorARatearLabel.Content = string.Format("{0:c}", ValorARatear);
            // The add button is made visible here and never hidden again after the constructor, so
            // once shown it stays available even when the remainder reaches zero.
            if (ValorARatear > 0) novoRateioButton.Visibility = Visibility.Visible;
        }
        private void excluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            SelecaoRateioItemCaixaManual itemRemover = null;
            // The indicator image is visible only on the focused row, which marks it for deletion.
            // The cast assumes every panel child is such a row.
            foreach (SelecaoRateioItemCaixaManual item in lancamentosPanel.Children)
            {
                if (item.indicadorImage.Visibility == Visibility.Visible)
                {
                    Rateios.Remove(item.Rateio);
                    itemRemover = item;
                }
            }
            // Removal from the panel waits until after the loop, because changing Children while
            // enumerating it would throw.
            if (itemRemover != null) lancamentosPanel.Children.Remove(itemRemover);

            AtualizaTotais();
        }
        private void novoRateioButton_Click(object sender, RoutedEventArgs e)
        {
            AtualizaTotais();
            // The new row starts with the whole remainder, so the user usually only has to pick an
            // account.
            var rateio = new cash_caixa_diario_manual_rateio
            {
                valo_rateio = ValorARatear
            };
            Rateios.Add(rateio);
            var itemRateio = new SelecaoRateioItemCaixaManual(Contexto, rateio, CaixaDiario, BancoCaixa, false);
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
            itemRateio.valorTextBox.LostFocus += (c, p) =>
            {
                AtualizaTotais();
                // On over-allocation, the row's value is reset to 0, the totals are recomputed and
                // focus returns to the value box.
                if (ValorARatear < 0)
                {
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", O valor do rateio não pode ser superior ao valor a ratear.", CorFundo.LARANJA);
                    itemRateio.Rateio.valo_rateio = 0;
                    AtualizaTotais();
                    itemRateio.valorTextBox.Focus();
                }
            };
            itemRateio.LostFocus += (c, q) =>
            {
                AtualizaTotais();
            };
            itemRateio.valorTextBox.LostKeyboardFocus += (o, args) =>
            {
                if (!(args.NewFocus is NavegacaoButton)) return;
                AtualizaTotais();
                if (ValorARatear > 0 && itemRateio.Rateio.valo_rateio > 0) novoRateioButton_Click(null, null);
            };

            // A simulated Tab key press is sent before focus moves to the new row's account combo.
            KeyboardSimulator.KeyPress(Keys.Tab);
            itemRateio.contaRateioComboBox.Focus();
        }

        private void SelecaoRateio_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focuses the first row's account combo when rows exist, otherwise the confirm button.
            if (Rateios.Count > 0) (lancamentosPanel.Children[0] as SelecaoRateioItemCaixaManual).contaRateioComboBox.Focus();
            else confirmarButton.Focus();
        }

        private void SelecaoRateio_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 confirms from anywhere in the window. It is caught in the tunnelling preview
            // phase, so child controls cannot consume it first.
            if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
        }
    }
}
