using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.CartaoPrePago
{
    /// <summary>
    /// Filter of the prepaid-card list: the customer and the period. The last values stay in the static
    /// fields, which the list, the card screen and the report window read.
    /// </summary>
    public partial class SelecaoFiltroCartaoPrePago : Window, IPesquisaComposta
    {
        public static short CodigoRelacionamentoAtual;
        public static DateTime DataInicialAtual;
        public static DateTime DataFinalAtual;

        public Func<object, bool> Filtro
        {
            get
            {
                return p => ((cash_cartao_prepago)p).codi_relacionamento == CodigoRelacionamentoAtual
                            && ((cash_cartao_prepago)p).data_movimento >= DataInicialAtual
                            && ((cash_cartao_prepago)p).data_movimento <= DataFinalAtual;
            }
        }

        public bool SelecionadoComSucesso { get; private set; }

        public event EventHandler SelecaoSucesso;

        public SelecaoFiltroCartaoPrePago()
        {
            Mouse.OverrideCursor = null;
            InitializeComponent();
            relacionamentoComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C"), null).ListaItens;

            // The fields are filled only on the first activation after each Show, so returning
            // from an alert or another application keeps the user's edits.
            var padroesAplicados = false;
            IsVisibleChanged += (sender, args) => { if (!IsVisible) padroesAplicados = false; };
            Activated += (sender, args) =>
            {
                if (padroesAplicados) return;
                padroesAplicados = true;
                // Before any search the period is the current month.
                if (DataInicialAtual == DateTime.MinValue)
                {
                    DataInicialAtual = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    DataFinalAtual = DateTime.Today;
                }
                relacionamentoComboBox.SelectedValue = CodigoRelacionamentoAtual;
                dataInicialTextBox.Text = DataInicialAtual.ToShortDateString();
                dataFinalTextBox.Text = DataFinalAtual.ToShortDateString();
                relacionamentoComboBox.Focus();
            };
        }

        private void confirmarButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime dataInicial, dataFinal;
            if (relacionamentoComboBox.SelectedIndex < 0)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Cliente não foi selecionado corretamente.", CorFundo.VERMELHO);
                relacionamentoComboBox.Focus();
            }
            else if (!DateTime.TryParse(dataInicialTextBox.Text, out dataInicial))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Inicial recusada.", CorFundo.VERMELHO);
                dataInicialTextBox.Focus();
            }
            else if (!DateTime.TryParse(dataFinalTextBox.Text, out dataFinal) || dataFinal < dataInicial)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Data Final recusada.", CorFundo.VERMELHO);
                dataFinalTextBox.Focus();
            }
            else
            {
                CodigoRelacionamentoAtual = Convert.ToInt16(relacionamentoComboBox.SelectedValue);
                DataInicialAtual = dataInicial;
                DataFinalAtual = dataFinal;
                SelecionadoComSucesso = true;
                SelecaoSucesso?.Invoke(null, null);
                Hide();
            }
        }

        private void SelecaoFiltroCartaoPrePago_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                cancelarButton_Click(null, null);
            }
            else if (e.Key == Key.F9)
            {
                e.Handled = true;
                confirmarButton_Click(null, null);
            }
        }

        private void cancelarButton_Click(object sender, RoutedEventArgs e)
        {
            SelecionadoComSucesso = false;
            Hide();
        }

        private void SelecaoFiltroCartaoPrePago_OnClosing(object sender, CancelEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }
    }
}
