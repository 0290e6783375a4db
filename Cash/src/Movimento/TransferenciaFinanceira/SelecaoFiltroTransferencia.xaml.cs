/*
 * A WPF window that collects a start and end date, validates them, and exposes a predicate that
 * keeps transfer records whose movement date falls inside that range. The dates are kept in static
 * fields, so a range chosen in one instance carries over to any later instance. Confirming sets
 * SelecionadoComSucesso, raises SelecaoSucesso and hides the window instead of closing it.
 * Cancelling hides it with the flag false, and the key handler maps Escape to cancel and F9 to
 * confirm.
 */
using System;
using System.ComponentModel;
using Titanium;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium.Controles;

namespace Cash.Movimento.TransferenciaFinanceira
{
    /// <summary>
    /// Interaction logic for SelecaoFiltroTransferencia.xaml
    /// </summary>
    public partial class SelecaoFiltroTransferencia : Window, INotifyPropertyChanged, Titanium.Controles.IPesquisaComposta
    {
        /// <summary>
        /// Static and shared by every instance; the DataInicial and DataFinal properties read and
        /// write these fields.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;

        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set 
            { 
                DataInicialAtual = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            } 
        }

        public DateTime DataFinal
        {
            get { return DataFinalAtual; }
            set 
            { 
                DataFinalAtual = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public Func<Object, bool> Filtro
        {
            get
            {
                // Both bounds are inclusive and are compared as full DateTime values.
                return p => ( p as cash_conta_corrente_transferencia ).data_movimento >= DataInicial && ( p as cash_conta_corrente_transferencia ).data_movimento <= DataFinal;
            }
        }
        public bool SelecionadoComSucesso
        {
            get;
            private set;
        }
        public event EventHandler SelecaoSucesso;

        

        public SelecaoFiltroTransferencia()
        {
            // Clears any cursor override still set when the window is created.
            Mouse.OverrideCursor = null;

            InitializeComponent();
            // Runs on every activation, including when a hidden instance is shown again.
            this.Activated += (sender, args) =>
            {
                this.dataInicialTextBox.Focus();
            };
            // Points the XAML bindings at this window's own properties.
            this.DataContext = this;
        }


        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime getDataInicial;
            // The start date is checked only while its text box is visible; otherwise the stored
            // static start date is kept.
            if (dataInicialTextBox.Visibility == System.Windows.Visibility.Visible)
            {
                if (!DateTime.TryParse(dataInicialTextBox.Text, out getDataInicial))
                {
                    MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario
                               + ", emissão Inicial Inválida:" + dataInicialTextBox.Text + ".",
                               CorFundo.AMARELO);
                    dataInicialTextBox.Focus();
                    return;
                }
                else
                {
                    DataInicial = getDataInicial;
                }
            }

            DateTime getDataFinal;
            if (DateTime.TryParse(dataFinalTextBox.Text, out getDataFinal))
            {
                DataFinal = getDataFinal;
            }
            else
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario
                    + ", emissão Final Inválida:" + dataFinalTextBox.Text + ".",
                    CorFundo.AMARELO);
                dataFinalTextBox.Focus();
                return;
            }

            // Runs after both dates are stored, so rejected values stay in the static fields.
            if (this.DataFinal < this.DataInicial)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario
                    + ", a Data de Emissão Final NÃO PODE SER ANTERIOR a Data de Inicial.",
                    CorFundo.AMARELO);
                dataInicialTextBox.Focus();
                return;
            }

            SelecionadoComSucesso = true;
            // Raised with null sender and args, so subscribers cannot rely on either.
            this.SelecaoSucesso(null, null);
            // Hidden rather than closed, so the same instance and its dates can be reused.
            this.Hide();
        }

        private void SelecaoFiltroTransferencia_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.cancelarButton_Click(null, null);
                return;
            }
            if (e.Key == Key.F9)
            {
                this.confirmarButton_Click(null, null);
                e.Handled = true;
                return;
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            this.Hide();
        }

        private void SelecaoFiltroTransferencia_OnClosing( object sender, CancelEventArgs e )
        {
            // Restores the owner's full opacity when the window actually closes; Hide does not
            // trigger this handler.
            if ( this.Owner != null )
                this.Owner.Opacity = 1;
        }
    }
}
