/*
 * Lets the user pick an emission-date range for vale haver records and exposes it as a predicate
 * for the search that hosts the window. On the first activation after each Show, it proposes a
 * range from the stored records and writes it to the two text boxes. Confirming parses and checks
 * both boxes, stores the dates, raises SelecaoSucesso and hides the window, while cancelling only
 * hides it. The chosen dates live in static fields, so every instance and the Filtro lambda read
 * the same last stored range.
 */
#region Bibliotecas Utilizadas
using MouseKeyboardLibrary;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
#endregion

namespace Cash.Movimento.ValeHaver
{
    public partial class SelecaoFiltroValeHaver : IPesquisaComposta, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so the range survives hiding and is shared by all instances; the two properties
        /// below only wrap these fields and raise PropertyChanged.
        /// </summary>
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;

        public event PropertyChangedEventHandler PropertyChanged;
        public DateTime DataInicial
        {
            get { return DataInicialAtual; }
            set
            {
                DataInicialAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataInicial"));
            }
        }
        public DateTime DataFinal
        {
            get { return DataFinalAtual; }
            set
            {
                DataFinalAtual = value;
                PropertyChanged(this, new PropertyChangedEventArgs("DataFinal"));
            }
        }

        public CashEntidades Contexto;

        /// <summary>
        /// Keeps an object whose emission date falls inside the inclusive range, reading the dates
        /// each time an item is tested rather than when the predicate is fetched.
        /// </summary>
        public Func<object, bool> Filtro
        {
            get
            {
                return p
                    => (p as cash_vale_haver).data_emissao >= DataInicial && (p as cash_vale_haver).data_emissao <= DataFinal;
            }
        }

        /// <summary>
        /// Set true only after a checked range and reset by cancel, so the caller can tell how the
        /// hidden window was left.
        /// </summary>
        public bool SelecionadoComSucesso { get; private set; }
        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroValeHaver()
        {
            Mouse.OverrideCursor = null;

            InitializeComponent();
            Contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
            this.DataContext = this;

            // Runs on the first activation after each Show, so the proposed range overwrites what
            // was typed before, while returning from an alert or another application keeps it.
            var padroesAplicados = false;
            IsVisibleChanged += (sender, args) => { if (!IsVisible) padroesAplicados = false; };
            Activated += (sender, args) =>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                var dataInicial = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                var dataFinal = DateTime.Today;
             
                // Loads every record into memory; the proposal below uses only their emission
                // dates.
                var dados = Contexto.cash_vale_haver
                    .ToList();

                // If no record is from this month, start at the latest emission instead: today 15
                // March and newest record 20 February gives a start of 20 February. Max skips null
                // dates and gives null when all are null, hence the fallback.
                if (dados.Any() && !dados.Any(p => p.data_emissao >= dataInicial))
                    dataInicial = dados.Max(p => p.data_emissao) ?? dataInicial;

                dataFinal = dados.Max(p => p.data_emissao) ?? DateTime.Today;
              
                // Writes the fields directly, raising no PropertyChanged, so the text boxes are
                // filled by hand next.
                DataInicialAtual = dataInicial;
                // The end is the latest emission but never before today: in the example above it
                // becomes 15 March, while a record dated 20 March would keep 20 March.
                DataFinalAtual = dataFinal < DateTime.Today ? DateTime.Today : dataFinal;
               
                dataInicialTextBox.Text = DataInicial.ToShortDateString();           
                dataFinalTextBox.Text = DataFinal.ToShortDateString();

                dataInicialTextBox.Focus();
            } ;
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            // A hidden start box is not read, so DataInicial keeps its last stored value for the
            // check and the filter.
            if (dataInicialTextBox.Visibility == Visibility.Visible)
            {
                if (DateTime.TryParse(dataInicialTextBox.Text, out var dataInicial))
                    DataInicial = dataInicial;
                else
                {
                    MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
                                         ", emissão Inicial Inválida:" +
                                         dataInicialTextBox.Text + ".");
                    dataInicialTextBox.Focus();
                    return;
                }
            }

            if (DateTime.TryParse(dataFinalTextBox.Text, out var dataFinal)) DataFinal = dataFinal;
            else
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario + ", emissão Final Inválida:" +
                                     dataFinalTextBox.Text + ".");
                dataFinalTextBox.Focus();
                return;
            }

            // Both dates are already stored here, so a rejected range stays in the static fields
            // until the next confirm.
            if (DataFinal < DataInicial)
            {
                MensagemAlerta.Exibe(Titanium.Login.UsuarioRegistrado.nome_usuario +
                                     ", a Data de Emissão Final NÃO PODE SER ANTERIOR a Data de Inicial.",
                    CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
                return;
            }

            SelecionadoComSucesso = true;
            SelecaoSucesso?.Invoke(null, null);

            // Hides rather than closes so the instance can be shown again; the visibility handler
            // then lets the next activation reapply the proposed range.
            Hide();
        }

        private void SelecaoFiltroValeHaver_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the focused control sees the key, so Escape and F9
            // work from any box; marking them handled stops them there.
            switch (e.Key)
            {
                case Key.Escape:
                    e.Handled = true;
                    cancelarButton_Click(null, null);
                    break;
                case Key.F9:
                    confirmarButton_Click(null, null);
                    e.Handled = true;
                    break;
            }
        }
        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroValeHaver_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }
    }
}
