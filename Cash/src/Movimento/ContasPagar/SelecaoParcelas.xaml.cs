/*
 * Splits one account payable into several monthly instalments inside a dialog that binds to
 * itself. The constructor defaults to two instalments starting at the account's due date, or today
 * if it has none, and derives the rounded instalment value. Editing the count recomputes that
 * value. Confirming clones the original once per instalment, numbers and dates each clone, and
 * adds them to the window's own context. It then deletes the original and saves everything in one
 * SaveChanges call before raising SelecaoSucesso and closing.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;

using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Titanium.Utilitarios;
using Titanium.Controles;
using Titanium;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using static Titanium.Login;


namespace Cash.Movimento.ContasPagar
{
    public partial class SelecaoParcelas : Window
    {
        /// <summary>
        /// Raised only after the instalments are saved and the original is deleted.
        /// </summary>
        public event EventHandler SelecaoSucesso;

        public DateTime DataPrimeira { get; set; }

        public int NumeroParcelas { get; set; }

        public decimal ValorParcela { get; set; }

        private readonly cash_conta_pagar ContaPagar;

        private readonly CashEntidades Contexto;

        public SelecaoParcelas(cash_conta_pagar contaPagar)
        {
            // This context owns every change made by the split, so the new rows and the deletion
            // are written together.
            Contexto = new CashEntidades(ConexaoStringCash);

            InitializeComponent();
            ContaPagar = contaPagar;
            DataContext = this;

            // Defaults to 2 instalments, each the open amount split as when the count is edited.
            NumeroParcelas = 2;
            DataPrimeira = ContaPagar.data_vencimento ?? DateTime.Today;
         
            valorOriginalLabel.Content = string.Format("{0:c}", contaPagar.valo_aberto);

            ValorParcela = Math.Round(contaPagar.valo_aberto.GetValueOrDefault() / NumeroParcelas, 2);

        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This check runs again here because the count box can still hold a value below 2
            // after the edit-time warning.
            if (NumeroParcelas < 2)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O número de parcelas geradas deve ser superior a 1.", CorFundo.VERMELHO);
                numeroParcelasTextBox.Focus();
                return;
            }

            var result = MessageBox.Show(
                "Ao gerar parcelas para uma conta a pagar, o lançamento da conta a pagar original é excluido e os lançamentos de suas parcelas são criados. Este processo não pode ser revertido. Deseja prosseguir?", 
                "Confirmação", MessageBoxButton.YesNo);

            if (result != MessageBoxResult.Yes)
                return;

            for (var i = 1; i <= NumeroParcelas; i++)
			{
                // Each clone is built from ContaPagar with a fresh context and then tracked by
                // Contexto as a new row.
                var cpItem = GerenciadorObjetos.ClonarEntidade<cash_conta_pagar>(new CashEntidades(ConexaoStringCash), ContaPagar, false);

                // Instalments fall monthly: number 1 on DataPrimeira, number 3 two months later.
                cpItem.data_vencimento = DataPrimeira.AddMonths(i-1);
                // The note becomes, for example, "PARC 2/3", followed by ": " and the original
                // note when there is one.
                cpItem.obse_documento = "PARC " + i + "/" + NumeroParcelas;
                cpItem.nume_parcela_atual = (short)i;
                cpItem.nume_parcela_total = (short)NumeroParcelas;


                if (!string.IsNullOrWhiteSpace(ContaPagar.obse_documento))
                    cpItem.obse_documento += ": " + ContaPagar.obse_documento;
                
                // An empty document number becomes "PARC-2/3". Otherwise the original is cut so
                // that it fits 45 characters with "/i" appended: for i = 3 at most 43 characters
                // are kept.
                if (string.IsNullOrWhiteSpace(cpItem.nume_documento))
                    cpItem.nume_documento = "PARC-" + i + "/" + NumeroParcelas;
                else
                {
                    int tamanhoMaximoPraCaber = 45 - ("/" + i).Length;
                    cpItem.nume_documento = (ContaPagar.nume_documento.Length > tamanhoMaximoPraCaber ? ContaPagar.nume_documento.Substring(0, tamanhoMaximoPraCaber) : ContaPagar.nume_documento) + "/" + i;
                }

                // The last instalment takes the rounding remainder, so the instalments add up to
                // the open amount: 100.00 over 3 gives 33.33, 33.33 and 33.34.
                cpItem.valo_documento = cpItem.valo_aberto = cpItem.valo_liquido = i < NumeroParcelas ? ValorParcela : ContaPagar.valo_aberto.GetValueOrDefault() - ValorParcela * (NumeroParcelas - 1);

                Contexto.cash_conta_pagar.AddObject(cpItem);
            }

            // The original is loaded again through Contexto by its key so that the same context
            // tracks the deletion; First throws if the row no longer exists.
            var cpOriginal = Contexto.cash_conta_pagar.First(p => p.codi_conta_pagar == ContaPagar.codi_conta_pagar);
            Contexto.cash_conta_pagar.DeleteObject(cpOriginal);

            Contexto.SaveChanges();
            

            SelecaoSucesso.Invoke(null, null);

            Close();
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelecaoParcelas_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F9 confirms and Escape cancels; marking the key handled stops any further processing
            // of it.
            if (e.Key == Key.F9)
            {
             confirmarButton_OnClick(null, null); 
                e.Handled = true;   
            }

            if (e.Key == Key.Escape)
            {
                cancelarButton_OnClick(null, null);
                e.Handled = true;   
            }
        }

        /// <summary>
        /// Rounds to cents, for example 100.00 over 3 gives 33.33 per instalment; on confirming, the
        /// last instalment takes the remainder (33.34).
        /// </summary>
        private void NumeroParcelasTextBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            // A count below 2 only warns and refocuses the box, leaving the previous ValorParcela
            // unchanged.
            if (NumeroParcelas < 2)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O número de parcelas deve ser superior a 1. Por favor, corrija.", CorFundo.VERMELHO);
                numeroParcelasTextBox.Focus();
            }
            else
                ValorParcela = Math.Round((ContaPagar.valo_aberto.Value) / NumeroParcelas, 2);
        }

        private void SelecaoParcelas_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focus starts on the first due date, the field usually edited first.
            dataPrimeiraTextBox.Focus();
                
        }
    }
}
