/*
 * Handles one receipt row on the screen for receiving a group of receivables. The user enters
 * payment method, amount, date, account and the cash and vale haver split of any change;
 * GravarRecebimento checks them, shares the amount out over the grouped receivables and writes the
 * records for the modality. Those records are a cash-daily entry, a customer-account debit, a card
 * receivable, a received cheque or a bank-account credit, each with cost splits merged from the
 * receivables' own splits. Saving uses up to three SaveChanges calls, because later records need
 * keys that earlier calls generate. ExcluirButton_OnClick reverses a saved row, and the event
 * handlers keep panels, change fields and the parent SelecaoRecebimentoAgrupamento in step; the
 * parent's static change total and vale haver flag are read throughout.
 */
using Titanium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ContaCorrente;
using Cash.Movimento.ContasReceber;
using Cash.Movimento.ContasReceber.Relatorios;
using Cash.Movimento.ContasReceberAgrupamento;
using Cash.Movimento.ValeHaver;
using MouseKeyboardLibrary;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberAgrupamentoSemNfe
{
	/// <summary>
	/// Interaction logic for SelecaoRecebimentoAgrupamentoItem.xaml
	/// </summary>
	public partial class SelecaoRecebimentoAgrupamentoItem : System.Windows.Controls.StackPanel
	{
		/// <summary>
		/// The receipt entity this row edits and also its DataContext. A null
		/// codi_agrupamento_conta_receber marks a receipt that was never saved, which is how the
		/// constructor chooses between edit mode and locked mode.
		/// </summary>
		public cash_agrupamento_conta_receber_recebimento Recebimento;
		/// <summary>
		/// The group being paid. Its valo_aberto, valo_liquido and valo_documento drive the
		/// share-out in GravarRecebimento, and ExcluirButton_OnClick moves its open and settled
		/// totals back by this receipt's amount.
		/// </summary>
		public cash_agrupamento_conta_receber AgrupamentoAtual;
		/// <summary>
		/// Every query, added object and SaveChanges of this row goes through this context, so any
		/// pending change made elsewhere in the same context is saved together with this row's
		/// records.
		/// </summary>
		readonly CashEntidades Contexto;
		/// <summary>
		/// Raised at the end of a successful save, after the last SaveChanges and after the row has
		/// been locked.
		/// </summary>
		public event EventHandler RecebimentoGravado;

		/// <summary>
		/// Change handed back in cash. For a new row it follows the parent's ValorTroco while the
		/// amount is typed and the user's split on save; for a saved row it is loaded from the
		/// stored change cash entry, and deletion uses it to decide whether that entry must be
		/// reversed.
		/// </summary>
		decimal ValorTrocoDinheiro;
		/// <summary>
		/// Change handed back as a vale haver: the parent's change total minus the cash part,
		/// loaded from the stored vale haver for a saved row, and held at zero when the parent does
		/// not allow vale haver change.
		/// </summary>
		decimal ValorTrocoValeHaver;

		/// <summary>
		/// Builds the row in one of two modes. A new receipt stays editable and is dated today; a
		/// saved receipt is locked and shows its stored account, cheque due date, received vale
		/// haver and change split.
		/// </summary>
		public SelecaoRecebimentoAgrupamentoItem(cash_agrupamento_conta_receber_recebimento recebimento, CashEntidades contexto, cash_agrupamento_conta_receber agrupamentoAtual)
		{
			this.Recebimento = recebimento;
			this.AgrupamentoAtual = agrupamentoAtual;
			this.Contexto = contexto;
			InitializeComponent();
			this.DataContext = Recebimento;

			// Preselects the stored modality; saved rows still call the selection handler directly
			// further down so the panels match it.
			meioDePagamentoComboBox.SelectedValue = Recebimento.nume_modalidade;
			// Only the text box gets today's date here, and only when the stored date is null or
			// DateTime.MinValue; new rows also get the entity date set below.
			if (Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(Recebimento.data_recebimento)) dataRecebimentoTextBox.Text = DateTime.Today.ToShortDateString();
			// GotFocus and LostFocus bubble up from the child controls, so the whole row is
			// highlighted while any field inside it has focus.
			this.GotFocus += delegate (object c, RoutedEventArgs e)
			{
				this.Background = Brushes.Thistle;
			};
			this.LostFocus += delegate (object c, RoutedEventArgs e)
			{
				this.Background = Brushes.Transparent;
			};

			ValorTrocoDinheiro = 0;
			// When the parent does not allow change as a vale haver, that part is fixed at zero
			// and the change composition panel is hidden; the text-changed handler keeps it so.
			if (!Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.UtilizaTrocoValeHaver) 
			{
				ValorTrocoValeHaver = 0;
				composicaoTrocoStackPanel.Visibility = Visibility.Collapsed;
			}
			// Both vale haver panels start hidden; the modality handler and the vale haver change
			// handler show them when they apply.
			equivalenciaValeHaverStackPanel.Visibility = valeHaverRecebidoStackPanel.Visibility = Visibility.Collapsed;

			// Never saved: nothing exists yet to delete or print, so those buttons are hidden and
			// the entry fields are opened.
			if (Recebimento.codi_agrupamento_conta_receber == null)
			{
				excluirButton.Visibility = Visibility.Collapsed;
				reciboButton.Visibility = Visibility.Collapsed;

				valorRecebimentoTextBox.defineEditavel(true);
				meioDePagamentoComboBox.defineEditavel(true);
				dataRecebimentoTextBox.defineEditavel(true);

				// The entity date is set so the check against the group's issue date in
				// GravarRecebimento has a value even when the date box is hidden.
				Recebimento.data_recebimento = DateTime.Today;
			}
			else
			{
				// Saved receipt: saving and cancelling are gone and every entry field is locked;
				// only printing and deletion remain.
				cancelarButton.Visibility = gravarButton.Visibility = Visibility.Collapsed;
				reciboButton.Visibility = Visibility.Visible;
				excluirButton.Visibility = Visibility.Visible;

				valorRecebimentoTextBox.defineEditavel(false);
				meioDePagamentoComboBox.defineEditavel(false);
				contaCaixaBancoComboBox.defineEditavel(false);
				dataRecebimentoTextBox.defineEditavel(false);
				numeroValeHaverRecebidoTextBox.defineEditavel(false);
				trocoDinheiroTextBox.defineEditavel(false);
				trocoValeHaverTextBox.defineEditavel(false);
				descEquivalenciaValeHaverTextBox.defineEditavel(false);

				// Called with null arguments to rebuild the account list and the panels for the
				// stored modality. The account combo gets its items from this call, so the stored
				// account can only be selected after it.
				meioDePagamentoComboBox_SelectionChanged(null, null);

				// For these modalities the stored cash or bank account is shown in the combo just
				// filled.
				if (Recebimento.nume_modalidade == 1 || Recebimento.nume_modalidade == 13 || Recebimento.nume_modalidade == 15 ||
					Recebimento.nume_modalidade == 21 || Recebimento.nume_modalidade == 17 || Recebimento.nume_modalidade == 14)
					contaCaixaBancoComboBox.SelectedValue = recebimento.codi_banco_caixa;
				else if (Recebimento.nume_modalidade == 4 || Recebimento.nume_modalidade == 5)
				{
					// Cheque modalities show the due date of the first cheque attached to the
					// receipt.
					cash_cheque_recebido cheque = Recebimento.cash_cheque_recebido.FirstOrDefault();
					if (cheque != null) dataVencimentoChequeTextBox.Text = cheque.data_vencimento.Value.ToShortDateString();
				}
				else if (Recebimento.nume_modalidade == 7)
				{
					// The received vale haver is the one settled by this receipt with settlement
					// type 3, the same 3 that GravarRecebimento passes to BaixaValeHaver;
					// cancelled ones are skipped.
					cash_vale_haver valeHaverRecebido = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_agrupamento_recebimento_baixa == Recebimento.codi_agrupamento_conta_receber_recebimento  && p.tipo_baixa_vale_haver == 3 && !p.stat_cancelado);
					if (valeHaverRecebido != null) numeroValeHaverRecebidoTextBox.Text = valeHaverRecebido.codi_vale_haver.ToString();
				}

				// The saved change is loaded whether or not the change panel is in use, so that deleting
				// the receipt reverses it. The panel itself is shown only while it is in use.
				cash_caixa_diario caixaDiarioTroco = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_agrupamento_conta_receber_recebimento == Recebimento.codi_agrupamento_conta_receber_recebimento &&
																										p.tipo_origem_movimento == (int)Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoRecebtoConta);
				// No stored change entry means no cash change.
				ValorTrocoDinheiro = caixaDiarioTroco?.valo_movimento ?? 0;

				cash_vale_haver valeHaverTroco = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_agrupamento_recebimento_origem == Recebimento.codi_agrupamento_conta_receber_recebimento &&
																										p.tipo_origem_vale_haver == (int)Utilitarios.OrigemValeHaverEmitidoEnum.TrocoRecebimentoConta && !p.stat_cancelado);
				// The vale haver issued as change is found through its origin receipt code, which
				// GravarRecebimento sets after the receipt has its key.
				ValorTrocoValeHaver = valeHaverTroco?.valo_vale_haver ?? 0;
				descEquivalenciaValeHaverTextBox.Text = valeHaverTroco?.desc_equivalencia ?? "";

				// Both change fields are filled in n2 format even when the panel stays hidden, so
				// the values are on hand if it is shown later.
				trocoDinheiroTextBox.Text = string.Format("{0:n2}", ValorTrocoDinheiro);
				trocoValeHaverTextBox.Text = string.Format("{0:n2}", ValorTrocoValeHaver);
				// This can only hide the panel: one already collapsed by the vale haver flag stays
				// collapsed, and a visible one is hidden when the saved receipt gave no change.
				if (composicaoTrocoStackPanel.Visibility == Visibility.Visible)
					composicaoTrocoStackPanel.Visibility = ValorTrocoDinheiro + ValorTrocoValeHaver > 0 ? Visibility.Visible : Visibility.Collapsed;
			}

			// Focus starts on the payment method, the first field the save checks depend on.
			meioDePagamentoComboBox.Focus();
		}

		/// <summary>
		/// F8 reaches this through the preview key handler as well; the success flag is not used
		/// here.
		/// </summary>
		private void GravarButton_OnClick(object sender, RoutedEventArgs e)
		{
			GravarRecebimento();
		}

		/// <summary>
		/// Returns true only after all records are saved and the row is locked. A refused check
		/// shows a message, moves focus to the field concerned and returns false. Entity fields are
		/// changed in memory as checks pass, so a later refusal leaves those edits in the context;
		/// DesfazBaixasContasReceber is called where receivables were already settled.
		/// </summary>
		public bool GravarRecebimento()
		{
			short codigoBancoCaixa;
			cash_vale_haver valeHaverExistente = null, trocoValeHaver = null;

			decimal valorRecebimento = 0;
			// The amount is parsed with the current culture, and zero or negative amounts are
			// refused before anything is touched.
			if (!decimal.TryParse(valorRecebimentoTextBox.Text, out valorRecebimento) || valorRecebimento <= 0)
			{
				MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, O valor Recebido não é válido.", CorFundo.VERMELHO);
				valorRecebimentoTextBox.Focus();
				return false;
			}

			codigoBancoCaixa = 0;
			// The account is read only while its combo is visible, meaning the modality handler
			// has shown the account panel; otherwise the receipt is saved with account 0.
			if (contaCaixaBancoComboBox.SelectedValue != null && contaCaixaBancoComboBox.IsVisible) short.TryParse(contaCaixaBancoComboBox.SelectedValue.ToString(), out codigoBancoCaixa);
			// A payment method must be selected before it is read.
			if (meioDePagamentoComboBox.SelectedValue == null)
			{
				MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, selecione corretamente o Meio de Pagamento para concluir a Baixa.", CorFundo.AMARELO);
				meioDePagamentoComboBox.Focus();
				return false;
			}
			// The selected modality code is parsed as sbyte; every branch below is chosen by this
			// value.
			Recebimento.nume_modalidade = sbyte.Parse(meioDePagamentoComboBox.SelectedValue.ToString());
			Recebimento.valo_recebimento = valorRecebimento;
			Recebimento.codi_banco_caixa = codigoBancoCaixa;


			// The split is checked only while the panel is visible, and dots are removed before
			// parsing. With a change total of 50, 30 in cash plus 20 in vale haver passes, while
			// 30 plus 10 is refused.
			if (composicaoTrocoStackPanel.Visibility == Visibility.Visible)
			{
				decimal.TryParse(trocoDinheiroTextBox.Text.Replace(".", ""), out ValorTrocoDinheiro);
				decimal.TryParse(trocoValeHaverTextBox.Text.Replace(".", ""), out ValorTrocoValeHaver);

				if (ValorTrocoDinheiro + ValorTrocoValeHaver != Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, a soma do Troco em Dinheiro + Vale Haver deve ser igual ao VALOR TOTAL DO TROCO.",
										 CorFundo.VERMELHO);
					trocoDinheiroTextBox.Focus();
					return false;
				}
			}

			// When the date box is hidden this keeps the default DateTime, which is what is later
			// passed to ObterOuAbrirCaixaAtual, and the entity keeps the date set in the
			// constructor.
			DateTime dataRecebimento = new DateTime();
			if (dataRecebimentoTextBox.Visibility == Visibility.Visible)
			{
				// Dates in the future or before 2016 are refused, as is text that does not parse.
				if (!DateTime.TryParse(dataRecebimentoTextBox.Text, out dataRecebimento) || dataRecebimento > DateTime.Today || dataRecebimento.Year < 2016)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Data do Recebimento Recusada.", CorFundo.VERMELHO);
					dataRecebimentoTextBox.Focus();
					return false;
				}
				Recebimento.data_recebimento = dataRecebimento;
			}

			// Uses the entity date, so the check also covers a hidden date box.
			if (Recebimento.data_recebimento < AgrupamentoAtual.data_agrupamento)
			{
				MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, não é permitida DATA de Recebimento anterior à Data da Emissão.", CorFundo.ROXO);
				dataRecebimentoTextBox.Focus();
				return false;
			}

			// These modalities post to a cash or bank account and need one chosen; the message
			// tells an empty account list apart from a missing choice.
			if ((Recebimento.nume_modalidade == 1 ||
				Recebimento.nume_modalidade == 13 ||
				Recebimento.nume_modalidade == 15 ||
				Recebimento.nume_modalidade == 21 ||
				Recebimento.nume_modalidade == 17 ||
				Recebimento.nume_modalidade == 12 ||
				Recebimento.nume_modalidade == 14) && codigoBancoCaixa == 0)
			{
				if (contaCaixaBancoComboBox.Items.Count == 0)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, NÃO há conta de Banco ou Caixa cadastrado para concluir a Baixa.", CorFundo.AMARELO);
				}
				else
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, selecione corretamente o Banco/Caixa para concluir a Baixa.", CorFundo.AMARELO);
				}
				contaCaixaBancoComboBox.Focus();
				return false;
			}

			// Due date for a cheque record. Modality 4 takes the receipt date and locks the field;
			// modality 5 reads the field and needs a date after the receipt date, so the same day
			// is refused and the next day passes.
			DateTime dataVencimento = new DateTime();
			if (Recebimento.nume_modalidade == 4)
			{
				dataVencimentoChequeTextBox.Text = Recebimento.data_recebimento.ToShortDateString();
				dataVencimentoChequeTextBox.defineEditavel(false);
				dataVencimento = Recebimento.data_recebimento;
			}
			if (Recebimento.nume_modalidade == 5)
			{
				DateTime.TryParse(dataVencimentoChequeTextBox.Text, out dataVencimento);
				if (Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(dataVencimento))
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Data de Vencimento do Cheque RECUSADA.", CorFundo.VERMELHO);
					dataVencimentoChequeTextBox.Focus();
					return false;
				}

				if (dataVencimento <= Recebimento.data_recebimento && Recebimento.nume_modalidade == 5)
				{
					MensagemAlerta.Exibe("Para cheque A PRAZO, o Vencimento deve ser posterior ao Recebimento.", CorFundo.VERMELHO);
					dataVencimentoChequeTextBox.Focus();
					return false;
				}
			}

			// Modality 12 is refused only when the customer's pre-paid limit is exactly zero; no
			// other comparison with the limit is made here.
			if (Recebimento.nume_modalidade == 12)
			{
				if (AgrupamentoAtual.geral_relacionamento.limi_pre_pago == 0)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Limite Pré-Pago insuficiente.", CorFundo.VERMELHO);
					return false;
				}
			}

			// Total or partial decides the history wording and the cash entry's origin type; with
			// 300 open, receiving 350 counts as total and 200 as partial.
			bool quitado = Recebimento.valo_recebimento >= AgrupamentoAtual.valo_aberto;

			// Amount still to share out; the last receivable takes whatever remains of it.
			decimal valorRateios = valorRecebimento;

			// Used to recognise the last linked item, which gets the remainder instead of a share
			// by ratio.
			int totalContasReceberVinculadas = AgrupamentoAtual.cash_agrupamento_conta_receber_item.Count;
			// Base history for the records, cut to 150 characters; the vale haver, card and bank
			// branches rebuild it.
			string historico = $"{(quitado ? "RECEBTO.TOTAL" : "RECEBTO.PARCIAL")} AGRUPAMENTO {AgrupamentoAtual.codi_agrupamento_conta_receber} {AgrupamentoAtual.geral_relacionamento.nome_razao_social} {AgrupamentoAtual.obse_documento}";

			historico = TrataString.Trunca(historico, 150);
			
			//verifica se já está aberto caixa na data de emissão
			int codigoCaixaDiarioAtual = 0;
			// Cash change and modalities 1, 14 and 7 use the daily cash of the chosen account when
			// that account has stat_caixa_diario set, otherwise account 0; every other modality
			// uses account 0.
			if ((ValorTrocoDinheiro > 0 || 
				Recebimento.nume_modalidade == 1 ||  
				Recebimento.nume_modalidade == 14) || 
				Recebimento.nume_modalidade == 7)
			{
				bool caixaDiarioAberto = false;
				if (codigoBancoCaixa > 0)
				{
					cash_banco_caixa caixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoBancoCaixa);
					if (caixa != null) caixaDiarioAberto = caixa.stat_caixa_diario;
				}

				codigoCaixaDiarioAtual = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, caixaDiarioAberto ? codigoBancoCaixa : (short)0, dataRecebimento);
				// A result below 1 stops the save; -2 also sends focus to the date box.
				if (codigoCaixaDiarioAtual < 1)
				{
					if (codigoCaixaDiarioAtual == -2) dataRecebimentoTextBox.Focus();
				    return false;
				}
			}
			else
			{
				codigoCaixaDiarioAtual = GerenciadorCaixaDiario.ObterOuAbrirCaixaAtual(Contexto, 0, dataRecebimento);
				if (codigoCaixaDiarioAtual < 1)
				{
					if (codigoCaixaDiarioAtual == -2) dataRecebimentoTextBox.Focus();
				    return false;
				}
			}


			//CRIAÇÃO DO CAIXA DIÁRIO
			cash_caixa_diario caixaDiario = new cash_caixa_diario();
			decimal valorAmortizado;
			decimal valorRecebido = Recebimento.valo_recebimento;
			// Sum of the receipts already in the group's receipt collection, used to cap the
			// amount at what the group still owes.
			decimal valoRecebtosDaoBase = AgrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Sum(p => p.valo_recebimento);
			// One-based position of the receivable being processed, compared with the item count
			// to find the last one.
			int contaReceberProcessoAtual = 1;
			// Modalities 1, 7 and 14 share one cash-daily entry object; 1 and 14 also settle the
			// receivables in this block.
			if (Recebimento.nume_modalidade == 1 || Recebimento.nume_modalidade == 7 || Recebimento.nume_modalidade == 14)
			{
				if (Recebimento.nume_modalidade == 1 || Recebimento.nume_modalidade == 14)
				{
					// Caps the amount at the group's net value minus receipts already recorded,
					// and then drops the cash change. With net 500, 200 recorded and 350 received,
					// 300 is settled and posted and no change entry is made.
					if (valorRecebido > (AgrupamentoAtual.valo_liquido - valoRecebtosDaoBase))
					{
						valorRecebido = AgrupamentoAtual.valo_liquido - valoRecebtosDaoBase;
						ValorTrocoDinheiro = 0;
					}

					// Incoming "E" entry in the daily cash; for modality 14 it is flagged so the
					// cash balance does not change.
					caixaDiario = new cash_caixa_diario()
					{
						codi_caixa_diario_controle = codigoCaixaDiarioAtual,
						codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento,
						data_movimento = Recebimento.data_recebimento,
						nume_documento = "AG.CR-" + AgrupamentoAtual.codi_agrupamento_conta_receber,
						hist_movimento = TrataString.Trunca(historico, 150),
						tipo_movimento = "E",
						tipo_origem_movimento = (short?) (quitado ? Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoTotalConta : Utilitarios.OrigemLancamentoCaixaDiarioEnum.RecebtoParcialConta),
						valo_movimento = valorRecebido,
						stat_nao_altera_saldo = Recebimento.nume_modalidade == 14
					};

					// The share-out starts again from the capped amount.
					valorRateios = valorRecebido;
					foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
					{
						// Each receivable is loaded from the context by its code; one that is not
						// found gets no share and does not advance the position counter.
						cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);
						if (contaReceberAlvo == null) continue;

						// Every item but the last gets amount × item open ÷ group open, rounded to
						// 2 places, and the last takes the rest. Group open 300, items open 100
						// and 200, receiving 150: the first gets round(150 × 100 ÷ 300) = 50 and
						// the last the remaining 100. A null open value makes the ratio 0.
						valorAmortizado = valorRateios; //conta-receber.valor_em_aberto-original / conta-receber-agrupada.valor_em_aberto-conforme-originais *
											  //conta-receber.valor_em_recebimento-agrupado / conta-receber-agrupada.valor_liquido-original;
						if (contaReceberProcessoAtual != totalContasReceberVinculadas)
						{
							valorAmortizado = Math.Round(valorRecebido * (contaReceberAlvo.valo_aberto / AgrupamentoAtual.valo_aberto ?? 0), 2);
						}
						// When the receipt covers the whole group, or a share exceeds the item's
						// open value, the item is settled for exactly its open amount.
						if (valorRecebido >= AgrupamentoAtual.valo_aberto || valorAmortizado > contaReceberAlvo.valo_aberto)
						{
							valorAmortizado = contaReceberAlvo.valo_aberto ?? 0;
						}
						valorRateios -= valorAmortizado;
						contaReceberProcessoAtual++;

						// Settled grows by the share and open is worked out again as net minus
						// settled, so open = liquido − liquidado holds after every receipt.
						contaReceberAlvo.valo_liquidado = contaReceberAlvo.valo_liquidado + valorAmortizado;
						contaReceberAlvo.valo_aberto = contaReceberAlvo.valo_liquido - (contaReceberAlvo.valo_liquidado ?? 0);

						// One receipt row per settled receivable. It copies the group receipt code
						// while that is still 0 for a new receipt; the loop after the main save
						// fills in the real code.
						cash_conta_receber_recebimento recebimentoGerado = new cash_conta_receber_recebimento();
						recebimentoGerado.codi_conta_receber = contaReceberAlvo.codi_conta_receber;
						recebimentoGerado.valo_recebimento = valorAmortizado;
						recebimentoGerado.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
						recebimentoGerado.data_recebimento = Recebimento.data_recebimento;
						recebimentoGerado.nume_modalidade = (short?)Recebimento.nume_modalidade;
						recebimentoGerado.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
						recebimentoGerado.codi_banco_caixa = codigoBancoCaixa;
						contaReceberAlvo.cash_conta_receber_recebimento.Add(recebimentoGerado);

						// Split factor: item open over the group's document value, times amount
						// over the group's net value. Item open 100, document 300, amount 150, net
						// 300 gives 1/3 × 1/2 = 1/6, so a split of 60 adds 10.
						decimal perc = contaReceber.valo_aberto / AgrupamentoAtual.valo_documento;
						perc *= valorRecebido / AgrupamentoAtual.valo_liquido;
						foreach (cash_conta_receber_rateio rateio in contaReceberAlvo.cash_conta_receber_rateio)
						{
							// Splits are merged on cost centre, radar account, operational
							// account, vehicle and season; debit and credit accounts come from the
							// first split that creates a key.
							cash_caixa_diario_rateio caixaDiarioRateio = caixaDiario.cash_caixa_diario_rateio.FirstOrDefault(
							   p =>
								   p.codi_centro_custo == rateio.codi_centro_custo &&
								   p.codi_conta_radar == rateio.codi_conta_radar &&
								   p.codi_conta_operacional == rateio.codi_conta_operacional &&
								   p.codi_veiculo_maquina == rateio.codi_veiculo_maquina &&
								   p.codi_safra == rateio.codi_safra);

							// Each split is rounded to 2 places before it is added, which is where
							// the rounding gap fixed below comes from.
							decimal valoRateioFinal = Math.Round((rateio.valo_rateio ?? 0) * perc, 2);

							if (caixaDiarioRateio == null)
							{
								caixaDiarioRateio = new cash_caixa_diario_rateio()
								{
									codi_caixa_diario = caixaDiario.codi_caixa_diario,
									valo_rateio = valoRateioFinal,
									codi_centro_custo = (short?)rateio.codi_centro_custo ?? 0,
									codi_conta_radar = rateio.codi_conta_radar,
									codi_conta_contabil_credito = (short?)rateio.codi_conta_contabil_credito ?? 0,
									codi_conta_contabil_debito = (short?)rateio.codi_conta_contabil_debito ?? 0,
									codi_conta_operacional = (short?)rateio.codi_conta_operacional ?? 0,
									codi_veiculo_maquina = (short?)rateio.codi_veiculo_maquina ?? 0,
									codi_safra = (short?)rateio.codi_safra ?? 0
								};

								caixaDiario.cash_caixa_diario_rateio.Add(caixaDiarioRateio);
							}
							else
							{
								caixaDiarioRateio.valo_rateio = caixaDiarioRateio.valo_rateio + valoRateioFinal;
							}
						}

						// The first split absorbs the rounding gap so the merged splits add up to
						// the amount; splits totalling 99.99 on 100 give the first one +0.01. It
						// runs after every item, so the last pass sets the final total.
						if (caixaDiario.cash_caixa_diario_rateio.Any())
						{
							decimal vlRateios = caixaDiario.cash_caixa_diario_rateio.Sum(p => p.valo_rateio).GetValueOrDefault() - valorRecebido;
							caixaDiario.cash_caixa_diario_rateio.First().valo_rateio -= vlRateios;
						}
					}
					// The account is written again after the share-out; the cash entry itself does
					// not carry it.
					Recebimento.codi_banco_caixa = codigoBancoCaixa;
					// Adding the entry to the receipt's collection saves it together with the
					// receipt.
					Recebimento.cash_caixa_diario.Add(caixaDiario);
				}
				if (Recebimento.nume_modalidade == 14)
				{
					// Paying with customer credit may not exceed what is still owed (the amount was
					// capped to it above), because no change can be given from credit. The
					// settlements above are taken back, the row is removed and an Insert key press
					// is simulated, which hands control back to the parent screen's key handling.
					if (Recebimento.valo_recebimento > valorRecebido)
					{
						DesfazBaixasContasReceber();
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, Para Recebimento com Crédito de Cliente NÃO É PERMITIDO DEVOLVER TROCO.", CorFundo.ROXO);
						CancelarButton_OnClick(null, null);
						KeyboardSimulator.KeyPress(System.Windows.Forms.Keys.Insert);
						return false;
					}

					// Debit "D" on the customer account for the capped amount.
					// ExcluirButton_OnClick later finds this debit through the cash entry it is
					// linked to below.
					cash_conta_cliente relacionamentoSaldoDebito = new cash_conta_cliente
					{
						codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa,
						codi_relacionamento = AgrupamentoAtual.codi_relacionamento,
						data_movimento = Recebimento.data_recebimento,
						desc_movimento = historico,
						nume_documento = "AG.CR-" + AgrupamentoAtual.codi_agrupamento_conta_receber,
						tipo_movimento = "D",
						tipo_origem_movimento = "R",//Origem do D-Débito é somente no Prepago, sempre será R
						tipo_destino_movimento = "D",
						codi_banco_caixa_destino = Recebimento.codi_banco_caixa,
						valo_movimento = valorRecebido,
						codi_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento
					};
					Contexto.cash_conta_cliente.AddObject(relacionamentoSaldoDebito);

					// The shared cash entry is filled again for this case: same amount and
					// document as the debit, origin ReducaoCreditoCliente, cash balance
					// unaffected.
					caixaDiario.codi_caixa_diario_controle = codigoCaixaDiarioAtual;
					caixaDiario.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
					caixaDiario.data_movimento = relacionamentoSaldoDebito.data_movimento;
					caixaDiario.tipo_movimento = "E";
					caixaDiario.stat_nao_altera_saldo = true;
					caixaDiario.tipo_origem_movimento = (short?)Utilitarios.OrigemLancamentoCaixaDiarioEnum.ReducaoCreditoCliente;
					caixaDiario.valo_movimento = relacionamentoSaldoDebito.valo_movimento;
					caixaDiario.nume_documento = relacionamentoSaldoDebito.nume_documento;
					caixaDiario.hist_movimento = TrataString.Trunca(historico, 150);

					// Linking the debit to the cash entry gives it that entry's key on save, which
					// is the key deletion searches by.
					relacionamentoSaldoDebito.cash_caixa_diario = caixaDiario;
				}
				if (Recebimento.nume_modalidade == 7)
				{
					// The received vale haver number must parse to a non-zero value; a failure
					// here comes after the daily cash has already been opened.
					int numeroValeHaver = 0;
					int.TryParse(numeroValeHaverRecebidoTextBox.Text, out numeroValeHaver);
					if (numeroValeHaver == 0)
					{
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o Nº do Vale Haver não foi informado corretamente.", CorFundo.AMARELO);
						numeroValeHaverRecebidoTextBox.Focus();
						return false;
					}

					// The vale haver must exist, must not be cancelled and must not be settled
					// yet; each refusal sends focus back to the number box.
					valeHaverExistente = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_vale_haver == numeroValeHaver);

					if (valeHaverExistente == null)
					{
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, esse Vale Haver NÃO ESTÁ CADASTRADO.", CorFundo.AMARELO);
						numeroValeHaverRecebidoTextBox.Focus();
						return false;
					}

					if (valeHaverExistente != null && valeHaverExistente.stat_cancelado)
					{
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o Vale Haver informado FOI CANCELADO.", CorFundo.AMARELO);
						numeroValeHaverRecebidoTextBox.Focus();
						return false;
					}

					// A settlement date that is neither null nor DateTime.MinValue means the vale
					// haver was already used.
					if (valeHaverExistente != null && !Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(valeHaverExistente.data_baixa))
						{
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o Vale Haver informado JÁ FOI BAIXADO em {valeHaverExistente.data_baixa.Value.ToShortDateString()}", CorFundo.AMARELO);
						numeroValeHaverRecebidoTextBox.Focus();
						return false;
					}


					// History names the received vale haver and the group, cut to 150 characters.
					historico = $"REC.VALE HAVER {numeroValeHaverRecebidoTextBox.Text} REC.AGRUPADO {AgrupamentoAtual.codi_agrupamento_conta_receber} {AgrupamentoAtual.geral_relacionamento.nome_razao_social}";
					historico = TrataString.Trunca(historico, 150);

					// The vale haver cash entry is added straight to the context rather than
					// through the receipt, with codi_venda holding the group code, the full typed
					// amount, a document cut to 20 characters and no effect on the cash balance.
					caixaDiario.codi_caixa_diario_controle = codigoCaixaDiarioAtual;
					caixaDiario.codi_venda = AgrupamentoAtual.codi_agrupamento_conta_receber;
					caixaDiario.data_movimento = Recebimento.data_recebimento;
					caixaDiario.tipo_movimento = "E";
					caixaDiario.stat_nao_altera_saldo = true;
					caixaDiario.tipo_origem_movimento = (short?)Utilitarios.OrigemLancamentoCaixaDiarioEnum.BaixaValeHaverRecebtoConta;
					caixaDiario.valo_movimento = Recebimento.valo_recebimento;
					caixaDiario.nume_documento = TrataString.Trunca($"VH-{numeroValeHaverRecebidoTextBox.Text} /AGR.{AgrupamentoAtual.codi_agrupamento_conta_receber}", 20);
					caixaDiario.hist_movimento = TrataString.Trunca(historico, 150);

					Contexto.cash_caixa_diario.AddObject(caixaDiario);
				}
			}
			else if (Recebimento.nume_modalidade == 2 || Recebimento.nume_modalidade == 3 || Recebimento.nume_modalidade == 19 || Recebimento.nume_modalidade == 20)//Cartão
			{
				// Card modalities 2, 3, 19 and 20 turn the receipt into a new receivable for the
				// card instead of a cash or bank posting.
				if (!Contexto.cash_bandeira_cartao.Any())
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, ERRO: Não é possível efetuar BAIXA com cartão de débito pois não há bandeiras de cartão cadastradas.", CorFundo.AMARELO);
					meioDePagamentoComboBox.Focus();
				}

				// 2 and 19 are debit "D", 3 and 20 credit "C"; this decides the history wording
				// and the due date offset below.
				string tipoOperacaoCartao = Recebimento.nume_modalidade == 2 || Recebimento.nume_modalidade == 19 ? "D" : "C";
				short? codigoCarteiraCartao = AgrupamentoAtual.codi_carteira_cobranca;
				short codigoBandeiraCartao = 0;
				// The terminal is charged here only for the ELGIN provider and modalities 19 and
				// 20, with 20 sent as credit and 19 as debit. Success needs a confirmed request
				// and a non-empty NSU, and the slip is printed at once.
				if (PontoDeAcesso.prov_tef == (int)TipoProvedorTef.TefElgin && (Recebimento.nume_modalidade == 19 || Recebimento.nume_modalidade == 20))
				{
					string id = AgrupamentoAtual.codi_agrupamento_conta_receber.ToString();
					bool resultadoTef = GerenciadorTef.GravaReqVendaElgin(id, Recebimento.valo_recebimento, Recebimento.nume_modalidade == 20 ? TipoVendaTef.CreditoAVista : TipoVendaTef.DebitoAVista);
					if (resultadoTef)
					{
						GerenciadorTef.ConfirmaTransacaoTefElgin();
						// Takes the registered brand whose name contains the brand the terminal
						// returned; when several match, the last one listed wins.
						Contexto.cash_bandeira_cartao.ToList().ForEach(p =>
						{
							if (p.nome_bandeira_cartao.Contains(GerenciadorTef.BandeiraCartao)) codigoBandeiraCartao = p.codi_bandeira_cartao;
						});
						// The financial institution comes from the first item of the payment
						// method record for this modality and the logged-in company.
						cash_meio_pagamento modalidade = Contexto.cash_meio_pagamento.FirstOrDefault(p => p.codi_empresa == EmpresaRegistrada.codi_empresa && p.nume_modalidade == Recebimento.nume_modalidade);
						if (modalidade != null && modalidade.cash_meio_pagamento_item.Any())
						{
							Recebimento.codi_instituicao_financeira = modalidade.cash_meio_pagamento_item.First().codi_instituicao_financeira;
						}
						// The NSU stored here is what ComprovanteTefButtonOnClick prints on the
						// slip.
						Recebimento.nume_nsu_meio_eletronico = GerenciadorTef.NsuRetorno;
						resultadoTef = !string.IsNullOrEmpty(Recebimento.nume_nsu_meio_eletronico);
					}

					if (!resultadoTef)
					{
						MensagemAlerta.Exibe("Operação Cancelada !", CorFundo.ROXO);
						valorRecebimentoTextBox.Focus();
						return false;
					}
					else
					{
						ComprovanteTefButtonOnClick(null, null);
					}
				}
				// Without a brand from the terminal, a dialog asks for brand, wallet and, when its
				// panel shows, institution; closing it without a choice stops the save before any
				// receivable is settled.
				if (codigoBandeiraCartao == 0)
				{
					SelecaoDadosParcelaItem selecao = new SelecaoDadosParcelaItem(Recebimento.nume_modalidade, Window.GetWindow(this), true);
					selecao.ShowDialog();

					if (!selecao.SelecionadoComSucesso) return false;

					codigoBandeiraCartao = (short)selecao.bandeiraComboBox.SelectedValue;
					codigoCarteiraCartao = (short)selecao.carteiraComboBox.SelectedValue;
					if (selecao.instituicaoFinanceiraStackPanel.Visibility == Visibility.Visible) Recebimento.codi_instituicao_financeira = (short)selecao.instituicaoFinanceiraComboBox.SelectedValue;
				}

				// The brand record is needed only for its name in the history text.
				cash_bandeira_cartao bandeira = Contexto.cash_bandeira_cartao.First(p => p.codi_bandeira_cartao == codigoBandeiraCartao);

				historico = $"RECEB.AGRUPAMENTO Nº {AgrupamentoAtual.codi_agrupamento_conta_receber} DE {AgrupamentoAtual.data_agrupamento.ToShortDateString()} - CARTÃO DE {(tipoOperacaoCartao == "D" ? "DÉBITO " : "CRÉDITO ")}{bandeira?.nome_bandeira_cartao}";
				historico = TrataString.Trunca(historico, 150);

				cash_forma_pagamento formaPagamento = new cash_forma_pagamento();
				// The card receivable's customer is the default client of the payment form
				// registered for the same modality code; without such a form the group's customer
				// is used.
				if (Recebimento.nume_modalidade == 2)
				{
					formaPagamento = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 2);
				}
				else if (Recebimento.nume_modalidade == 19)
				{
					formaPagamento = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 19);
				}
				else if (Recebimento.nume_modalidade == 3)
				{
					formaPagamento = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 3);
				}
				else if (Recebimento.nume_modalidade == 20)
				{
					formaPagamento = Contexto.cash_forma_pagamento.FirstOrDefault(p => p.codi_modalidade_venda == 20);
				}

				// A single-instalment receivable for the full typed amount, due 2 days after
				// receipt for debit and 32 for credit, with codi_agrupamento 0 so it can be
				// grouped later. Deletion refuses once it is grouped or its open value no longer
				// equals its document value.
				cash_conta_receber novaContaReceberPagtoCartao = new cash_conta_receber
				{
					codi_relacionamento = formaPagamento == null ? AgrupamentoAtual.codi_relacionamento : formaPagamento.codi_cliente_padrao,
					valo_aberto = Recebimento.valo_recebimento,
					valo_liquido = Recebimento.valo_recebimento,
					valo_documento = Recebimento.valo_recebimento,
					valo_liquidado = 0,
					nume_documento = "AGR." + AgrupamentoAtual.codi_agrupamento_conta_receber,
					nume_parcela_atual = 1,
					nume_parcela_total = 1,
					data_vencimento = Recebimento.data_recebimento.AddDays(tipoOperacaoCartao == "D" ? 2 : 32),
					data_emissao = Recebimento.data_recebimento,
					obse_documento = historico,
					codi_ixletia = 0,
					codi_empresa = AgrupamentoAtual.codi_empresa,
					situ_conta = "A RECEBER",
					data_recebimento = null,
					codi_carteira_cobranca = codigoCarteiraCartao,
					codi_agrupamento = 0,
					tipo_operacao_cartao = tipoOperacaoCartao,
					codi_bandeira_cartao = codigoBandeiraCartao,
				};

				// Same share-out as the cash branch, but on the uncapped typed amount, with the
				// merged splits going to the card receivable.
				foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
				{
					cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);
					if (contaReceberAlvo == null) continue;

					// The last item takes the remainder; the others get typed amount × item open ÷
					// group open, rounded to 2 places.
					valorAmortizado = valorRateios; //conta-receber.valor-em-aberto-original / conta-receber-agrupada.valor-em-aberto-conforme-originais *
												  //conta-receber.valor-em-recebimento-agrupado / conta-receber-agrupada.valor-liquido-original;
					if (contaReceberProcessoAtual != totalContasReceberVinculadas)
					{
						valorAmortizado = Math.Round(valorRecebimento * (contaReceberAlvo.valo_aberto / AgrupamentoAtual.valo_aberto ?? 0), 2);
					}
					if (valorRecebimento >= AgrupamentoAtual.valo_aberto || valorAmortizado > contaReceberAlvo.valo_aberto)
					{
						valorAmortizado = contaReceberAlvo.valo_aberto ?? 0;
					}
					valorRateios -= valorAmortizado;
					contaReceberProcessoAtual++;

					contaReceberAlvo.valo_liquidado = contaReceberAlvo.valo_liquidado + valorAmortizado;
					contaReceberAlvo.valo_aberto = contaReceberAlvo.valo_liquido - (contaReceberAlvo.valo_liquidado ?? 0);

					cash_conta_receber_recebimento recebimentoGerado = new cash_conta_receber_recebimento();
					recebimentoGerado.valo_recebimento = valorAmortizado;
					recebimentoGerado.codi_conta_receber = contaReceberAlvo.codi_conta_receber;
					recebimentoGerado.codi_banco_caixa = codigoBancoCaixa;
					recebimentoGerado.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
					recebimentoGerado.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
					recebimentoGerado.data_recebimento = Recebimento.data_recebimento;
					recebimentoGerado.nume_modalidade = (short?)Recebimento.nume_modalidade;
					contaReceberAlvo.cash_conta_receber_recebimento.Add(recebimentoGerado);


					// Same split factor as in the cash branch, built on the typed amount.
					decimal perc = contaReceber.valo_aberto / AgrupamentoAtual.valo_documento;
					perc *= valorRecebimento / AgrupamentoAtual.valo_liquido;
					foreach (cash_conta_receber_rateio rateio in contaReceberAlvo.cash_conta_receber_rateio)
					{
						cash_conta_receber_rateio rateioExistente = novaContaReceberPagtoCartao.cash_conta_receber_rateio.FirstOrDefault(
							p =>
								p.codi_centro_custo == rateio.codi_centro_custo &&
								p.codi_conta_radar == rateio.codi_conta_radar &&
								p.codi_conta_operacional == rateio.codi_conta_operacional &&
								p.codi_veiculo_maquina == rateio.codi_veiculo_maquina &&
								p.codi_safra == rateio.codi_safra);

						decimal valoRateioFinal = Math.Round((rateio.valo_rateio ?? 0) * perc, 2);

						if (rateioExistente == null)
						{
							cash_conta_receber_rateio novoRateio = new cash_conta_receber_rateio()
							{
								codi_conta_receber = novaContaReceberPagtoCartao.codi_conta_receber,
								valo_rateio = valoRateioFinal,
								codi_centro_custo = (short?)rateio.codi_centro_custo ?? 0,
								codi_conta_radar = rateio.codi_conta_radar,
								codi_conta_contabil_credito = (short?)rateio.codi_conta_contabil_credito ?? 0,
								codi_conta_contabil_debito = (short?)rateio.codi_conta_contabil_debito ?? 0,
								codi_conta_operacional = (short?)rateio.codi_conta_operacional ?? 0,
								codi_veiculo_maquina = (short?)rateio.codi_veiculo_maquina ?? 0,
								codi_safra = (short?)rateio.codi_safra ?? 0
							};
							novaContaReceberPagtoCartao.cash_conta_receber_rateio.Add(novoRateio);
						}
						else
						{
							rateioExistente.valo_rateio = rateioExistente.valo_rateio + valoRateioFinal;
						}
					}

					if (novaContaReceberPagtoCartao.cash_conta_receber_rateio.Any())
					{
						// Rounding gap taken by the first split, so the card receivable's splits
						// add up to the typed amount.
						decimal vlRateios = novaContaReceberPagtoCartao.cash_conta_receber_rateio.Sum(p => p.valo_rateio).GetValueOrDefault() - valorRecebimento;
						novaContaReceberPagtoCartao.cash_conta_receber_rateio.First().valo_rateio -= vlRateios;
					}

				}

				// The card receivable hangs off the receipt, and the receipt joins the group's
				// receipt collection.
				Recebimento.cash_conta_receber.Add(novaContaReceberPagtoCartao);
				AgrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Add(Recebimento);

			}
			else if (Recebimento.nume_modalidade == 4 || Recebimento.nume_modalidade == 5)
			{
				// Cheque dialog filled in from the group's customer: the name only when its
				// reduced code is above 10, a CPF selects type "F" and a CNPJ selects "J", with
				// CNPJ winning when both exist.
				SelecaoDadosParcelaItem selecaoCheque = new SelecaoDadosParcelaItem(Recebimento.nume_modalidade, Window.GetWindow(this), false);
				geral_relacionamento relacionamentoEmitente = AgrupamentoAtual.geral_relacionamento;

				if (relacionamentoEmitente.nume_codigo_reduzido > 10)
				{
					selecaoCheque.nomeEmitenteTextBox.Text = TrataString.Trunca(relacionamentoEmitente.nome_razao_social, 45);
				}

				if (!string.IsNullOrWhiteSpace(relacionamentoEmitente.nume_cpf))
				{
					selecaoCheque.cpfTextBox.Text = relacionamentoEmitente.nume_cpf;
					selecaoCheque.tipoEmitenteComboBox.SelectedValue = "F";
				}

				if (!string.IsNullOrWhiteSpace(relacionamentoEmitente.nume_cnpj))
				{
					selecaoCheque.cnpjTextBox.Text = relacionamentoEmitente.nume_cnpj;
					selecaoCheque.tipoEmitenteComboBox.SelectedValue = "J";
				}

				selecaoCheque.ShowDialog();

				if (!selecaoCheque.SelecionadoComSucesso) return false;

				// The cheque carries the due date worked out earlier, the base history and the
				// customer as relationship, with bank details typed in the dialog.
				cash_cheque_recebido chequeRecebido = new cash_cheque_recebido
				{
					codi_relacionamento = (short?)relacionamentoEmitente.codi_relacionamento,
					valo_cheque = Recebimento.valo_recebimento,
					data_emissao = Recebimento.data_recebimento,
					data_vencimento = dataVencimento,
					obse_cheque = historico,
					codi_sistema_banco = (short?)selecaoCheque.bancoComboBox.SelectedValue,
					codi_empresa = AgrupamentoAtual.codi_empresa,
					nume_conta_corrente = selecaoCheque.contaCorrenteTextBox.Text,
					nume_cheque = selecaoCheque.numeroChequeTextBox.Text,
					nume_agencia = selecaoCheque.agenciaTextBox.Text,
					nome_emitente = selecaoCheque.nomeEmitenteTextBox.Text
				};

				// Dots, dashes and slashes are removed before the document numbers are stored; a
				// field empty after that is left unset.
				if (!string.IsNullOrWhiteSpace(selecaoCheque.cpfTextBox.Text.Replace(".", "").Replace("-", "")))
					chequeRecebido.ncpf_emitente = selecaoCheque.cpfTextBox.Text.Replace(".", "").Replace("-", "");
				if (!string.IsNullOrWhiteSpace(selecaoCheque.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "")))
					chequeRecebido.cnpj_emitente = selecaoCheque.cnpjTextBox.Text.Replace(".", "").Replace("-", "").Replace("/", "");

				// Status comes from the dialog combo and is cast to a nullable short.
				chequeRecebido.codi_cheque_status = (short?)selecaoCheque.statusChequeComboBox.SelectedValue;

				// Same share-out on the typed amount, with the merged splits going to the cheque.
				foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
				{
					cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);
					if (contaReceberAlvo == null) continue;

					valorAmortizado = valorRateios; //conta-receber.valor-em-aberto-original / conta-receber-agrupada.valor-em-aberto-conforme-originais *
												  //conta-receber.valor-em-recebimento-agrupado / conta-receber-agrupada.valor-liquido-original;
					if (contaReceberProcessoAtual != totalContasReceberVinculadas)
					{
						valorAmortizado = Math.Round(valorRecebimento * (contaReceberAlvo.valo_aberto / AgrupamentoAtual.valo_aberto ?? 0), 2);
					}
					if (valorRecebimento >= AgrupamentoAtual.valo_aberto || valorAmortizado > contaReceberAlvo.valo_aberto)
					{
						valorAmortizado = contaReceberAlvo.valo_aberto ?? 0;
					}
					valorRateios -= valorAmortizado;
					contaReceberProcessoAtual++;

					contaReceberAlvo.valo_liquidado = contaReceberAlvo.valo_liquidado + valorAmortizado;
					contaReceberAlvo.valo_aberto = contaReceberAlvo.valo_liquido - (contaReceberAlvo.valo_liquidado ?? 0);

					cash_conta_receber_recebimento recebimentoGerado = new cash_conta_receber_recebimento();
					recebimentoGerado.valo_recebimento = valorAmortizado;
					recebimentoGerado.codi_conta_receber = contaReceberAlvo.codi_conta_receber;
					recebimentoGerado.codi_banco_caixa = codigoBancoCaixa;
					recebimentoGerado.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
					recebimentoGerado.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
					recebimentoGerado.data_recebimento = Recebimento.data_recebimento;
					recebimentoGerado.nume_modalidade = (short?)Recebimento.nume_modalidade;
					contaReceberAlvo.cash_conta_receber_recebimento.Add(recebimentoGerado);


					decimal perc = contaReceber.valo_aberto / AgrupamentoAtual.valo_documento;
					perc *= valorRecebimento / AgrupamentoAtual.valo_liquido;
					foreach (cash_conta_receber_rateio rateio in contaReceberAlvo.cash_conta_receber_rateio)
					{
						cash_cheque_recebido_rateio rateioExistente = chequeRecebido.cash_cheque_recebido_rateio.FirstOrDefault(
						   p =>
							   p.codi_centro_custo == rateio.codi_centro_custo &&
							   p.codi_conta_radar == rateio.codi_conta_radar &&
							   p.codi_conta_operacional == rateio.codi_conta_operacional &&
							   p.codi_veiculo_maquina == rateio.codi_veiculo_maquina &&
							   p.codi_safra == rateio.codi_safra);

						decimal valoRateioFinal = Math.Round((rateio.valo_rateio ?? 0) * perc, 2);

						if (rateioExistente == null)
						{
							cash_cheque_recebido_rateio novoRateio = new cash_cheque_recebido_rateio
							{
								codi_cheque_recebido = chequeRecebido.codi_cheque,
								valo_rateio = valoRateioFinal,
								codi_centro_custo = (short?)rateio.codi_centro_custo ?? 0,
								codi_conta_radar = rateio.codi_conta_radar,
								codi_conta_contabil_credito = (short?)rateio.codi_conta_contabil_credito ?? 0,
								codi_conta_contabil_debito = (short?)rateio.codi_conta_contabil_debito ?? 0,
								codi_conta_operacional = (short?)rateio.codi_conta_operacional ?? 0,
								codi_veiculo_maquina = (short?)rateio.codi_veiculo_maquina ?? 0,
								codi_safra = (short?)rateio.codi_safra ?? 0
							};

							chequeRecebido.cash_cheque_recebido_rateio.Add(novoRateio);
						}
						else
						{
							rateioExistente.valo_rateio = rateioExistente.valo_rateio + valoRateioFinal;
						}
					}

					if (chequeRecebido.cash_cheque_recebido_rateio.Any())
					{
						decimal vlRateios = chequeRecebido.cash_cheque_recebido_rateio.Sum(p => p.valo_rateio).GetValueOrDefault() - valorRecebimento;
						chequeRecebido.cash_cheque_recebido_rateio.First().valo_rateio -= vlRateios;
					}

				}

				// The cheque hangs off the receipt, and the receipt joins the group's receipt
				// collection.
				Recebimento.cash_cheque_recebido.Add(chequeRecebido);
				AgrupamentoAtual.cash_agrupamento_conta_receber_recebimento.Add(Recebimento);

			}
			else if (Recebimento.nume_modalidade == 12 || Recebimento.nume_modalidade == 13 || Recebimento.nume_modalidade == 15 || Recebimento.nume_modalidade == 17 || Recebimento.nume_modalidade == 21)
			{
				// The bank modalities rebuild the base history; it is cut to 150 characters where
				// the posting takes it.
				historico = $"{(quitado ? "RECEBTO.TOTAL" : "RECEBTO.PARCIAL")} AGRUPAMENTO {AgrupamentoAtual.codi_agrupamento_conta_receber} {AgrupamentoAtual.geral_relacionamento.nome_razao_social} {AgrupamentoAtual.obse_documento}";
				// Credit "C" on the chosen account for the full typed amount, favouring the
				// group's customer.
				cash_conta_corrente contaCorrente = new cash_conta_corrente
				{
					codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento,
					codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa,
					data_movimento = Recebimento.data_recebimento,
					codi_banco_caixa = codigoBancoCaixa,
					nume_documento = "AG.CR-" + AgrupamentoAtual.codi_agrupamento_conta_receber,
					codi_relacionamento = AgrupamentoAtual.codi_relacionamento,
					tipo_movimento = "C",
					nome_origem_favorecido = TrataString.Trunca(AgrupamentoAtual.geral_relacionamento.nome_razao_social, 45),
					tipo_origem_favorecido = "R",
					tipo_conta_origem = "R",
					valo_movimento = valorRecebimento,
					hist_movimento = TrataString.Trunca(historico, 150)
				};

				// Settlements are capped at what the group still owes, like the cash branch, but
				// the account credit keeps the typed amount and no change is dropped here.
				if (valorRecebido > (AgrupamentoAtual.valo_liquido - valoRecebtosDaoBase))
					valorRecebido = AgrupamentoAtual.valo_liquido - valoRecebtosDaoBase;
				valorRateios = valorRecebido;

				foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
				{
					cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);
					if (contaReceberAlvo != null)
					{
						// The last item takes the remainder; the others get capped amount × item
						// open ÷ group open.
						valorAmortizado = valorRateios; //conta-receber.valor-em-aberto-original / conta-receber-agrupada.valor-em-aberto-conforme-originais *
													  //conta-receber.valor-em-recebimento-agrupado / conta-receber-agrupada.valor-liquido-original;
						if (contaReceberProcessoAtual != totalContasReceberVinculadas)
						{
							valorAmortizado = Math.Round(valorRecebido * (contaReceberAlvo.valo_aberto / AgrupamentoAtual.valo_aberto ?? 0), 2);
						}
						if (valorRecebido >= AgrupamentoAtual.valo_aberto || valorAmortizado > contaReceberAlvo.valo_aberto)
						{
							valorAmortizado = contaReceberAlvo.valo_aberto ?? 0;
						}
						valorRateios -= valorAmortizado;
						contaReceberProcessoAtual++;

						contaReceberAlvo.valo_liquidado = contaReceberAlvo.valo_liquidado + valorAmortizado;
						contaReceberAlvo.valo_aberto = contaReceberAlvo.valo_liquido - (contaReceberAlvo.valo_liquidado ?? 0);

						// These receipt rows also carry the user stamp, made the same way as the
						// receipt's own stamp further down.
						cash_conta_receber_recebimento recebimentoGerado = new cash_conta_receber_recebimento
						{
							codi_conta_receber = contaReceberAlvo.codi_conta_receber,
							valo_recebimento = valorAmortizado,
							codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento,
							data_recebimento = Recebimento.data_recebimento,
							nume_modalidade = (short?)Recebimento.nume_modalidade,
							codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa,
							codi_banco_caixa = codigoBancoCaixa,
							usua_responsavel = $"{UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0')}-{TrataString.Trunca(UsuarioRegistrado.nome_usuario, 15)} {DateTime.Now}"
						};
						contaReceberAlvo.cash_conta_receber_recebimento.Add(recebimentoGerado);

						// The factor is built on the typed amount, while the rounding correction
						// below aims at the capped amount.
						decimal perc = contaReceber.valo_aberto / AgrupamentoAtual.valo_documento;
						perc *= valorRecebimento / AgrupamentoAtual.valo_liquido;
						foreach (cash_conta_receber_rateio rateio in contaReceberAlvo.cash_conta_receber_rateio)
						{
							cash_conta_corrente_rateio rateioExistente = contaCorrente.cash_conta_corrente_rateio.FirstOrDefault(
							   p =>
								   p.codi_centro_custo == rateio.codi_centro_custo &&
								   p.codi_conta_radar == rateio.codi_conta_radar &&
								   p.codi_conta_operacional == rateio.codi_conta_operacional &&
								   p.codi_veiculo_maquina == rateio.codi_veiculo_maquina &&
								   p.codi_safra == rateio.codi_safra);

							decimal valoRateioFinal = Math.Round((rateio.valo_rateio ?? 0) * perc, 2);

							if (rateioExistente == null)
							{
								cash_conta_corrente_rateio novoRateio = new cash_conta_corrente_rateio
								{
									codi_conta_corrente = contaCorrente.codi_conta_corrente,
									valo_rateio = valoRateioFinal,
									codi_centro_custo = (short?)rateio.codi_centro_custo ?? 0,
									codi_conta_radar = rateio.codi_conta_radar,
									codi_conta_contabil_credito = (short?)rateio.codi_conta_contabil_credito ?? 0,
									codi_conta_contabil_debito = (short?)rateio.codi_conta_contabil_debito ?? 0,
									codi_conta_operacional = (short?)rateio.codi_conta_operacional ?? 0,
									codi_veiculo_maquina = (short?)rateio.codi_veiculo_maquina ?? 0,
									codi_safra = (short?)rateio.codi_safra ?? 0
								};

								contaCorrente.cash_conta_corrente_rateio.Add(novoRateio);
							}
							else
							{
								rateioExistente.valo_rateio = rateioExistente.valo_rateio + valoRateioFinal;
							}
						}

						if (contaCorrente.cash_conta_corrente_rateio.Any())
						{
							decimal vlRateios = contaCorrente.cash_conta_corrente_rateio.Sum(p => p.valo_rateio).GetValueOrDefault() - valorRecebido;
							contaCorrente.cash_conta_corrente_rateio.First().valo_rateio -= vlRateios;
						}

					}

				}
				// The account record is read to copy its financial institution onto the receipt.
				cash_banco_caixa bancoCaixa = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == codigoBancoCaixa);

				Recebimento.codi_banco_caixa = codigoBancoCaixa;
				// The account check above guarantees a chosen account from the offered list.
				Recebimento.codi_instituicao_financeira = bancoCaixa.codi_instituicao_financeira;
				// The account posting is attached to the receipt before any terminal charge, so a
				// refusal has something to detach.
				Recebimento.cash_conta_corrente.Add(contaCorrente);
				// Modality 21 with ELGIN charges the terminal only after the account posting has
				// been attached to the receipt. A cancelled terminal transaction takes the posting
				// and the settlements back and returns before anything is saved.
				if (Recebimento.nume_modalidade == 21 && PontoDeAcesso.prov_tef == (int)TipoProvedorTef.TefElgin)
				{
					string id = AgrupamentoAtual.codi_agrupamento_conta_receber.ToString();
					bool resultadoTef = GerenciadorTef.GravaReqVendaElgin(id, Recebimento.valo_recebimento, TipoVendaTef.PixAVista);
					if (resultadoTef)
					{
						GerenciadorTef.ConfirmaTransacaoTefElgin();
						Recebimento.nume_nsu_meio_eletronico = GerenciadorTef.NsuRetorno; 
						resultadoTef = !string.IsNullOrEmpty(GerenciadorTef.NsuRetorno);
					}

					if (!resultadoTef)
					{
						Recebimento.cash_conta_corrente.Remove(contaCorrente);
						DesfazBaixasContasReceber();
					    MensagemAlerta.Exibe("Operação Cancelada !", CorFundo.ROXO);
					    valorRecebimentoTextBox.Focus();
					    return false;
					}
					else
					{
						ComprovanteTefButtonOnClick(null, null);
					}
				}
				// The institution is copied again once any terminal step has finished.
				Recebimento.codi_instituicao_financeira = bancoCaixa.codi_instituicao_financeira;
			}

			// Setting the group code is what makes the constructor open this receipt in locked
			// mode later.
			Recebimento.codi_agrupamento_conta_receber = AgrupamentoAtual.codi_agrupamento_conta_receber;
			
			// User stamp: user code padded to three digits, name cut to 15 characters, then the
			// current date and time; user 7 gives a stamp starting "007-".
			Recebimento.usua_responsavel = $"{UsuarioRegistrado.codi_usuario.ToString().PadLeft(3, '0')}-{TrataString.Trunca(UsuarioRegistrado.nome_usuario, 15)} {DateTime.Now}";
			// Adds the receipt to the context; card and cheque receipts are also in the group's
			// collection by now.
			Contexto.cash_agrupamento_conta_receber_recebimento.AddObject(Recebimento);
			
			// Parent totals are refreshed with 0 as the pending amount, the same value
			// valorRecebimentoTextBox_TextChanged passes for locked rows.
			Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this).AtualizaTotalizadores(0);



			// Change records: cash change is an outgoing "S" entry in the same daily cash, still
			// without the receipt code, which is filled in after the main save.
			cash_caixa_diario caixaDiarioTroco = null;
			cash_caixa_diario caixaDiarioValeHaverTroco = null;
			if (ValorTrocoDinheiro > 0)
			{
				// The history starts with "TROCO" so the change entry can be told apart from the
				// receipt entry.
				caixaDiarioTroco = new cash_caixa_diario()
				{
					codi_caixa_diario_controle = codigoCaixaDiarioAtual,
					nume_documento = "AG.CR-" + AgrupamentoAtual.codi_agrupamento_conta_receber,
					hist_movimento = TrataString.Trunca("TROCO " + historico, 150),
					tipo_movimento = "S",
					tipo_origem_movimento = (short?)Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoRecebtoConta,
					data_movimento = Recebimento.data_recebimento,
					valo_movimento = ValorTrocoDinheiro
				};
				Contexto.cash_caixa_diario.AddObject(caixaDiarioTroco);
			}

			if (ValorTrocoValeHaver > 0)
			{
				// The change vale haver is issued with the receipt code as origin, which is still
				// 0 for a new receipt; it is pointed at the real receipt after the save. A null
				// result refuses.
				trocoValeHaver = GerenciadorValeHaver.GeraValeHaver(Contexto, ValorTrocoValeHaver, AgrupamentoAtual.codi_relacionamento ?? 0, 
					descEquivalenciaValeHaverTextBox.Text, (sbyte)Utilitarios.OrigemValeHaverEmitidoEnum.TrocoRecebimentoConta, "TROCO " + historico, 0, 0, Recebimento.codi_agrupamento_conta_receber_recebimento, 0, 0);

				if (trocoValeHaver == null)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, não consegui gravar o VALE HAVER.", CorFundo.AMARELO);
					trocoValeHaverTextBox.Focus();
					return false;
				}
				
				// This save gives the receipt and the new vale haver their keys, which the
				// modality 1 entry created next and the fix-ups below need.
				Contexto.SaveChanges();
				// For modality 1 the vale haver issue also gets its own incoming cash entry,
				// carrying the receipt's key from the save just made.
				if (Recebimento.nume_modalidade == 1)
				{
					caixaDiarioValeHaverTroco = new cash_caixa_diario()
					{
						codi_caixa_diario_controle = codigoCaixaDiarioAtual,
						codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento,
						data_movimento = Recebimento.data_recebimento,
						nume_documento = TrataString.Trunca("AGR-" + AgrupamentoAtual.codi_agrupamento_conta_receber + " TROCO", 20),
						hist_movimento = TrataString.Trunca(historico, 150),
						tipo_movimento = "E",
						tipo_origem_movimento = (short?)Utilitarios.OrigemLancamentoCaixaDiarioEnum.EmissaoValeHaver,
						valo_movimento = ValorTrocoValeHaver
					};
					Contexto.cash_caixa_diario.AddObject(caixaDiarioValeHaverTroco);
				}
			}

			// Main save; after it every record created above has its key.
			Contexto.SaveChanges();
			
			// The cash change entry gets the receipt code now that it exists; the final save
			// stores it.
			if (ValorTrocoDinheiro > 0)
			{
				caixaDiarioTroco.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
			}

			if (trocoValeHaver != null)
			{
				// Document numbers are rewritten as "VH-" plus the vale haver number, which exists
				// only after saving.
				if (trocoValeHaver.cash_conta_corrente.Any())
				{
					cash_conta_corrente contaCorrenteVH = trocoValeHaver.cash_conta_corrente.First();
					contaCorrenteVH.nume_documento = "VH-" + trocoValeHaver.codi_vale_haver;
				}
				// The vale haver records the cash entry that issued it, whose key also only exists
				// after saving.
				if (caixaDiarioValeHaverTroco != null)
				{
					caixaDiarioValeHaverTroco.hist_movimento = TrataString.Trunca("EMISSÃO VALE HAVER " + trocoValeHaver.codi_vale_haver + " " + historico, 150);
					caixaDiarioValeHaverTroco.nume_documento = "VH-" + trocoValeHaver.codi_vale_haver;
					caixaDiarioValeHaverTroco.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;

					trocoValeHaver.codi_caixa_diario_origem = caixaDiarioValeHaverTroco.codi_caixa_diario;
				}
			}

			// Receipt rows created during the share-out still carry code 0, because they copied it
			// before the receipt had a key.
			foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
			{
			   cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(
				   p => p.codi_conta_receber == contaReceber.codi_conta_receber);
			   if (contaReceberAlvo == null) continue;
				foreach (cash_conta_receber_recebimento recebimento in contaReceberAlvo.cash_conta_receber_recebimento)
				{
					// Only rows with this receipt's date and code 0 are claimed; rows belonging to
					// other receipts already carry their own code.
					if (recebimento.data_recebimento == Recebimento.data_recebimento && recebimento.codi_agrupamento_conta_receber_recebimento == 0)
					{
						recebimento.codi_agrupamento_conta_receber_recebimento = Recebimento.codi_agrupamento_conta_receber_recebimento;
						recebimento.codi_caixa_diario_controle = codigoCaixaDiarioAtual;
					}
				}
			}

			// Modality 7: the received vale haver is linked to this receipt and settled with type
			// 3, the pair the constructor searches by.
			if (valeHaverExistente != null)
			{
				cash_vale_haver valeHaver = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_vale_haver == valeHaverExistente.codi_vale_haver);
				if (valeHaver != null)
				{
					valeHaver.codi_agrupamento_recebimento_baixa = Recebimento.codi_agrupamento_conta_receber_recebimento;
					historico = $"BAIXADO REC.AGRUPAMENTO Nº {AgrupamentoAtual.codi_agrupamento_conta_receber}   - REC.{meioDePagamentoComboBox.Text} - {AgrupamentoAtual.geral_relacionamento.nome_razao_social}";
					GerenciadorValeHaver.BaixaValeHaver(Contexto, valeHaver, historico, 3, Recebimento.data_recebimento, 0, 0, Recebimento.codi_agrupamento_conta_receber_recebimento, codigoCaixaDiarioAtual);
				}
			}
			
			// The change vale haver gets this receipt as origin, replacing the 0 it was issued
			// with.
			if (trocoValeHaver != null)
			{
				cash_vale_haver valeHaverTrocoExistente = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_vale_haver == trocoValeHaver.codi_vale_haver);
				if (valeHaverTrocoExistente != null) trocoValeHaver.codi_agrupamento_recebimento_origem = Recebimento.codi_agrupamento_conta_receber_recebimento;
			}

			// The daily cash used is recorded on the receipt, and the final save stores every
			// fix-up made since the main save.
			Recebimento.codi_caixa_diario_controle = codigoCaixaDiarioAtual;
			Contexto.SaveChanges();

			// The saved row is locked like the constructor's locked mode; from now on only
			// printing and deletion are offered.
			meioDePagamentoComboBox.defineEditavel(false);
			contaCaixaBancoComboBox.defineEditavel(false);
			valorRecebimentoTextBox.defineEditavel(false);
			dataRecebimentoTextBox.defineEditavel(false);
			trocoDinheiroTextBox.defineEditavel(false);
			trocoValeHaverTextBox.defineEditavel(false);
			numeroValeHaverRecebidoTextBox.defineEditavel(false);

			gravarButton.Visibility = cancelarButton.Visibility = Visibility.Collapsed;
			excluirButton.Visibility = reciboButton.Visibility = Visibility.Visible;
			valeHaverButton.IsEnabled = true;

			// Subscribers are told only after everything has been stored.
			RecebimentoGravado(null, null);
			return true;
		}

		// Takes back what a refused save already settled in the context: the grouped receivables'
		// new receipt rows are dropped and their settled and open values reloaded, so saving again
		// does not settle them twice.
		private void DesfazBaixasContasReceber()
		{
			// Walks the same linked receivables the share-out touched.
			foreach (cash_agrupamento_conta_receber_item contaReceber in AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList())
			{
				cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(p => p.codi_conta_receber == contaReceber.codi_conta_receber);
				if (contaReceberAlvo == null) continue;
				// Only rows still in the Added state, the ones this save attempt created, are
				// removed; deleting an Added object detaches it from the context.
				contaReceberAlvo.cash_conta_receber_recebimento.Where(p => p.EntityState == System.Data.EntityState.Added).ToList().ForEach(Contexto.cash_conta_receber_recebimento.DeleteObject);
				// StoreWins reloads the receivable's stored values, discarding the in-memory
				// settled and open amounts.
				Contexto.Refresh(System.Data.Objects.RefreshMode.StoreWins, contaReceberAlvo);
			}
		}
		
		private void ComprovanteTefButtonOnClick(object sender, RoutedEventArgs e)
		{
			// Slip header: point of access and operator cut to 12 characters, the group code, and
			// the invoice number only when nume_nfe is above 0.
			string headerComprovante = "PDV:" + TrataString.Trunca(PontoDeAcesso.nome_ponto_de_acesso, 12) + "  Oper.:" +
							TrataString.Trunca(UsuarioRegistrado.nome_usuario, 12) + " Agrup.C.Rec:" +
							AgrupamentoAtual.codi_agrupamento_conta_receber + (AgrupamentoAtual.nume_nfe > 0 ? "  NF:" + AgrupamentoAtual.nume_nfe : "");

			// Prints the slip for the NSU stored on the receipt by the terminal step.
			GerenciadorTef.ImprimirComprovanteMeioEletronico(headerComprovante, Recebimento.nume_nsu_meio_eletronico);
		}

		/// <summary>
		/// Shortcuts act only when the matching button is visible: Ctrl+V reprints the change vale
		/// haver on saved rows, F8 saves, Ctrl+P prints the receipt and Delete deletes. Handled
		/// stops the key reaching the focused control.
		/// </summary>
		private void SelecaoRecebimentoAgrupamentoItem_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && equivalenciaValeHaverStackPanel.Visibility == Visibility.Visible && gravarButton.Visibility != Visibility.Visible)
			{
				e.Handled = true;
				valeHaverButton_OnClick(null, null);
			}
			else if (e.Key == Key.F8 && gravarButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				GravarButton_OnClick(null, null);
			}
			else if (e.Key == Key.P && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && reciboButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				RecibosButtonOnClick(null, null);
			}
			else if (e.Key == Key.Delete && excluirButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				ExcluirButton_OnClick(null, null);
			}
		}

		/// <summary>
		/// Layout 1 prints straight to 80mm through GeradorRecibo; other layouts build a report
		/// with this receipt as its only data row.
		/// </summary>
		private void RecibosButtonOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			if (PontoDeAcesso.layo_recibo == 1)
			{
				// GeradorRecibo gets the receipt's group entity and the shared context.
				GeradorRecibo gerador = new GeradorRecibo(Recebimento.cash_agrupamento_conta_receber, Contexto);
				gerador.Recibo80mmImpressaoDireta();
			}
			else
			{
				// Layout 2 uses the 80mm report, any other value the standard report.
				RelatorioBase relatorio = null;
				if (PontoDeAcesso.layo_recibo == 2)
					relatorio = new RelatorioBase("Recibo", "", new ReciboBaixaContaReceber80mm(), false);
				else
					relatorio = new RelatorioBase("Recibo", "", new ReciboBaixaContaReceber(), false);

				relatorio.FonteDeDadosLocal = true;
				List<ReciboContaReceber> listaRecibo = new List<ReciboContaReceber>() { new ReciboContaReceber(Recebimento) };
				// A one-item list built from this receipt is the local data source of the report's
				// first table.
				relatorio.ClasseRelatorio.Database.Tables[0].SetDataSource(listaRecibo);

				new Report(relatorio, true, false, "", false, "", 1);
			}
		}

		private void ExcluirButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Deletion needs the reversal permission; without it nothing changes.
			bool permissao =
				Titanium.Utilitarios.GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Cash_Movimento_EstornarBaixaDeAgrupamentoDeContasAReceberSN,
					Titanium.Utilitarios.TipoPermissao.Sim,
					Window.GetWindow(this), true, false);

			if (!permissao)
			{
				excluirButton.Focus();
				return;
			}


			//APAGA CAIXADIARIO

			if (Recebimento.nume_modalidade == 1 || Recebimento.nume_modalidade == 14)
			{
				// Takes the receipt's first cash entry that is neither a reversal nor reversed and
				// posts its reversal; a missing entry or a failed reversal stops deletion before
				// any other change.
				cash_caixa_diario caixaDiarioEstornar = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_agrupamento_conta_receber_recebimento == Recebimento.codi_agrupamento_conta_receber_recebimento && p.codi_caixa_diario_estorno == 0 && p.codi_caixa_diario_estornado == 0);
				if (caixaDiarioEstornar == null || GerenciadorCaixaDiario.GeraEstorno(Contexto, caixaDiarioEstornar) == null)
				{
					excluirButton.Focus();
					return;
				}

				// Modality 14: the customer debit is matched through the reversed cash entry and
				// offset with a cloned credit "C", origin "E", dated and linked like the reversing
				// entry.
				if (Recebimento.nume_modalidade == 14)
				{
					cash_caixa_diario caixaDiarioEstornado = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario_estornado == caixaDiarioEstornar.codi_caixa_diario);
					cash_conta_cliente relacionamentoSaldoCredito = Contexto.cash_conta_cliente.FirstOrDefault(p => p.codi_caixa_diario == caixaDiarioEstornar.codi_caixa_diario);
					if (caixaDiarioEstornado == null || relacionamentoSaldoCredito == null)
					{
						excluirButton.Focus();
						return;
					}

					// Description cut to 150 characters; the clone points back at the original
					// entry through codi_conta_estornado.
					string obse = "ESTORNO DE REDUÇÃO/BAIXA DE CRÉDITO LANÇTO. No." + relacionamentoSaldoCredito.codi_conta_cliente + " " + relacionamentoSaldoCredito.desc_movimento;
					if (obse.Length > 150) obse = obse.Substring(0, 150);
					cash_conta_cliente estornoLancamento = Titanium.Utilitarios.GerenciadorObjetos.ClonarEntidade(Contexto, relacionamentoSaldoCredito, false);
					estornoLancamento.codi_caixa_diario = 0;
					estornoLancamento.codi_conta_corrente = 0;
					estornoLancamento.tipo_movimento = "C";
					estornoLancamento.tipo_origem_movimento = "E";
					estornoLancamento.tipo_destino_movimento = relacionamentoSaldoCredito.tipo_destino_movimento;
					estornoLancamento.codi_banco_caixa_destino = relacionamentoSaldoCredito.codi_banco_caixa_destino;
					estornoLancamento.data_movimento = caixaDiarioEstornado.data_movimento;
					estornoLancamento.desc_movimento = obse;
					estornoLancamento.codi_conta_estornado = relacionamentoSaldoCredito.codi_conta_cliente;
					estornoLancamento.codi_caixa_diario = caixaDiarioEstornado.codi_caixa_diario;
					Contexto.cash_conta_cliente.AddObject(estornoLancamento);
				}
			}
			else if (Recebimento.nume_modalidade == 4 || Recebimento.nume_modalidade == 5)
			{
				// A cheque that was already settled blocks deletion; otherwise the cheque is
				// deleted.
				cash_cheque_recebido cheque = Recebimento.cash_cheque_recebido.FirstOrDefault();
				if (cheque != null)
				{
					if (!Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(cheque.data_baixa))
					{
						MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o cheque recebido Nº {cheque.nume_cheque} JÁ FOI BAIXADO em {cheque.data_baixa.Value.ToShortDateString()}, portanto NÃO PODE SER EXCLUÍDO.", CorFundo.AMARELO);
						excluirButton.Focus();
						return;
					}
					Contexto.cash_cheque_recebido.DeleteObject(cheque);
				}
			}
			else if (Recebimento.nume_modalidade == 12 || Recebimento.nume_modalidade == 13 || Recebimento.nume_modalidade == 15 ||  Recebimento.nume_modalidade == 21 || Recebimento.nume_modalidade == 17)
			{
				// Bank modalities reverse the account posting through GerenciadorContaCorrente; a
				// missing posting or a failed reversal stops deletion.
				cash_conta_corrente contaCorrente = Contexto.cash_conta_corrente.FirstOrDefault(p => p.codi_agrupamento_conta_receber_recebimento == Recebimento.codi_agrupamento_conta_receber_recebimento);
				if (contaCorrente == null || GerenciadorContaCorrente.GeraEstorno(contaCorrente) == null)
				{
					excluirButton.Focus();
					return;
				}
			}

			//APAGA CONTAS A RECEBER EM BAIXA - SE HOUVER
			cash_conta_receber contaReceberGerada = Recebimento.cash_conta_receber.FirstOrDefault();
			// The card receivable may only go while it is ungrouped and untouched, i.e. open still
			// equals its document value.
			if (contaReceberGerada != null)
			{
				if (!Titanium.Utilitarios.GerenciadorObjetos.EstaNuloOuZero(contaReceberGerada.codi_agrupamento))
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o Contas a Receber Nº {contaReceberGerada.codi_conta_receber} FOI incluído no Agrupamento nº {contaReceberGerada.codi_agrupamento}, portanto NÃO PODE SER EXCLUÍDO.", CorFundo.AMARELO);
					excluirButton.Focus();
					return;
				}
				if (contaReceberGerada.valo_documento != contaReceberGerada.valo_aberto)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, o Contas a Receber Nº {contaReceberGerada.codi_conta_receber} POSSUI Acréscimos, Deduções ou Recebimentos, portanto NÃO PODE SER EXCLUÍDO.", CorFundo.AMARELO);
					excluirButton.Focus();
					return;
				}
				Contexto.cash_conta_receber.DeleteObject(contaReceberGerada);
			}

			// The items come from the parent's group; every grouped receivable loses the receipt
			// rows tied to this receipt.
			List<cash_agrupamento_conta_receber_item> listaContasReceber = Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this).AgrupamentoAtual.cash_agrupamento_conta_receber_item.ToList();
			//ESTORNA BAIXA DAS CONTAS A RECEBER AGRUPADAS
			foreach (cash_agrupamento_conta_receber_item contaReceber in listaContasReceber)
			{
				cash_conta_receber contaReceberAlvo = Contexto.cash_conta_receber.FirstOrDefault(
					p => p.codi_conta_receber == contaReceber.codi_conta_receber);
				if (contaReceberAlvo != null)
				{
					// Settled is rebuilt from the rows that remain: rows of 50 (this receipt) and
					// 30 (another) on net 200 give settled 30, open 170 and "REC.PARCIAL".
					List<cash_conta_receber_recebimento> listaRecebimentos = contaReceberAlvo.cash_conta_receber_recebimento.ToList();
					decimal totalRecebido = 0;
					foreach (cash_conta_receber_recebimento baixas in listaRecebimentos)
					{
						if (baixas.codi_agrupamento_conta_receber_recebimento == Recebimento.codi_agrupamento_conta_receber_recebimento)
						{
							Contexto.cash_conta_receber_recebimento.DeleteObject(baixas);
						}
						else
						{
							totalRecebido += baixas.valo_recebimento ?? 0;
						}
					}

					// Open is recalculated from net minus the rebuilt settled amount.
					contaReceberAlvo.valo_liquidado = totalRecebido;
					contaReceberAlvo.valo_aberto = contaReceberAlvo.valo_liquido - contaReceberAlvo.valo_liquidado;

					// Status is touched only while something is still open; the remaining receipts
					// decide between partial and not yet received.
					if (contaReceberAlvo.valo_aberto > 0)
						contaReceberAlvo.situ_conta = contaReceberAlvo.valo_liquidado > 0 ? "REC.PARCIAL" : "A RECEBER";
				}
			}

			// APAGA CAIXADIÁRIO DE ABERTURA
			if (ValorTrocoDinheiro > 0)
			{
				// Only the change entry is taken: the receipt's own cash entry, already reversed
				// above, carries the same receipt code.
				cash_caixa_diario caixaDiarioTroco = Contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_agrupamento_conta_receber_recebimento == Recebimento.codi_agrupamento_conta_receber_recebimento &&
																										p.tipo_origem_movimento == (int)Utilitarios.OrigemLancamentoCaixaDiarioEnum.TrocoRecebtoConta);

				// A failed reversal of the change entry ends deletion here.
				if (caixaDiarioTroco != null)
				{
					if (GerenciadorCaixaDiario.GeraEstorno(Contexto, caixaDiarioTroco) == null)
						return;
				}
			}
			// The change vale haver is cancelled with a fixed reason; a failure ends deletion.
			if (ValorTrocoValeHaver > 0)
			{
				cash_vale_haver valeHaverTroco = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_agrupamento_recebimento_origem == Recebimento.codi_agrupamento_conta_receber_recebimento);
				if (valeHaverTroco != null)
				{
					if (!GerenciadorValeHaver.CancelaValeHaver(Contexto, valeHaverTroco, "EXCLUSÃO DO RECEBIMENTO - AGRUPAMENTO DE CONTAS A RECEBER"))
						return;
				}
			}
			// The receipt is marked deleted; its amount is still read below for the group totals.
			Contexto.DeleteObject(Recebimento);
			
			Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this).AtualizaTotalizadores(0);
			// The group's open and settled totals move back by the receipt amount, and the status
			// follows whether anything is still settled.
			AgrupamentoAtual.valo_aberto += Recebimento.valo_recebimento;
			AgrupamentoAtual.valo_liquidado -= Recebimento.valo_recebimento;
			AgrupamentoAtual.situ_conta = AgrupamentoAtual.valo_liquidado > 0 ? "REC.PARCIAL" : "A RECEBER";
			
			// The row leaves the parent panel only when the save succeeds; on failure the error is
			// shown and the pending changes stay in the context.
			try
			{
				Contexto.SaveChanges();
				Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this).parcelasStackPanel.Children.Remove(this);
			}
			catch (Exception erroExcluir)
			{
				ExcecaoValrazo.mostrarMensagem("Erro ao Excluir o Recebimeto", null, erroExcluir);
			}
		}

		#region Eventos

		/// <summary>
		/// Rebuilds the account list and panel visibility for the chosen modality; it does nothing
		/// when no item is selected.
		/// </summary>
		private void meioDePagamentoComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ItemCaixaCombinacao selecionado = meioDePagamentoComboBox.SelectedItem as ItemCaixaCombinacao;
			if (selecionado == null) return;

			// The previous account is kept to be selected again after the list is reloaded, when
			// it is still offered.
			object lastSelectedValue = contaCaixaBancoComboBox.SelectedValue;
			sbyte codigoMeioDePagamento = 0;
			codigoMeioDePagamento = sbyte.Parse(((ItemCaixaCombinacao)meioDePagamentoComboBox.SelectedItem).chaveNumerica.ToString());
			// All three panels are hidden first, so any case not listed below shows none of them.
			bancoCaixaStackPanel.Visibility = vencimentoStackPanel.Visibility = valeHaverRecebidoStackPanel.Visibility = Visibility.Collapsed;
			switch (codigoMeioDePagamento)
			{
				case 1:
				case 14:
					contaCaixaBancoComboBox.ItemsSource = GerenciadorCaixaDiario.CaixasDiariosPermitidos();
					contaCaixaBancoComboBox.SelectedValue = lastSelectedValue;
					bancoCaixaStackPanel.Visibility = Visibility.Visible;
					if (contaCaixaBancoComboBox.SelectedIndex < 0)
						contaCaixaBancoComboBox.SelectedIndex = 0;
					// With exactly one account the combo is disabled, as there is nothing to
					// choose.
					contaCaixaBancoComboBox.IsEnabled = contaCaixaBancoComboBox.Items.Count != 1;
					break;
				case 12:
				case 13:
				case 15:
				case 17:
				case 21:
					// Modality 13 lists type "BC" accounts, the other bank modalities type "B".
					string tipoContaCorrente = (codigoMeioDePagamento == 13 ? "BC" : "B");
					List<ItemCaixaCombinacao> contaCorrentePermitida = new List<ItemCaixaCombinacao>();
					List<ItemCaixaCombinacao> listaBancosPermitidos = GerenciadorContaCorrente.BancosCaixasPermitidos(tipoContaCorrente);
					// With the company parameter set to "S", modalities 15, 21 and 17 offer only
					// accounts whose financial institution is linked to the modality's payment
					// method record; accounts without an institution are left out.
					if ((codigoMeioDePagamento == 15 || codigoMeioDePagamento == 21 || codigoMeioDePagamento == 17) && Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_VINCULA_MEIO_DE_PAGAMENTO_COM_INSTITUICAO_FINANCEIRA_SN) == "S")
					{
						foreach (ItemCaixaCombinacao itemBancoPermitido in listaBancosPermitidos)
						{
							cash_banco_caixa bancoExistente = Contexto.cash_banco_caixa.First(p => p.codi_banco_caixa == itemBancoPermitido.chaveNumerica);
							if(Titanium.Utilitarios.GerenciadorObjetos.EstaNuloOuZero(bancoExistente.codi_instituicao_financeira)) continue;

							cash_meio_pagamento modalidadeCadastrada = Contexto.cash_meio_pagamento.FirstOrDefault(p => p.nume_modalidade == codigoMeioDePagamento && p.codi_empresa == EmpresaRegistrada.codi_empresa);
							if (modalidadeCadastrada != null && modalidadeCadastrada.cash_meio_pagamento_item.Any(p => p.codi_instituicao_financeira == bancoExistente.codi_instituicao_financeira))
							{
								contaCorrentePermitida.Add(itemBancoPermitido);
							}
						}
					}
					else
					{
						contaCorrentePermitida = listaBancosPermitidos;
					}

					contaCaixaBancoComboBox.ItemsSource = contaCorrentePermitida;
					contaCaixaBancoComboBox.SelectedValue = lastSelectedValue;
					if (contaCaixaBancoComboBox.SelectedIndex < 0)
						contaCaixaBancoComboBox.SelectedIndex = 0;
					contaCaixaBancoComboBox.IsEnabled  = contaCaixaBancoComboBox.Items.Count != 1;
					bancoCaixaStackPanel.Visibility = Visibility.Visible;
					break;
				// Modality 5 shows the due date; the vale haver panel is set to Hidden, which
				// keeps its space in the layout.
				case 5:
					vencimentoStackPanel.Visibility = Visibility.Visible;
					valeHaverRecebidoStackPanel.Visibility = Visibility.Hidden;
					break;
				case 7:
					valeHaverRecebidoStackPanel.Visibility = Visibility.Visible;
					vencimentoStackPanel.Visibility = Visibility.Collapsed;
					break;
				// These codes need no extra panel.
				case 6: //crédito-loja
					break;
				case 8: //cliente
					break;
				case 9: //nota-promissória
					break;
				case 10: //desconto
					break;
				case 11: //pré-pago
					break;
				case 16: //boleto-parcelado-sem-recebto. bancário
					break;

			}
		}

		/// <summary>
		/// Focus moves to the parent's include button before the row is removed, so it does not
		/// stay on a removed element; nothing is saved.
		/// </summary>
		private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this).incluirButton.Focus();
			Titanium.Utilitarios.TreeHelper.TryFindParent <SelecaoRecebimentoAgrupamento>(this).parcelasStackPanel.Children.Remove(this);
		}


		/// <summary>
		/// Escape cancels only while the row is unsaved, i.e. while the cancel button shows.
		/// </summary>
		private void SelecaoRecebimentoAgrupamentoItem_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape && cancelarButton.Visibility == Visibility.Visible)
			{
				e.Handled = true;
				CancelarButton_OnClick(null, null);
			}
		}

		/// <summary>
		/// Modality 4 copies the receipt date into the due date and locks it; modality 5 unlocks
		/// the due date for typing.
		/// </summary>
		private void dataRecebimentoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (Recebimento.nume_modalidade == 4)
			{
				dataVencimentoChequeTextBox.Text = dataRecebimentoTextBox.Text;
				dataVencimentoChequeTextBox.defineEditavel(false);
			}

			if (Recebimento.nume_modalidade == 5)
				dataVencimentoChequeTextBox.defineEditavel(true);
		}

		/// <summary>
		/// Keeps the parent's totals and this row's change in step with the typed amount.
		/// </summary>
		private void valorRecebimentoTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			SelecaoRecebimentoAgrupamento selecaoRecebimentoAgrupamento =
				Titanium.Utilitarios.TreeHelper.TryFindParent<SelecaoRecebimentoAgrupamento>(this);
			if (selecaoRecebimentoAgrupamento == null) return;

			decimal recebtoAcumulado = 0;

			// Dots are removed before parsing; a locked row passes 0 so its stored amount is not
			// added twice.
			if (decimal.TryParse(valorRecebimentoTextBox.Text.Replace(".",""), out recebtoAcumulado))
			{
				selecaoRecebimentoAgrupamento.AtualizaTotalizadores(valorRecebimentoTextBox.IsReadOnly ? 0 : recebtoAcumulado);
			}

			// A receipt with key 0 is unsaved, so its cash change follows the parent's change
			// total, read after the totals have been refreshed.
			if (Recebimento.codi_agrupamento_conta_receber_recebimento == 0)
			{
				ValorTrocoDinheiro = SelecaoRecebimentoAgrupamento.ValorTroco;
				trocoDinheiroTextBox.Text = string.Format("{0:n2}", ValorTrocoDinheiro);
			}

			// For a new row the panel, once shown, stays shown; a saved row shows it only when it
			// had change. Hidden keeps the panel's space, Collapsed does not.
			if (Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.UtilizaTrocoValeHaver)
			{
				if (Recebimento.codi_agrupamento_conta_receber_recebimento == 0)
					composicaoTrocoStackPanel.Visibility = Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco > 0 || composicaoTrocoStackPanel.Visibility == Visibility.Visible
						? Visibility.Visible
						: Visibility.Hidden;
				else
					composicaoTrocoStackPanel.Visibility = ValorTrocoDinheiro + ValorTrocoValeHaver > 0 ? Visibility.Visible : Visibility.Hidden;
			}
			else
			{
				ValorTrocoValeHaver = 0;
				composicaoTrocoStackPanel.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Skips saved rows, whose vale haver box is read-only, and calls made before the vale
		/// haver field is connected.
		/// </summary>
		private void trocoDinheiroTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (trocoValeHaverTextBox == null || trocoValeHaverTextBox.IsReadOnly) return;

			decimal valorTrocoDinheiroTelaTyped = 0;
			if (decimal.TryParse(trocoDinheiroTextBox.Text.Replace(".", ""), out valorTrocoDinheiroTelaTyped))
			{
				// The vale haver part is whatever change the cash part does not cover: total 50
				// with 30 typed gives 20 and enables the box, 60 typed gives 0 and disables it.
				ValorTrocoValeHaver = valorTrocoDinheiroTelaTyped > Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco ? 0 : Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco - valorTrocoDinheiroTelaTyped;
				trocoValeHaverTextBox.IsEnabled = trocoValeHaverTextBox.Focusable = ValorTrocoValeHaver > 0;
				trocoValeHaverTextBox.Text = string.Format("{0:n2}", ValorTrocoValeHaver);
			}
		}

		/// <summary>
		/// Rewrites the change field that lost focus in n2 format; text that does not parse becomes
		/// 0,00.
		/// </summary>
		private void campoValorTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			decimal valor = 0;
			if (sender == trocoDinheiroTextBox)
			{
				decimal.TryParse(trocoDinheiroTextBox.Text, out valor);
				trocoDinheiroTextBox.Text = string.Format("{0:n2}", valor);
			}
			else if (sender == trocoValeHaverTextBox)
			{
				decimal.TryParse(trocoValeHaverTextBox.Text, out valor);
				trocoValeHaverTextBox.Text = string.Format("{0:n2}", valor);
			}
		}

		/// <summary>
		/// Reformats the amount with group separators and two decimals, and refreshes the change
		/// panel the same way the text-changed handler does.
		/// </summary>
		private void valorRecebimentoTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			decimal valor = 0;
			decimal.TryParse(valorRecebimentoTextBox.Text, out valor);

			// Text that does not parse becomes 0.
			valorRecebimentoTextBox.Text = string.Format("{0:###,###,##0.00}", valor);

			if (Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.UtilizaTrocoValeHaver)
			{
				if (Recebimento.codi_agrupamento_conta_receber_recebimento == 0)
					composicaoTrocoStackPanel.Visibility = Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco > 0 || composicaoTrocoStackPanel.Visibility == Visibility.Visible
						? Visibility.Visible
						: Visibility.Hidden;
				else
					composicaoTrocoStackPanel.Visibility = ValorTrocoDinheiro + ValorTrocoValeHaver > 0 ? Visibility.Visible : Visibility.Hidden;

				// The change fields take focus only while the parent has change to split.
				trocoDinheiroTextBox.Focusable = trocoValeHaverTextBox.Focusable = Cash.Movimento.ContasReceberAgrupamento.SelecaoRecebimentoAgrupamento.ValorTroco > 0;
			}
			
		}

		/// <summary>
		/// Reprints the vale haver issued as change for this receipt; cancelled ones are skipped.
		/// </summary>
		private void valeHaverButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (ValorTrocoValeHaver > 0)
			{
				cash_vale_haver valeHaver = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_agrupamento_recebimento_origem == Recebimento.codi_agrupamento_conta_receber_recebimento && !p.stat_cancelado);
				if (valeHaver == null)
				{
					MensagemAlerta.Exibe("Vale Haver não Localizado para Impressão", CorFundo.AMARELO);
					return;
				}

				GerenciadorValeHaver.ImprimirValeHaver(Contexto, valeHaver, "");
			}
		}

		/// <summary>
		/// Shows the equivalence panel only when a vale haver part exists; printing it is enabled
		/// only once the row is saved.
		/// </summary>
		private void trocoValeHaverTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (trocoValeHaverTextBox == null) return;

			decimal valor = 0;
			decimal.TryParse(trocoValeHaverTextBox.Text.Replace(".", ""), out valor);

			equivalenciaValeHaverStackPanel.Visibility = valor > 0 ? Visibility.Visible : Visibility.Collapsed;
			// The save button is visible only until the row has been saved.
			valeHaverButton.IsEnabled = gravarButton.Visibility != Visibility.Visible;
		}

		/// <summary>
		/// Typing a vale haver number unlocks the amount, and a valid, unused vale haver then fixes
		/// the amount to its value and locks it again.
		/// </summary>
		private void numeroValeHaverRecebido_LostFocus(object sender, RoutedEventArgs e)
		{
			if (numeroValeHaverRecebidoTextBox.IsReadOnly) return;

			int numeroValeHaver = 0;
			// The amount is unlocked first, so a number that is cleared or does not parse leaves
			// it free to type.
			valorRecebimentoTextBox.IsReadOnly = false;
			if (string.IsNullOrEmpty(numeroValeHaverRecebidoTextBox.Text) || !int.TryParse(numeroValeHaverRecebidoTextBox.Text, out numeroValeHaver))
				return;

			cash_vale_haver valeHaverRecebido = Contexto.cash_vale_haver.FirstOrDefault(p => p.codi_vale_haver == numeroValeHaver);
			if (valeHaverRecebido != null)
			{
				if (!Titanium.Utilitarios.GerenciadorObjetos.EstaNullOuMinValue(valeHaverRecebido.data_baixa))
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, esse Vale Haver já foi Baixado em  {valeHaverRecebido.data_baixa.Value.ToShortDateString()}", CorFundo.AMARELO);
					return;
				}
				if (valeHaverRecebido.stat_cancelado)
				{
					MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, esse Vale Haver já foi CANCELADO.", CorFundo.AMARELO);
					return;
				}
				// The amount comes from the vale haver itself and cannot be typed while the number
				// stands.
				valorRecebimentoTextBox.Text = string.Format("{0:n2}", valeHaverRecebido.valo_vale_haver);
				valorRecebimentoTextBox.IsReadOnly = true;
			}
			else
			{
				MensagemAlerta.Exibe($"{UsuarioRegistrado.nome_usuario}, esse Vale Haver NÃO ESTÁ CADASTRADO.", CorFundo.AMARELO);
			}
		}

		/// <summary>
		/// For modality 7 with a number typed, focus is sent back to the number box while the
		/// amount is still editable, so the number is checked before an amount is entered.
		/// </summary>
		private void valorRecebimentoTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			if (meioDePagamentoComboBox.SelectedValue == null) return;

			sbyte codigoMeioDePagamento = sbyte.Parse(meioDePagamentoComboBox.SelectedValue.ToString());
			// A read-only amount means the number has already filled it, so focus stays.
			if (codigoMeioDePagamento == 7 && !string.IsNullOrEmpty(numeroValeHaverRecebidoTextBox.Text))
			{
				if (!valorRecebimentoTextBox.IsReadOnly)
					numeroValeHaverRecebidoTextBox.Focus();
			}
		}


		#endregion
	}
}
