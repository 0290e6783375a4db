/*
 * A WPF modal window lists the payment entries of one receivable and lets the user add entries
 * until its net value is covered. The constructor builds one SelecaoRecebimentoItem row per
 * existing entry, or opens a first row for the full net value when there are none. Saving a row
 * refreshes the totals and moves focus. When the saved row is the last one, it also opens a new
 * row for the remaining balance or closes the window. Saves and deletions are both forwarded
 * through RecebimentoGravado, which is invoked without a null check, so the caller must subscribe
 * before any row raises them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MouseKeyboardLibrary;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceber
{
    public partial class SelecaoRecebimento
    {
        public cash_conta_receber ContaAReceberAtual;
        public CashEntidades Contexto;

        public SelecaoRecebimento(cash_conta_receber contaAReceberAtual, CashEntidades contexto)
        {
            Contexto = contexto;
            ContaAReceberAtual = contaAReceberAtual;
            InitializeComponent();
            // With no entries, a first row is opened only when codi_agrupamento is null or zero; a
            // null valo_liquido is passed as 0. A grouped receivable with no entries shows no row.
            if (!ContaAReceberAtual.cash_conta_receber_recebimento.Any())
            {
                if (GerenciadorObjetos.EstaNuloOuZero(ContaAReceberAtual.codi_agrupamento))
                {
                    IncluirRecebimento(valor: ContaAReceberAtual.valo_liquido ?? 0);
                }
            }
            else
            {
                foreach (cash_conta_receber_recebimento itemConta in ContaAReceberAtual.cash_conta_receber_recebimento)
                {
                    var itemRecebimento = new SelecaoRecebimentoItem(recebimento: itemConta, contexto: Contexto, contaReceberAtual: ContaAReceberAtual)
                        {Background = Brushes.Transparent};
                    parcelasStackPanel.Children.Add(itemRecebimento);
                    // Deleting an existing entry is passed on to the calling control through
                    // RecebimentoGravado.
                    itemRecebimento.RecebimentoExcluido += (c, e) =>
                    {
                        RecebimentoGravado.Invoke(null, null);
                    };
                }
                // The remaining balance is the net value minus the sum received; a null net value
                // gives 0 here, so focus is left alone. Example: a net of 100 with 60 received
                // leaves 40, so focus goes to incluirButton when ungrouped, or to fecharButton
                // when grouped.
                if ((ContaAReceberAtual.valo_liquido - ContaAReceberAtual.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento)).GetValueOrDefault() > 0)
                    if (GerenciadorObjetos.EstaNuloOuZero(ContaAReceberAtual.codi_agrupamento))
                        incluirButton.Focus();
                    else
                        fecharButton.Focus();
            }
            AtualizaTotalizadores();
        }

        public event EventHandler RecebimentoGravado;//Evento para comunicar com o controle que chamou modal

        /// <summary>
        /// The pending label is clamped at zero. A net of 100 with 120 received shows 0, and a null
        /// net gives null, which is not greater than 0, so it also shows 0.
        /// </summary>
        public void AtualizaTotalizadores()
        {
            valorVendaLabel.Content = ContaAReceberAtual.valo_liquido;
            valorPagoLabel.Content = ContaAReceberAtual.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
            decimal? valorPagar = ContaAReceberAtual.valo_liquido - ContaAReceberAtual.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);
            valorPagarLabel.Content = valorPagar > 0 ? valorPagar : 0;
        }

        /// <summary>
        /// There are three guards, in order: a grouped receivable, no balance left, and any row
        /// still showing its gravarButton, which means that row is unsaved. The foreach cast
        /// assumes every child of the panel is a SelecaoRecebimentoItem.
        /// </summary>
        private void incluirButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (!GerenciadorObjetos.EstaNuloOuZero(ContaAReceberAtual.codi_agrupamento))
            {
                MensagemAlerta
                    .Exibe(UsuarioRegistrado.nome_usuario + ", esse Lançamento está AGRUPADO.");
                return;
            }
            decimal? valor = ContaAReceberAtual.valo_liquido - ContaAReceberAtual.cash_conta_receber_recebimento.Sum(p => p.valo_recebimento);

            // A null valor (null net value) fails this test and passes on, then becomes 0 in the
            // call below.
            if (valor <= 0)
            {
                MensagemAlerta
                    .Exibe(UsuarioRegistrado.nome_usuario + ", não há SALDO A RECEBER.");
                return;
            }

            foreach (SelecaoRecebimentoItem recebimentoItem in parcelasStackPanel.Children)
                if (recebimentoItem.gravarButton.Visibility == Visibility.Visible)
                {
                    MensagemAlerta
                        .Exibe(UsuarioRegistrado.nome_usuario + ", grave todas as parcelas antes de incluir uma nova.",
                            CorFundo.VERMELHO);
                    recebimentoItem.gravarButton.Focus();
                    return;
                }

            IncluirRecebimento(valor: valor > 0 ? valor.Value : 0);

        }

        /// <summary>
        /// The new entry uses modality 1 and the receivable's company. It is only handed to the row
        /// here and is not added to the receivable's collection.
        /// </summary>
        void IncluirRecebimento(decimal valor = 0)
        {
            const short modalidadeAvista = 1;
            var recebimento = new cash_conta_receber_recebimento
            {
                nume_modalidade = modalidadeAvista,
                valo_recebimento = valor,
                codi_empresa = ContaAReceberAtual.codi_empresa
            };

            var itemRecebimento = new SelecaoRecebimentoItem(recebimento: recebimento, contexto: Contexto, contaReceberAtual: ContaAReceberAtual);
            parcelasStackPanel.Children.Add(itemRecebimento);

            itemRecebimento.RecebimentoGravado += (c, e) =>
            {
                fecharButton.Focus();
                AtualizaTotalizadores();
                // Only the last row in the panel chains a new entry; a saved row further up just
                // moves focus to the next row's gravarButton.
                if (parcelasStackPanel.Children.IndexOf(itemRecebimento) ==
                    parcelasStackPanel.Children.Count - 1)
                {
                    // Example: with a net of 100 and 30 saved so far, 70 remains, so a new row for
                    // 70 opens. At 0 or below, the window closes.
                    decimal? valorProximoRecebimento = (ContaAReceberAtual.valo_liquido -
                                                         ContaAReceberAtual.cash_conta_receber_recebimento
                                                             .Sum(p => p.valo_recebimento));

                    if (valorProximoRecebimento > 0)
                        IncluirRecebimento(valor: valorProximoRecebimento > 0 ? valorProximoRecebimento.Value : 0);
                    else
                    {
                        fecharButton_OnClick(null, null);
                    }
                }
                else
                {
                    ((parcelasStackPanel.Children[
                        parcelasStackPanel.Children.IndexOf(itemRecebimento) + 1] as SelecaoRecebimentoItem)
                        .gravarButton).Focus();
                }
                // Enviando Sinal para Controle que chamou
                RecebimentoGravado.Invoke(null, null);
            };
            //Repassando Sinal para tela que chamou
            itemRecebimento.RecebimentoExcluido += (c, e) =>
            {
                RecebimentoGravado.Invoke(null, null);
            };

            // The constructor calls this method before the window is shown, so the focus and the
            // simulated Return press wait for ContentRendered.
            if (!IsLoaded)
            {
                ContentRendered += (s, a) =>
                {
                    itemRecebimento.meioDePagamentoComboBox.Focus();
                    KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
                };
                return;
            }
            itemRecebimento.meioDePagamentoComboBox.Focus();
            KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Return);
        }

        void SelecaoRecebimento_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;

            // Modifier keys such as LeftCtrl and RightCtrl are ignored.
            if (e.Key.ToString().Contains("Ctrl"))
                return;

            // Escape and Insert are marked handled so they map only to the close and add actions.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                fecharButton_OnClick(null, null);
            }

            if (e.Key == Key.Insert)
            {
                e.Handled = true;
                incluirButton_OnClick(null, null);
            }


        }

        /// <summary>
        /// Closing is the only action here; both Escape and the last saved row with no balance left
        /// reach it.
        /// </summary>
        void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }


    }
}
