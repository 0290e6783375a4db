using System.Windows;
using System.Windows.Input;
using Cash.Movimento.Transferencias.Relatorios;

namespace Cash.Movimento.Transferencias
{
    /// <summary>
    /// Shown after a transfer is included when the company prints its controls (AP, CTF, CCR): prints the
    /// transfer's CTF or leaves without printing.
    /// </summary>
    public partial class SelecaoDocumentoTransferencia : Window
    {
        private readonly cash_conta_corrente_transferencia Transferencia;
        private readonly CashEntidades Contexto;

        public SelecaoDocumentoTransferencia(cash_conta_corrente_transferencia transferencia, CashEntidades contexto)
        {
            InitializeComponent();
            Transferencia = transferencia;
            Contexto = contexto;
            tituloLabel.Content = "Transferência nº " + transferencia.codi_conta_corrente_transferencia;
        }

        private void imprimirButton_Click(object sender, RoutedEventArgs e)
        {
            RelatorioWindowAsync.ImprimeCTF(Contexto, Transferencia);
            Close();
        }

        private void sairButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoDocumentoTransferencia_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                sairButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                imprimirButton_Click(null, null);
            }
        }
    }
}
