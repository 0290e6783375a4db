/*
 * Dialog for reviewing and adding the surcharges ('A') or discounts of one payable account. The
 * constructor copies the account's entries into the AcrescimoDescontos working collection, and the
 * Loaded handler builds one SelecaoAcrescimoDescontoItem row for each entry of the window's type.
 * New rows go into both the collection and the panel. Deleting acts on the highlighted row, and
 * totals are recomputed from the working collection. confirmarButton_Click validates the entries,
 * writes the collection back into ContaPagar and raises SelecaoSucesso. Each row binds to its
 * entry through DataContext, so typing in a row edits that entry object itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasPagar
{
    /// <summary>
    /// Lógica interna para SELECAO_ACRESCIMO_DESCONTO.xaml
    /// </summary>
    public partial class SelecaoAcrescimoDesconto : Window
    {
        /// <summary>
        /// Account being edited; its cash_conta_pagar_dedu_acres collection is only reconciled with
        /// the working list when the user confirms.
        /// </summary>
        public cash_conta_pagar ContaPagar;
        /// <summary>
        /// Working list holding entries of both types, not just the type this window shows, so the
        /// totals include surcharges and discounts together.
        /// </summary>
        public ObservableCollection<cash_conta_pagar_dedu_acres> AcrescimoDescontos { get; set; }

        /// <summary>
        /// Raised after a successful confirmation, with null sender and args.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        /// <summary>
        /// 'A' selects surcharges; any other value is treated as discounts in the header, while new
        /// entries and the row filter use the character itself.
        /// </summary>
        public char TipoJanela;

        public SelecaoAcrescimoDesconto(Window owner, cash_conta_pagar contaPagar, char tipoJanela)
        {
            Owner = owner;
            ContaPagar = contaPagar;
            TipoJanela = tipoJanela;
            AcrescimoDescontos = new ObservableCollection<cash_conta_pagar_dedu_acres>();
            InitializeComponent();
            AtualizaTotais();
            if (ContaPagar.cash_conta_pagar_dedu_acres.Count>0)
            {
                foreach (var ad in ContaPagar.cash_conta_pagar_dedu_acres)
                    AcrescimoDescontos.Add(ad);    
            }
            // Nothing open on the account means nothing new can be added.
            if (ContaPagar.valo_aberto ==0)
                novoAcrescimoDescontoButton.Visibility = Visibility.Hidden;

            if (TipoJanela=='A')
                cabecalhoLabel.Content += "ACRÉSCIMOS";
            else
                cabecalhoLabel.Content += "DESCONTOS";
        }

       

        // Deixa transparente a tela anterior
        private void Window_Deactivated(object sender, EventArgs e)
        {
            try
            {
                Opacity = 0.7;
                OpacityMask = Brushes.Black;
            }
            catch
            {
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels, so these shortcuts fire before the focused text box sees the
            // key: Escape closes, Insert adds a row and Ctrl+Delete removes the highlighted row.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;

                cancelarButton_OnClick(null, null);
            }

            // Insert only works while the Novo button is visible, so the shortcut follows the same
            // open-amount rules.
            if (e.Key == Key.Insert && novoAcrescimoDescontoButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                
                novoAcrescimoDescontoButton_Click(sender, e);
            }

            if (e.Key == Key.Delete && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                e.Handled = true;

                ExcluirItem();
            }
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // ToList takes a snapshot, because removing from the collection while enumerating it
            // directly would throw.
            foreach (var acrescimoDesconto in ContaPagar.cash_conta_pagar_dedu_acres.ToList().Where(acrescimoDesconto => !AcrescimoDescontos.Contains(acrescimoDesconto)))
                ContaPagar.cash_conta_pagar_dedu_acres.Remove(acrescimoDesconto);

            foreach (var ad in AcrescimoDescontos)
            {
                if (String.IsNullOrEmpty(ad.desc_dedu_acres.Trim()))
                {
                   MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", existem lançamentos sem descrição. Por favor, verifique.", CorFundo.CINZACLARO);
                    return;
                }
                if (ad.data_dedu_acres == null)
                {
                  MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", existem lançamentos sem data. Por favor, verifique.", CorFundo.CINZACLARO);
                    return;   
                }
        
                // Only negative values are rejected here; a zero value passes.
                if (ad.valo_dedu_acres < 0)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", existem lançamentos com valor incorreto ou inferior ou igual a R$ 0,00. Por favor, verifique.", CorFundo.CINZACLARO);
                    return;
                }

               
                // Stamps who confirmed the entry: for user code 7 this gives "007-" followed by
                // the name cut to 15 characters, a space and the current date and time.
                ad.usua_responsavel = UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0') + "-" + TrataString.Trunca(UsuarioRegistrado.nome_usuario, 15) + " " + DateTime.Now;

                ContaPagar.cash_conta_pagar_dedu_acres.Add(ad);
            }

            MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Lançamentos Efetuados com Sucesso.", CorFundo.VERDE);
           
                try
                {
                    // With no subscriber the Invoke throws NullReferenceException, which the empty
                    // catch swallows.
                    SelecaoSucesso.Invoke(null, null);
                }
                catch
                {
                
                }
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Undoes the dimming from Window_Deactivated once this window has focus again.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            OpacityMask = null;
            Opacity = 1;
        }

        // Carrega os acréscimos/descontos da ContaPagar nos itens do painel 
        private void SelecaoAcrescimoDesconto_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Starts focus on Novo when adding is allowed, otherwise on Cancel.
            if (novoAcrescimoDescontoButton.Visibility == Visibility.Visible)
                novoAcrescimoDescontoButton.Focus();
            else
                cancelarButton.Focus();

            if (ContaPagar.cash_conta_pagar_dedu_acres.Count>0)
            {
                // Only entries of this window's type get a row, while AcrescimoDescontos keeps the
                // other type for the totals.
                foreach (var ad in ContaPagar.cash_conta_pagar_dedu_acres.Where(p => p.tipo_dedu_acres == TipoJanela.ToString()))
                {
                    // Rows of a LIQUIDADA account are read-only. The index is the entry's position
                    // in the full account collection.
                    var t = new SelecaoAcrescimoDescontoItem(ad, ContaPagar.situ_conta.Equals("LIQUIDADA"),
                                                   ContaPagar.cash_conta_pagar_dedu_acres.ToList().IndexOf(ad));
                    lancamentosPanel.Children.Add(t);
                    t.excluirButton.Click += ((c, r) => { ExcluirItem(); });
                    // Refreshing when a row loses focus picks up an edited value in the totals.
                    t.LostFocus += (c, s) => { AtualizaTotais(); };
                }

                AtualizaTotais();
            }
    
        }

        private void AtualizaTotais()
        {
            valorBrutoLabel.Content = String.Format("{0:c}", ContaPagar.valo_documento);

            // Sums come from the working list, so removed rows drop out before confirmation.
            var acrescimos = AcrescimoDescontos == null ? 0 : AcrescimoDescontos.Where(p => p.tipo_dedu_acres == "A").Sum(p => p.valo_dedu_acres);
            var descontos = AcrescimoDescontos == null ? 0 : AcrescimoDescontos.Where(p => p.tipo_dedu_acres == "D").Sum(p => p.valo_dedu_acres);

            valorAcrescimosLabel.Content = String.Format("{0:c}", acrescimos);
            valorDescontosLabel.Content = String.Format("{0:c}", descontos);
            // Net = document + surcharges − discounts; for example 100 + 10 − 5 shows 105.
            valorLiquidoLabel.Content = String.Format("{0:c}", ((ContaPagar.valo_documento + acrescimos) - descontos));
            // The Novo button hides when the net amount reaches zero or the account has nothing
            // open, matching the valo_aberto check made in the constructor.
            novoAcrescimoDescontoButton.Visibility = (ContaPagar.valo_aberto == 0 || ((ContaPagar.valo_documento + acrescimos) - descontos) == 0) ? Visibility.Collapsed : Visibility.Visible;
        }

        

        private void ExcluirItem()
        {
            SelecaoAcrescimoDescontoItem itemParaExcluir = null;
            // The row to delete is found by the GreenYellow background that
            // SelecaoAcrescimoDescontoItem sets while it holds focus.
            foreach (SelecaoAcrescimoDescontoItem itemLancamento in lancamentosPanel.Children)
                if (itemLancamento.Background == Brushes.GreenYellow)
                {
                    AcrescimoDescontos.Remove(itemLancamento.AcrescimoDesconto);
                    itemParaExcluir = itemLancamento;
                }
            if (itemParaExcluir != null)
            {
                // Focus moves to Novo so the deleted row leaves no dangling focus, then the totals
                // drop its value.
                lancamentosPanel.Children.Remove(itemParaExcluir);
                novoAcrescimoDescontoButton.Focus();
                AtualizaTotais();
            }

        }
        private void novoAcrescimoDescontoButton_Click(object sender, RoutedEventArgs e)
        {
            // Totals are refreshed first, so the Novo button's visibility reflects the current net
            // before the row is added.
            AtualizaTotais();
            var ad = new cash_conta_pagar_dedu_acres();
            ad.tipo_dedu_acres = TipoJanela.ToString();
            ad.data_dedu_acres = DateTime.Today;
            ad.desc_dedu_acres = ad.tipo_dedu_acres == "D" ? "DESCONTO FINANCEIRO" : "ACRÉSCIMO FINANCEIRO";
            ad.valo_dedu_acres = 0 ;
        
            AcrescimoDescontos.Add(ad);
            // The panel count before adding becomes the index, so the first new row on an empty
            // panel shows 1.
            var novoItem = new SelecaoAcrescimoDescontoItem(ad, false,lancamentosPanel.Children.Count);
            lancamentosPanel.Children.Add(novoItem);
            novoAcrescimoDescontoButton.Focus();
            // Tabs forward from the just-focused Novo button, three more per existing row: with
            // one row it presses Tab once, with three rows seven times.
            var teclas = 1 + (lancamentosPanel.Children.Count - 1)*3;
            for (int i = 0; i < teclas; i++)
                KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Tab);
        }
    }

    public partial class SelecaoAcrescimoDescontoItem : System.Windows.Controls.StackPanel
    {
        /// <summary>
        /// The entry this row edits; ExcluirItem uses it to remove the entry from the working list.
        /// </summary>
        public cash_conta_pagar_dedu_acres AcrescimoDesconto { get; set; }

        public SelecaoAcrescimoDescontoItem(cash_conta_pagar_dedu_acres acrescimoDesconto,bool AcrescimoDescontoExistente, int indice)
        {
            AcrescimoDesconto = acrescimoDesconto;
            InitializeComponent();

            // Indices are zero-based, so the label shows them plus one.
            indiceLabel.Content = indice + 1;
            if (AcrescimoDescontoExistente)
            {
                // Locks value and description for entries of a liquidated account.
                valorTextBox.defineEditavel(false);
                desc_dedu_acresTextBox.defineEditavel(false);
            }      
           
            
            // Set after InitializeComponent so the XAML bindings resolve against the entry.
            DataContext = AcrescimoDesconto;
        }

        private void ValorTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void SelecaoAcrescimoDescontoItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // This highlight doubles as the selection mark that ExcluirItem searches for.
            Background = Brushes.GreenYellow;
            selecionadoBorder.BorderBrush = Brushes.DarkRed;
        }

        private void SelecaoAcrescimoDescontoItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            Background = Brushes.Transparent;
            selecionadoBorder.BorderBrush = Brushes.Transparent;
        }

        private void ValorTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all lets typing replace the whole value at once.
            valorTextBox.SelectAll();
        }
    }
}
