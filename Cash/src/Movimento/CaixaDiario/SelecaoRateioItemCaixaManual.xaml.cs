/*
 * Row control for one manual rateio, bound to it as DataContext. It offers the accounts that match
 * the entry's movement type and bank/cash account, shows a focus indicator, and can open a
 * searchable account list as a popup.
 */
using System.Windows;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Cash.Cadastro.InstituicaoFinanceira.ContaRateioCaixaManual;
using Cash.Utilitarios;

namespace Cash.Movimento.CaixaDiario
{
    public partial class SelecaoRateioItemCaixaManual
    {
        /// <summary>
        /// Static, so every row shares one context, and each new row overwrites it with the context
        /// it was given.
        /// </summary>
        public static CashEntidades Contexto;
        private cash_caixa_diario CaixaDiario;
        private cash_banco_caixa CaixaBanco;

        public cash_caixa_diario_manual_rateio Rateio { get; set; }
        public SelecaoRateioItemCaixaManual(CashEntidades contexto, cash_caixa_diario_manual_rateio rateio, cash_caixa_diario caixaDiario, cash_banco_caixa caixaBanco, bool somenteLeitura)
        {
            Contexto = contexto;
            Rateio = rateio;
            CaixaDiario = caixaDiario;
            CaixaBanco = caixaBanco;
            InitializeComponent();
            DataContext = Rateio;

            // The selection is read before ItemsSource is replaced and written back afterwards, so
            // changing the list does not drop an account already selected.
            var oldValue = contaRateioComboBox.SelectedValue;
            contaRateioComboBox.ItemsSource = new ContaRateioCaixaManualItem(x => x.tipo_conta == CaixaDiario.tipo_movimento && x.codi_banco_caixa == CaixaBanco.codi_banco_caixa, "").ListaItens;
            contaRateioComboBox.SelectedValue = oldValue;
            contaRateioComboBox.Focus();
        }

        /// <summary>
        /// GotFocus bubbles up from child controls, so focus anywhere in the row shows the
        /// indicator the dialog uses to find the row to delete.
        /// </summary>
        private void SelecaoRateioItem_OnGotFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Visible;
        }
        private void SelecaoRateioItem_OnLostFocus(object sender, RoutedEventArgs e)
        {
            indicadorImage.Visibility = Visibility.Hidden;
        }

        private void ContaRateioPesquisaButton_OnClick(object sender, RoutedEventArgs e)
        {
            var entradaSaida = CaixaDiario.tipo_movimento;
            // The popup writes its pick into contaRateioComboBox and filters to the same bank/cash
            // account and movement type as the combo's own list.
            var popup = new ListaContaRateioCaixaManual(CaixaBanco, Contexto, entradaSaida)
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = contaRateioComboBox,
                    TipoComboBoxItem = typeof (ContaRateioCaixaManualItem),
                    FiltroComboBoxItem = delegate(object p)
                    {
                        return (p as cash_caixa_diario_manual_conta_rateio).codi_banco_caixa == CaixaBanco.codi_banco_caixa && (p as cash_caixa_diario_manual_conta_rateio).tipo_conta == entradaSaida;
                    }
                }
            };
            new Popup(popup, System.Windows.Window.GetWindow(this)).ShowDialog();
        }
    }
}
