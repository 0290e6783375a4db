using System;
using Titanium;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// One instalment of ParcelasRecorrentes: its number, due date and value (editable before it is saved).
    /// </summary>
    public partial class ParcelaRecorrenteItem : System.Windows.Controls.StackPanel
    {
        public cash_conta_receber Parcela { get; }
        public event EventHandler ParcelaGravada;
        readonly CashEntidades Contexto;

        public ParcelaRecorrenteItem(decimal valorTotal, cash_conta_receber parcela, CashEntidades contexto, short numeroParcela)
        {
            InitializeComponent();
            Parcela = parcela;
            Contexto = contexto;
            Parcela.nume_parcela_atual = numeroParcela;
            numeroParcelaLabel.Content = numeroParcela + "ª";
            DataContext = Parcela;
        }

        /// <summary>Adds the instalment to the context as an open bill of the logged company (saved by the caller).</summary>
        public void GravarParcela()
        {
            Parcela.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
            Parcela.codi_ixletia = 0;
            Parcela.valo_liquido = Parcela.valo_aberto = Parcela.valo_documento;
            Parcela.valo_liquidado = 0;
            Parcela.situ_conta = "A RECEBER";
            Contexto.cash_conta_receber.AddObject(Parcela);
            ParcelaGravada?.Invoke(this, EventArgs.Empty);
        }
    }
}
