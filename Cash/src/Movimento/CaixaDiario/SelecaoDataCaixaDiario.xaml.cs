/*
 * Lets the user choose the date on which a daily cash movement will be opened for one cash bank,
 * and checks that date against the database before reporting success. The constructor stores the
 * context and saves the bank code in a static property. It binds the window to itself, so the text
 * box edits DataCaixaDiario, which writes straight into the static DataCaixaDiarioAtual.
 * Confirming, by button or F9, rejects unparsable text, a future date, a control record on that
 * date, or any record after it, for the registered company and bank. Only when all checks pass
 * does it set SelecionadoComSucesso, raise SelecaoSucesso and hide. Escape or cancel hides with
 * the flag false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Titanium.Controles;
using static Titanium.Login;

namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// Lógica interna para SelecaoDataCaixaDiario.xaml
    /// </summary>
    public partial class SelecaoDataCaixaDiario : INotifyPropertyChanged
    {
        public CashEntidades Contexto;

        /// <summary>
        /// Static, so the chosen date is shared by every instance and stays readable after the
        /// window is hidden.
        /// </summary>
        private static DateTime _dataCaixaDiarioAtual;
        public static DateTime DataCaixaDiarioAtual { get { return _dataCaixaDiarioAtual; } set { _dataCaixaDiarioAtual = value; } }

        public static short CodigoBancoCaixaDiarioAtual { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both accessors go through the static value, and each set raises PropertyChanged so the
        /// bound text box shows the new date.
        /// </summary>
        public DateTime DataCaixaDiario
        {
            get => DataCaixaDiarioAtual;
            set
            {
                DataCaixaDiarioAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataCaixaDiario"));
            }
        }

        /// <summary>
        /// True only after confirmarButton_Click passes every check; cancelling sets it back to
        /// false.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoDataCaixaDiario(CashEntidades contexto, short codigoBancoCaixaDiario)
        {
            // Clears any application-wide cursor override so the dialog shows the normal cursor.
            Mouse.OverrideCursor = null;

            InitializeComponent();

            Contexto = contexto;

            CodigoBancoCaixaDiarioAtual = codigoBancoCaixaDiario;

            DataContext = this; // Para Utilizar :Binding

            // Runs on every activation, so focus returns to the date box each time the window
            // comes to the front.
            Activated += delegate { dataCaixaDiarioTextBox.Focus(); };
        }

        private void PopupSelecaoDataCaixaDiario_PreviewKeyDown(object sender, KeyEventArgs e)
        {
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

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime data = DateTime.MinValue;
            // The parse only checks that the text is a valid date; the checks below use
            // DataCaixaDiario, the value supplied by the binding.
            if (!DateTime.TryParse(dataCaixaDiarioTextBox.Text, out data))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ",.. Data Inválida.", CorFundo.VERMELHO);
                dataCaixaDiarioTextBox.Focus();
                return;
            }

            // Today is compared at midnight, so today's date passes and tomorrow's is rejected.
            if (DataCaixaDiario > DateTime.Today)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não é permitido abrir Caixa Diário com Data Futura.", CorFundo.AMARELO);
                dataCaixaDiarioTextBox.Focus();
                return;
            }

            // Looks for a movement already opened for the same company, bank and exact date.
            var caixaDiarioControle = Contexto.cash_caixa_diario_controle.FirstOrDefault(
                p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.data_movimento == DataCaixaDiario
                    && p.codi_banco_caixa == CodigoBancoCaixaDiarioAtual);

            if (caixaDiarioControle != null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Já existe o Movimento do Caixa Diário nº "
                    + caixaDiarioControle.codi_caixa_diario_controle.ToString() + " do dia " + DataCaixaDiario.ToShortDateString(), CorFundo.VERMELHO);
                dataCaixaDiarioTextBox.Focus();
                return;
            }

            // Any later movement also blocks the date: if a movement exists on the 10th, choosing
            // the 8th is rejected.
            caixaDiarioControle = Contexto.cash_caixa_diario_controle.FirstOrDefault(
                p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.data_movimento > DataCaixaDiario
                    && p.codi_banco_caixa == CodigoBancoCaixaDiarioAtual);

            if (caixaDiarioControle != null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", Já existe o Movimento do Caixa Diário nº "
                    + caixaDiarioControle.codi_caixa_diario_controle.ToString() + " após o dia "
                    + DataCaixaDiario.ToShortDateString(), CorFundo.VERMELHO);
                dataCaixaDiarioTextBox.Focus();
                return;
            }

            // The flag is set before the event is raised, so handlers of SelecaoSucesso already
            // see true.
            SelecionadoComSucesso = true;
            SelecaoSucesso(null, null);
            // Hide keeps the instance alive, so its properties can still be read after the dialog
            // disappears.
            Hide();
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        /// <summary>
        /// Puts the owner back to full opacity when the window really closes.
        /// </summary>
        private void SelecaoDataCaixaDiario_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1.0;
        }
    }
}
