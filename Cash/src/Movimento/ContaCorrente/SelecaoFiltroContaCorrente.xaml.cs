/*
 * Defines a window for choosing a date range and an account, kept in static fields so other
 * classes read the latest choice. One example is SaldoContaStackPanel opening its cheque list.
 * Filtro turns those values into a predicate over cash_conta_corrente rows. Defaults are applied
 * on the first activation after each Show. Picking an account may push the end date out to the
 * latest due date of that account's cheques without a compensation date. Confirming validates,
 * raises SelecaoSucesso and hides rather than closes, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;
using static Titanium.Login;

namespace Cash.Movimento.ContaCorrente
{
    public partial class SelecaoFiltroContaCorrente : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        /// <summary>
        /// These static fields are shared by every instance; the instance properties below only
        /// wrap them and raise change notifications.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        public static short BancoCaixaAtual;

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime DataInicial
        {
            get
            {
                return DataInicialAtual;
            }
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }

        public DateTime DataFinal
        {
            get
            {
                return DataFinalAtual;
            }
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public short CodigoContaBancaria
        {
            get
            {
                return BancoCaixaAtual;
            }
            set
            {
                BancoCaixaAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CodigoContaBancaria"));
            }
        }
        

        public Func<object, bool> Filtro
        {
            get {
                // Both date bounds are inclusive, and an account code of 0 matches every account.
                // For example, with code 3, only rows with codi_banco_caixa 3 whose data_movimento
                // lies within the range pass.
                return p => (p as cash_conta_corrente).data_movimento >= DataInicial && (p as cash_conta_corrente).data_movimento <= DataFinal && 
                            ((CodigoContaBancaria != 0 ? ((p as cash_conta_corrente).codi_banco_caixa == CodigoContaBancaria)  : true));
            }
        }

        /// <summary>
        /// True only after a confirm that passed every check; cancel sets it back to false.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }

        /// <summary>
        /// Raised only from a successful confirm, after the dates have been stored.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroContaCorrente()
        {
            // Clears any global override cursor so the normal cursor shows over this window.
            Mouse.OverrideCursor = null;

            InitializeComponent();

            DataContext = this;

            // Activated fires on every activation; the account list and dates are set only on the
            // first activation after each Show, so returning from an alert or another application
            // keeps the user's edits.
            var padroesAplicados = false;
            // Hiding clears the flag, so the next Show applies the defaults again.
            IsVisibleChanged += (sender, args) => { if (!IsVisible) padroesAplicados = false; };
            Activated += (sender, args)=>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                // The start date resets to the first of the current month on each Show. The
                // end date keeps its last value and falls back to today only while unset; both
                // are set before the account is preselected, whose handler may extend the end date.
                DataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                DataFinal = DataFinal == DateTime.MinValue ? DateTime.Today : DataFinal;
                // Setting ItemsSource and then the selection can raise SelectionChanged, which
                // runs ContaBancariaComboBoxSelectionChanged.
                bancoCaixaComboBox.ItemsSource = GerenciadorContaCorrente.BancosCaixasPermitidos("BC");
                if (CodigoContaBancaria == 0)
                    bancoCaixaComboBox.SelectedIndex = 0;
                else
                    bancoCaixaComboBox.SelectedValue = CodigoContaBancaria;

                // With one account or none there is nothing to choose, so the combo is disabled
                // and focus goes to the start date.
                bancoCaixaComboBox.IsEnabled = bancoCaixaComboBox.Items.Count > 1;

                if (bancoCaixaComboBox.Items.Count < 2)
                    dataInicialTextBox.Focus();
                else
                    bancoCaixaComboBox.Focus();
            };
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // A negative index means no account is selected.
            if (bancoCaixaComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Conta Bancária não foi selecionada corretamente.", CorFundo.VERMELHO);
                bancoCaixaComboBox.Focus();
            }
            else
            {
                DateTime resultadoFinal;

                // The start date is read only while its box is visible; otherwise DataInicial
                // keeps its current value.
                if (dataInicialTextBox.Visibility == Visibility.Visible){
                    DateTime resultadoInicial;

                    // TryParse uses the current culture, so the accepted date format follows the
                    // machine's regional settings.
                    if (DateTime.TryParse(dataInicialTextBox.Text, out resultadoInicial))
                        DataInicial = resultadoInicial;
                    else{
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", emissão Inicial Inválida:" + dataInicialTextBox.Text + ".", CorFundo.AMARELO);
                        dataInicialTextBox.Focus();
                        return;
                    }
                }
                
                // On a parse failure the method returns with the window still open and the stored
                // end date unchanged.
                if (DateTime.TryParse(dataFinalTextBox.Text, out resultadoFinal))
                    DataFinal = resultadoFinal;
                else
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", emissão Final Inválida:" + dataFinalTextBox.Text + ".", CorFundo.AMARELO);
                    dataFinalTextBox.Focus();
                    return;
                }

                // Equal dates are accepted; only an end date earlier than the start date is
                // rejected.
                if (DataFinal < DataInicial)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data de Emissão Final NÃO PODE SER ANTERIOR a Data de Emissão Inicial.", CorFundo.VERMELHO);
                    dataFinalTextBox.Focus();
                }
                else
                {
                    // The flag is set and the event raised before Hide, so subscribers already see
                    // the success flag and the new dates.
                    SelecionadoComSucesso = true;
                    SelecaoSucesso(null, null);
                    Hide();
                }
            }
        }

        private void SelecaoFiltroContaCorrente_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape acts as cancel and F9 as confirm, from anywhere in the window.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                confirmarButton_Click(null, null);
                e.Handled = true;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel only hides; values already written to the static fields, such as the defaults
            // from activation, remain.
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroContaCorrente_OnClosing(object sender, CancelEventArgs e)
        {
            // Hide does not raise Closing, so the owner's opacity is restored only when the window
            // is actually closed.
            if (Owner != null)
                Owner.Opacity = 1;
        }

        private void ContaBancariaComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing is done while the shared account code is 0.
            if (BancoCaixaAtual == 0)
                return;

            using (var bd = new CashEntidades(ConexaoStringCash))
            {
                // Collects the due dates of this account's own cheques whose compensation date is
                // null or DateTime.MinValue.
                var datasChequesBaixar =
                    bd.cash_cheque_proprio.Where(p => (p.data_compensacao == null || p.data_compensacao == DateTime.MinValue) && p.codi_banco_caixa == BancoCaixaAtual)
                        .Select(q => q.data_vencimento).ToList();

                if (!datasChequesBaixar.Any())
                    return;

                // A null due date counts as DateTime.MinValue, so it can never extend the end
                // date. For example, with dates 10/05 and 15/05 and DataFinal 30/04, DataFinal
                // becomes 15/05.
                var dataMaxima = datasChequesBaixar.Max(p => p.GetValueOrDefault());

                if (dataMaxima > DataFinal)
                    DataFinal = dataMaxima;
            }
        }
    }
}
