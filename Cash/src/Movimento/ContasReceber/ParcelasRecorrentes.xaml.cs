/*
 * Builds a series of monthly cash_conta_receber installments for one client and saves them with a
 * cost split. The user fills in the client, carteira, count, due day and either the
 * per-installment value or the total. RATEIO (RateioButton_OnClick) sets the ValorTotal field and
 * builds the split in ContaReceberFake, and only after that can GERAR run.
 * GerarLimparParcelasButton_OnClick validates the inputs and calls CriaMultiplasParcelas, which
 * appends ParcelaRecorrenteItem controls to the panel. GravarParcelasButton_Click then numbers
 * those items, divides the split among them and saves everything through the shared Contexto, and
 * function keys reach the same handlers as the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Utilitarios;
using Titanium;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using static Titanium.Login;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;

namespace Cash.Movimento.ContasReceber
{
    /// <summary>
    /// Interaction logic for ParcelasRecorrentes.xaml
    /// </summary>
    public partial class ParcelasRecorrentes
    {
        /// <summary>
        /// Shared with every ParcelaRecorrenteItem built here; GravarParcelasButton_Click persists
        /// all their changes in one SaveChanges call.
        /// </summary>
        public CashEntidades Contexto;
        /// <summary>
        /// Holds the cost split chosen in RATEIO and is created only there, so RATEIO must have run
        /// before generating or saving. Its split lines are the template that each saved
        /// installment's own lines are scaled from.
        /// </summary>
        public cash_conta_receber ContaReceberFake;
        /// <summary>
        /// Total the split was built for. RATEIO sets it, generating reads it again from the total
        /// box, and saving and the remaining-value calculation use it; the panel's items must sum
        /// exactly to it before they can be saved.
        /// </summary>
        private decimal ValorTotal;
        public ParcelasRecorrentes(CashEntidades contexto)
        {
            Contexto = contexto;

            InitializeComponent();

            // Saving only becomes possible after generating, and generating only after RATEIO
            // enables its button.
            gravarParcelasButton.Visibility = Visibility.Hidden;
            gerarLimparParcelasButton.IsEnabled = false;

            // Lists relationships whose type contains C and whose reduced code is above 10, and
            // preselects the first one.
            clienteComboBox.ItemsSource = new RelacionamentosItem(p => p.nume_codigo_reduzido > 10 && p.tipo_relacionamento.Contains("C"), null).ListaItens;
            clienteComboBox.SelectedIndex = 0;
            // The emission date also seeds the default due day and the first due date through the
            // DiaDoVencimento handlers.
            dataEmissaoTextBox.Text = DateTime.Today.ToShortDateString();

            MouseKeyboardLibrary.KeyboardSimulator.KeyPress(Keys.Return); // FIX CLIENTE, envia <ENTER> para a lista de CLIENTE não sair ativo
            clienteComboBox.Focus();
        } 

        /// <summary>
        /// Appends numeroParcelas items to the panel, all with valorParcela, and pushes any
        /// shortfall or excess against the total onto the last item. The first item falls on
        /// vencimentoParcela as given. Each later item moves to the following month on
        /// diaDoVencimento, clamped to that month's length.
        /// </summary>
        public void CriaMultiplasParcelas(decimal valorParcela, short numeroParcelas, int diaDoVencimento, DateTime vencimentoParcela)
        {
            ValorTotal = 0;
            // The total is read again from the box here, so this method and the caller's split
            // check use the same value.
            decimal.TryParse(valorTotalTextBox.Text, out ValorTotal);

            // This is what remains to be covered after the items already on the panel; a total of
            // 100 with 40 already generated leaves 60.
            var valorTotalTemp = ValorTotal - parcelasStackPanel.FindChildren<ParcelaRecorrenteItem>().Sum(p => p.Parcela.valo_documento).GetValueOrDefault();
            // Takes the smaller of the total and the remainder, so the remainder never exceeds the
            // total when the existing items sum below zero.
            var diferencaValor = ValorTotal < valorTotalTemp ? ValorTotal : valorTotalTemp;

            // Counted before anything is added, so the new items continue the numbering of those
            // already shown.
            var nroParcelasGeradas = parcelasStackPanel.Children.Count;
            for (var i = 1; i <= numeroParcelas; i++)
            {
                var parcela = new cash_conta_receber
                {
                    codi_relacionamento = short.Parse(clienteComboBox.SelectedValue.ToString()),
                    codi_carteira_cobranca = short.Parse(carteiraCobrancaComboBox.SelectedValue.ToString()),
                    valo_documento = valorParcela,
                };
                // After the loop this holds the remainder minus every new value; a total of 100
                // split into 3 items of 33,33 leaves 0,01.
                diferencaValor -= valorParcela;

                // OS VALORES DO VENCIMENTO SÃO "INCREMENTADOS" NA CRIAÇÃO DA PARCELA, E AQUI É INICIALIZADO O PRÓXIMO INCREMENTO
                if (i > 1)
                {
                    // Month rollover: the last day of the current due month plus one day gives the
                    // first of the next month, and that month's length bounds the day. With day
                    // 30, the installment after January lands on February's last day, and the one
                    // after that on March 30.
                    var dataTemporaria = diaDoVencimento;
                    var proximoMes = new DateTime(vencimentoParcela.Year, vencimentoParcela.Month,
                      DateTime.DaysInMonth(vencimentoParcela.Year, vencimentoParcela.Month)).AddDays(1);
                    var maxDays = DateTime.DaysInMonth(proximoMes.Year, proximoMes.Month);
                    if (dataTemporaria > maxDays) dataTemporaria = maxDays;
                    vencimentoParcela = new DateTime(proximoMes.Year, proximoMes.Month, dataTemporaria);
                }

                parcela.obse_documento = obseDocumentoTextBox.Text;
                parcela.nume_documento = numeroDocumentoTextBox.Text;
                parcela.data_vencimento = vencimentoParcela;

                var parcelaRecorrenteItem = new ParcelaRecorrenteItem(ValorTotal, parcela, Contexto, (short)(nroParcelasGeradas + i)); // CRIO PARCELAS COMO NÚMEROS SEQUENCIAIS SE JÁ EXISTIREM PARCELAS NA TELA
                parcelasStackPanel.Children.Add(parcelaRecorrenteItem);

                // When an item reports that it was saved, focus moves to the exit button.
                parcelaRecorrenteItem.ParcelaGravada += (c, e) => 
                {
                    sairButton.Focus();
                };
            }
            
            // Rounding or mismatched values are absorbed by the last item, so the panel sums to
            // the total. In the 100 / 3 case the last item becomes 33,34, and its text box is
            // rewritten to match.
            if (diferencaValor != 0)
            {
                var ultimaParcela = parcelasStackPanel.FindChildren<ParcelaRecorrenteItem>().Last();
                ultimaParcela.Parcela.valo_documento = ultimaParcela.Parcela.valo_documento + diferencaValor;

                parcelasStackPanel.FindChildren<ParcelaRecorrenteItem>().Last().valorParcelaTextBox.Text = $"{ultimaParcela.Parcela.valo_documento:###,###,##0.00}";
            }

            // Clears the status message that the caller showed before calling this method.
            MensagemStatus.LimpaMensagemStatus();
        }

        /// <summary>
        /// Maps Escape and F4 to F9 onto the same handlers as the screen's buttons, passing a null
        /// sender and null arguments, which those handlers do not read. Keys whose name contains
        /// Ctrl are ignored. F8 and F9 act only while their button is enabled or visible, so a
        /// shortcut cannot bypass the button states.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled) return;
            if (e.Key.ToString().Contains("Ctrl")) return;

            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                SairButton_OnClick(null, null);
            }
            else if (e.Key == Key.F4)
            {
                e.Handled = true;
                FocarCarteiraCobrancaButton_OnClick(null, null);
            }
            else if (e.Key == Key.F5)
            {
                e.Handled = true;
                InformarParcelaButton_OnClick(null, null);
            }
            else if (e.Key == Key.F6)
            {
                e.Handled = true;
                InformarTotalButton_OnClick(null, null);
            }
            else if (e.Key == Key.F7)
            {
                e.Handled = true;
                RateioButton_OnClick(null, null);
            }
            else if (e.Key == Key.F8 && gerarLimparParcelasButton.IsEnabled)
            {
                e.Handled = true;
                GerarLimparParcelasButton_OnClick(null, null);
            }
            else if (e.Key == Key.F9 && gravarParcelasButton.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                GravarParcelasButton_Click(null, null);
            }
        }

        #region BOTÕES DA TELA

        /// <summary>
        /// BOTÃO <SAIR> DA TELA
        /// </summary>
        private void SairButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PADRÃO PARA USO DE FICHA POPUP (INÍCIO E FIM)
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Restores the owner window that Window_Loaded dimmed.
            if (Owner != null)
                Owner.Opacity = 1.0;
        }
        /// <summary>
        /// PADRÃO PARA USO DE FICHA POPUP (INÍCIO E FIM)
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Dims the owner while this window is open as a popup.
            if (Owner != null)
                Owner.Opacity = 0.4;
        }
        #endregion

        #region BOTÕES DE ATIVAÇÃO DOS CRITÉRIOS DE SELEÇÃO, NÃO MEXER

        /// <summary>
        /// The button's title chooses one of two actions. LIMPAR clears the inputs and the panel.
        /// Otherwise each input is validated in turn, stopping at the first error with an alert and
        /// focus on that field, and then the installments are generated.
        /// </summary>
        private void GerarLimparParcelasButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (gerarLimparParcelasButton.Titulo == "LIMPAR Parcelas")
            {
                qtdeParcelasTextBox.Text = valorParcelaTextBox.Text = valorTotalTextBox.Text = "";
                parcelasStackPanel.Children.Cast<ParcelaRecorrenteItem>().ToList()
                    .ForEach(p => parcelasStackPanel.Children.Remove(p));

                // Disabled so that RATEIO must run again, which restores the GERAR title, before a
                // new generation.
                gerarLimparParcelasButton.IsEnabled = false;

                carteiraCobrancaComboBox.Focus();
                return;
            }
            if (carteiraCobrancaComboBox.SelectedValue == null)
            {
                 MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " informe a Carteira para Cobranças.", CorFundo.AMARELO);
                carteiraCobrancaComboBox.Focus();
                return;
            }

            short nroParcelas = 0;
            // A failed parse leaves 0, so empty or non-numeric text is treated as missing.
            short.TryParse(qtdeParcelasTextBox.Text, out nroParcelas);

            if (nroParcelas == 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " informe a quantidade de parcelas.", CorFundo.AMARELO);
                qtdeParcelasTextBox.Focus();
                return;
            }

            decimal valorParcela = 0;
            // Dots are removed before parsing, so a value with group separators such as 1.234,56
            // from the n2 formatting reads as 1234,56 under a comma-decimal culture, as the 0,00
            // defaults in this class assume.
            decimal.TryParse(valorParcelaTextBox.Text.Replace(".", ""), out valorParcela);
            if (valorParcela == 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " informe o Valor de cada parcela.", CorFundo.AMARELO);
                valorParcelaTextBox.Focus();
                return;
            }

            DateTime dataEmissao;
            // The date is only checked here and the parsed value is not passed on; saving parses
            // the box text again for data_emissao.
            if (!DateTime.TryParse(dataEmissaoTextBox.Text, out dataEmissao))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " informe corretamente a Data da Emissão.", CorFundo.AMARELO);
                dataEmissaoTextBox.Focus();
                return;
            }

            DateTime vencimento;
            if (!DateTime.TryParse(vencimentoTextBox.Text, out vencimento))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " informe o Vencimento da 1ª parcela.", CorFundo.AMARELO);
                vencimentoTextBox.Focus();
                return;
            }

            short diaDoVencimento = 0;
            short.TryParse(diaDoVencimentoTextBox.Text, out diaDoVencimento);
            // Rejects 0 and values above 30; the day is later clamped to each month's length.
            if (diaDoVencimento == 0 || diaDoVencimento > 30)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + " o dia do Vencimento deve ser de 1 a 30", CorFundo.AMARELO);
                diaDoVencimentoTextBox.Focus();
                return;
            }

            // ContaReceberFake exists only after RATEIO has been run. The generate button stays
            // disabled until then, in the constructor and after clearing, so the cost split is
            // always present here. The total is read again first, as the installments will be, so
            // a total changed after RATEIO fails this check until RATEIO is run again.
            decimal.TryParse(valorTotalTextBox.Text, out ValorTotal);
            if (ValorTotal != ContaReceberFake.cash_conta_receber_rateio.Sum(p=>p.valo_rateio))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a SOMA do RATEIO está DIFERENTE do VALOR TOTAL.", CorFundo.AMARELO);
                vencimentoTextBox.Focus();
                return;
            }

            MensagemStatus.ExibeStatus("Aguarde, estou gerando as parcelas...", CorFundo.CINZA);
            // Reached only after every check passes. The first due date comes from the vencimento
            // box, and later ones come from the due day.
            CriaMultiplasParcelas(valorParcela, nroParcelas, diaDoVencimento, vencimento);

            // Saving is offered only after generating, and the same button now switches to
            // clearing.
            gravarParcelasButton.Visibility = Visibility.Visible;
            gerarLimparParcelasButton.IsEnabled = true;
            gerarLimparParcelasButton.Titulo = "LIMPAR Parcelas";

            MensagemStatus.LimpaMensagemStatus();
        }

        /// <summary>
        /// Switches to per-installment mode. The total box is disabled and reset, so
        /// CalculaParcelaOuTotalTextBox_TextChanged computes the total from the installment value.
        /// Without a carteira, a Down key press is simulated and focus goes to the carteira combo
        /// instead.
        /// </summary>
        private void InformarParcelaButton_OnClick(object sender, RoutedEventArgs e)
        {
            valorTotalTextBox.IsEnabled = false;
            valorParcelaTextBox.IsEnabled = true;
            valorTotalTextBox.Text = "0,00";

            if (carteiraCobrancaComboBox.SelectedValue == null)
            {
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(Keys.Down);
                carteiraCobrancaComboBox.Focus();
                return;
            }

            valorParcelaTextBox.Focus();
        }

        /// <summary>
        /// Switches to total mode, the mirror of InformarParcelaButton_OnClick. Focus goes to the
        /// count box first when no count has been given yet.
        /// </summary>
        private void InformarTotalButton_OnClick(object sender, RoutedEventArgs e)
        {
            valorTotalTextBox.IsEnabled = true;
            valorParcelaTextBox.IsEnabled = false;
            valorParcelaTextBox.Text = "0,00";

            if (carteiraCobrancaComboBox.SelectedValue == null)
            {
                MouseKeyboardLibrary.KeyboardSimulator.KeyPress(Keys.Down);
                carteiraCobrancaComboBox.Focus();
                return;
            }

            short nroParcelas = 0;
            short.TryParse(qtdeParcelasTextBox.Text, out nroParcelas);
            if (nroParcelas == 0)
                qtdeParcelasTextBox.Focus();
            else
                valorTotalTextBox.Focus();
        }

        /// <summary>
        /// Keeps the two value boxes consistent, and whichever box is enabled is treated as the
        /// input. In total mode, 100 over 3 installments gives 33,33. In installment mode, 33,33
        /// times 3 gives 99,99, and with no count the total becomes 0,00.
        /// </summary>
        private void CalculaParcelaOuTotalTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            short nroParcelas = 0;
            short.TryParse(qtdeParcelasTextBox.Text, out nroParcelas);

            if (valorTotalTextBox.IsEnabled)
            {
                decimal total = 0;
                decimal.TryParse(valorTotalTextBox.Text, out total);
                // The count is checked so the division never divides by zero; in that case the
                // installment value is left unchanged.
                if (nroParcelas > 0)
                    valorParcelaTextBox.Text = $"{Math.Round(total / nroParcelas, 2):n2}";
            }
            else
            {
                decimal parcela = 0;
                decimal.TryParse(valorParcelaTextBox.Text, out parcela);
                valorTotalTextBox.Text = $"{Math.Round(parcela * nroParcelas, 2):n2}";
            }
        }

        private void ValorParcelaTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Acts only when focus leaves for a TitaniumButton. A zero value switches to total
            // mode; otherwise the user moves on to the due day.
            if (e.NewFocus is TitaniumButton)
            {
                decimal parcela = 0;
                decimal.TryParse(valorParcelaTextBox.Text, out parcela);

                if (parcela == 0)
                {
                    valorTotalTextBox.IsEnabled = true;
                    valorParcelaTextBox.IsEnabled = false;
                    valorTotalTextBox.Focus();
                    return;
                }

                diaDoVencimentoTextBox.Focus();
            }
        }

        private void QtdeParcelasTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus is TitaniumButton)
            {
               //BLOQUEIA PARA NAO GERAR ERRO DE DIVISAO POR ZERO NO FINAL DO CÁLCULO 
               var parcelasAtuais = parcelasStackPanel.FindChildren<ParcelaRecorrenteItem>().Sum(p => p.Parcela.valo_documento);
                // The remainder uses ValorTotal as set by the last RATEIO or generation; 1000 with
                // 400 already on the panel leaves 600.
                decimal valorRestante = ValorTotal - parcelasAtuais ?? 0;

                // Only a positive remainder overwrites the total box; otherwise the box keeps its
                // text.
                if (valorRestante > 0)
                    valorTotalTextBox.Text = $"{Math.Round(valorRestante, 2):n2}";

                if (valorParcelaTextBox.IsEnabled)
                {
                    short nroParcelas = 0;
                    short.TryParse(qtdeParcelasTextBox.Text, out nroParcelas);

                    // With 600 remaining and 4 installments, the value becomes 150,00.
                    if (nroParcelas > 0 && valorRestante > 0)
                    {
                        valorParcelaTextBox.Text = $"{Math.Round(valorRestante / nroParcelas, 2):n2}";
                    }

                    valorParcelaTextBox.Focus();
                }
                else
                    valorTotalTextBox.Focus();
            }
        }

        #endregion
        #region CARTEIRA COBRANCA E CLIENTE

        private void FocarCarteiraCobrancaButton_OnClick(object sender, RoutedEventArgs e)
        {
            carteiraCobrancaComboBox.Focus();
        }

        /// <summary>
        /// Opens the carteira list as a modal popup, with the carteira combo as the combo the
        /// search returns to.
        /// </summary>
        private void CarteiraCobrancaoPesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaCarteiraCobranca = new ListaCarteiraCobranca
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = carteiraCobrancaComboBox,
                    TipoComboBoxItem = typeof (CarteiraCobrancaItem)
                }
            };

            new Popup(listaCarteiraCobranca, GetWindow(this)).ShowDialog();
        }

        private void ClientePesquisaButton_Click(object sender, RoutedEventArgs e)
        {
            var listaRelacionamento = new ListaRelacionamentos('C')
            {
                ListaBaseTela =
                {
                    AbertaComoPopup = true,
                    ComboBoxRetornoPesquisa = clienteComboBox,
                    TipoComboBoxItem = typeof(RelacionamentosItem)
                }
            };

            new Popup(listaRelacionamento, GetWindow(this)).ShowDialog();

            // The selection is saved and restored around the reload of the list. Unlike the list
            // filled in the constructor, the reloaded list also requires stat_ativo.
            var selecionado = clienteComboBox.SelectedValue;

            clienteComboBox.ItemsSource =
                new RelacionamentosItem(p => p.tipo_relacionamento.Contains("C") && p.nume_codigo_reduzido > 10 && p.stat_ativo, null).ListaItens;

            clienteComboBox.SelectedValue = selecionado;
        }

        #endregion

        /// <summary>
        /// Any loss of focus from the observation box sends focus to the carteira combo.
        /// </summary>
        private void ObseDocumentoTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            carteiraCobrancaComboBox.Focus();
        }

        private void RateioButton_OnClick(object sender, RoutedEventArgs e)
        {
            // ValorTotal is set here and the split is built for it. Generating reads the total
            // again and compares it with this split, so changing the total afterwards without
            // running RATEIO again makes that check fail.
            ValorTotal = 0;
            decimal.TryParse(valorTotalTextBox.Text, out ValorTotal);
            // A zero, negative or unparsable total stops here, leaving ContaReceberFake and the
            // generate button as they were.
            if (ValorTotal <= 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o VALOR TOTAL deve ser Maior que 0,00.", CorFundo.AMARELO);
                qtdeParcelasTextBox.Focus();
                return;
            }
            //************************************************************//
            //CRIA UMA NOVA CONTA PARA PASSAR O VALOR TOTAL PARA O RATEIO //
            ContaReceberFake = new cash_conta_receber { valo_liquido = ValorTotal };

            var selecao = new SelecaoRateio(GetWindow(this), ContaReceberFake);
            // On success, split lines with a positive value are copied in. Then any line whose id
            // is not in the dialog's list is removed, so the holder reflects only the dialog's
            // current selection.
            selecao.SelecaoSucesso += (c, n) =>
            {
                foreach (var geralContareceberRateio in selecao.Rateios.Where(p=>p.valo_rateio > 0))
                {
                    ContaReceberFake.cash_conta_receber_rateio.Add(geralContareceberRateio);
                }
                foreach (var geralContareceberRateio in ContaReceberFake.cash_conta_receber_rateio.ToList())
                {
                    if (!selecao.Rateios.ToList().Exists(p => p.codi_conta_receber_rateio == geralContareceberRateio.codi_conta_receber_rateio))
                    {
                        ContaReceberFake.cash_conta_receber_rateio.Remove(geralContareceberRateio);
                    }
                }

                selecao.Close();
            };

            selecao.ShowDialog();

            // Runs after the dialog closes, whether or not it succeeded. After a cancel the split
            // is empty, and the sum check in generating then rejects any positive total.
            gerarLimparParcelasButton.IsEnabled = true;
            gerarLimparParcelasButton.Titulo = "GERAR Parcelas";
            gerarLimparParcelasButton.Focus();

        }
        /// <summary>
        /// INICIALIZA COM O DIA ATUAL DA TELA DATA EMISSÃO
        /// </summary>
        private void DiaDoVencimentoTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            short diaDoVencimento = 0;
            short.TryParse(diaDoVencimentoTextBox.Text, out diaDoVencimento);

            // An empty or zero due day is filled with the emission date's day; an emission on the
            // 15th gives 15.
            if (diaDoVencimento == 0)
            {
                DateTime dataEmissao;
                if (DateTime.TryParse(dataEmissaoTextBox.Text, out dataEmissao))
                    diaDoVencimentoTextBox.Text = dataEmissao.Day.ToString();
            }
        }

        /// <summary>
        /// Derives the first due date shown in the vencimento box. It takes the due day in the
        /// emission month, clamped to that month's length, and moves it forward a month at a time
        /// until it is not before the emission date. An emission on the 20th with day 10 gives the
        /// 10th of the next month; with day 25 the date stays in the emission month.
        /// </summary>
        private void DiaDoVencimentoTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            short diaDoVencimento = 0;
            short.TryParse(diaDoVencimentoTextBox.Text, out diaDoVencimento);

            DateTime dataEmissao;
            if (!DateTime.TryParse(dataEmissaoTextBox.Text, out dataEmissao) || diaDoVencimento <= 0)
                return;

            var ProximoVencimento = new DateTime(dataEmissao.Year, dataEmissao.Month,
                Math.Min((int)diaDoVencimento, DateTime.DaysInMonth(dataEmissao.Year, dataEmissao.Month)));
            while (ProximoVencimento < dataEmissao)
            {
                ProximoVencimento = ProximoVencimento.AddMonths(1);
            }
            vencimentoTextBox.Text = ProximoVencimento.ToShortDateString();
        }

        /// <summary>
        /// Saves the generated items only when their values sum exactly to ValorTotal. Each item
        /// saves itself first, then receives its position, the total count, the emission date, the
        /// current carteira and a share of every split line. A single SaveChanges call persists
        /// them all before the screen is reset for another series.
        /// </summary>
        private void GravarParcelasButton_Click(object sender, RoutedEventArgs e)
        {
            if (ValorTotal != parcelasStackPanel.FindChildren<ParcelaRecorrenteItem>().Sum(p => p.Parcela.valo_documento))
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a SOMA das PARCELAS está DIFERENTE do VALOR TOTAL.", CorFundo.AMARELO);
                vencimentoTextBox.Focus();
                return;
            }
            MensagemStatus.ExibeStatus("Aguarde, estou gravando as parcelas...", CorFundo.CINZA);

            foreach (var parcela in parcelasStackPanel.Children.Cast<ParcelaRecorrenteItem>())
            {
                parcela.GravarParcela();
            }

            var totalParcelas = parcelasStackPanel.Children.Cast<ParcelaRecorrenteItem>().Count();
            var numeroParcela = 1;
            // Numbering follows panel order, so nume_parcela_atual runs from 1 to the panel's
            // count even when the items came from several generations.
            foreach (var parcela in parcelasStackPanel.Children.Cast<ParcelaRecorrenteItem>().ToList())
            {
                parcela.Parcela.nume_parcela_total = (short)totalParcelas;
                parcela.Parcela.nume_parcela_atual = (short)numeroParcela;

                parcela.Parcela.data_emissao = DateTime.Parse(dataEmissaoTextBox.Text);
                // The carteira is read again from the combo, so a change made after generating
                // applies to every saved item.
                parcela.Parcela.codi_carteira_cobranca = short.Parse(carteiraCobrancaComboBox.SelectedValue.ToString());

                decimal somaDivisaoRateio = 0;
                foreach (var geralContareceberRateio in ContaReceberFake.cash_conta_receber_rateio)
                {
                    // Each line is scaled by the item's share of the total and rounded to cents.
                    // With valo_liquido 33,33, a total of 100 and two lines of 50, each line gives
                    // 16,665, which Math.Round's default round-to-even makes 16,66.
                    var rateio = new cash_conta_receber_rateio
                    {
                        codi_centro_custo = geralContareceberRateio.codi_centro_custo,
                        codi_conta_operacional = geralContareceberRateio.codi_conta_operacional,
                        codi_safra = geralContareceberRateio.codi_safra,
                        codi_veiculo_maquina = geralContareceberRateio.codi_veiculo_maquina,
                        codi_conta_radar = geralContareceberRateio.codi_conta_radar,
                        codi_conta_contabil_credito = geralContareceberRateio.codi_conta_contabil_credito,
                        codi_conta_contabil_debito = geralContareceberRateio.codi_conta_contabil_debito,
                        valo_rateio = Math.Round(parcela.Parcela.valo_liquido.GetValueOrDefault() * geralContareceberRateio.valo_rateio.GetValueOrDefault() / ValorTotal, 2)
                    };
                    somaDivisaoRateio += rateio.valo_rateio.GetValueOrDefault();
                    parcela.Parcela.cash_conta_receber_rateio.Add(rateio);
                }
                // IMPLANTA A PENDÊNCIA COM ARREDONDAMENTO (SEMPRE SOMA À ÚLTIMA LINHA DE RATEIO DA PARCELA
                if(somaDivisaoRateio != parcela.Parcela.valo_liquido)
                {
                    // In that example the lines sum to 33,32, so the last line gains 0,01 and
                    // becomes 16,67; the other lines keep their rounded values.
                    var ultimoRateio = parcela.Parcela.cash_conta_receber_rateio.LastOrDefault();
                    if (ultimoRateio != null) ultimoRateio.valo_rateio -= somaDivisaoRateio - parcela.Parcela.valo_liquido;
                }
                numeroParcela++;
            }

            // Runs once, after every item has been numbered and given its split lines.
            Contexto.SaveChanges();
            // Disabled again, so the next series requires a new RATEIO.
            gerarLimparParcelasButton.IsEnabled = false;

            MensagemAlerta.Exibe("Parcelas recorrentes gravadas com sucesso !", CorFundo.VERDE);
            parcelasStackPanel.Children.Cast<ParcelaRecorrenteItem>().ToList()
                .ForEach(p => parcelasStackPanel.Children.Remove(p));

            gravarParcelasButton.Visibility = Visibility.Hidden;

            // CLIENTE E DOCUMENTO PERMANECEM
            valorTotalTextBox.Text = valorParcelaTextBox.Text = qtdeParcelasTextBox.Text = "";

            carteiraCobrancaComboBox.Focus();
        }
    }
}
