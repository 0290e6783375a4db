/*
 * A dialog that collects a start and end date and, once they are confirmed, exposes them through
 * Filtro as an inclusive range test on geral_carta_frete records. The dates live in static fields,
 * so every instance shares them and they persist between openings. Confirming parses both text
 * boxes, checks their order, sets SelecionadoComSucesso, raises SelecaoSucesso and then hides the
 * window. Cancel clears the flag and hides. Escape maps to cancel and F9 maps to confirm.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium.Controles;


namespace Titanium.Movimento.CartaFrete
{
    /// <summary>
    /// Lógica interna para SelecaoFiltroCartaFrete.xaml
    /// </summary>
    public partial class SelecaoFiltroCartaFrete : Window, INotifyPropertyChanged, IPesquisaComposta
    {
        #region Private
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;
        #endregion

        #region Public
        public DateTime DataInicial
        {
            get
            {
                return DataInicialAtual;
            }
            set
            {
                DataInicialAtual = value;
                // The setters write the shared static field and notify the bound text boxes
                // through PropertyChanged.
                this.PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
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
                this.PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


        public SelecaoFiltroCartaFrete()
        {
            DataContext = this;

            InitializeComponent();

            (this.dataInicialTextBox).Focus();
        }

        private void PopupPesquisaComposta_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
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
            SelecionadoComSucesso = false;
            Hide();
        }

        /// <summary>
        /// Resets the owner window to full opacity when this dialog closes.
        /// </summary>
        private void PesquisaComposta_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Owner != null)
                Owner.Opacity = 1;
        }


        public Func<object, bool> Filtro
        {
            get
            {
                // Both ends are inclusive. A null data_carta_frete compares false and is excluded.
                // If stored dates carry a time of day, records later than midnight on the final
                // day fall outside the range. An item that is not a geral_carta_frete becomes null
                // in the cast and throws on member access.
                return p => (p as geral_carta_frete).data_carta_frete >= DataInicial && (p as geral_carta_frete).data_carta_frete <= DataFinal;
            }
        }

        public bool SelecionadoComSucesso
        {
            get;
            private set;
        }

        public event EventHandler SelecaoSucesso;

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // TryParse writes straight into the static fields and bypasses the setters, so no
            // PropertyChanged is raised. On failure the field becomes DateTime.MinValue. A valid
            // start date is kept even when the end date then fails.
            if (!DateTime.TryParse(dataInicialTextBox.Text, out DataInicialAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Inicial informada é inválida.", CorFundo.CINZA, 0);
                dataInicialTextBox.Focus();
                return;
            }
            if (!DateTime.TryParse(dataFinalTextBox.Text, out DataFinalAtual))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final informada é inválida.", CorFundo.CINZA, 0);
                dataFinalTextBox.Focus();
                return;
            }
            // Equal dates pass this check and give a single-day range.
            if (DataInicialAtual > DataFinalAtual)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Data Final deve ser MAIOR que a DATA INICIAL.", CorFundo.CINZA, 0);
                dataFinalTextBox.Focus();
                return;
            }

            SelecionadoComSucesso = true;
            // Subscribers receive a null sender and null args.
            SelecaoSucesso(null, null);
            Hide();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            (dataInicialTextBox).Focus();
        }
    }
}
