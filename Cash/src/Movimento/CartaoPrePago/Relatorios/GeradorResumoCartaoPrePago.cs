/*
 * Builds a daily cash summary for one cash-control code and outputs it either as a report or as a
 * printed ticket. ResumoCaixa queries the Cash database for that control's cash movements and its
 * sales whose situ_venda is "F". It totals the sale payments by payment modality and the movements
 * by origin into a ResumoCartaoPrePago, which it also stores in a static property. ImprimeResumo
 * reads the ticket printer model and port configured on the current access point. With no model,
 * it fills a report in a BackgroundWorker while a modal wait window is shown. With a Bematech
 * model, it writes a formatted ticket through MP2064 or MP2032, depending on Login.Versao64Bits,
 * using ImprimeCabecalhoTicket for the header and ImprimeRodapeValrazo for the footer.
 */
using System;
using Cash.Utilitarios;
using System.Collections.Generic;
using Titanium;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using Titanium.Utilitarios.Impressoras;
using Titanium.Utilitarios;
using System.Linq;
using System.Data.Entity;
using Titanium.Controles;

namespace Cash.Movimento.CartaoPrePago.Relatorios
{
    /// <summary>
    /// Turns a ResumoCartaoPrePago into either report parameters or ticket text. All printer and
    /// company settings come from the static Login state, not from instance fields.
    /// </summary>
    public class GeradorResumoCartaoPrePago
    {
        /// <summary>
        /// Set only by the constructor. The ticket branches read its header fields and use it to
        /// decide which optional lines appear. The report branch never reads it.
        /// </summary>
        private ResumoCartaoPrePago Resumo;

        /// <summary>
        /// Static, so it is shared by every instance and every call. ResumoCaixa replaces it with a
        /// new object on each run that gets past loading the control row, and returns it.
        /// </summary>
        public static ResumoCartaoPrePago resumoCartaoPrePago
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps the given summary reference as it is, with no check. A null value is only
        /// dereferenced later, when a ticket branch reads this.Resumo.
        /// </summary>
        public GeradorResumoCartaoPrePago(ResumoCartaoPrePago CartaoPrePagoResumo)
        {
            this.Resumo = CartaoPrePagoResumo;
        }

        /// <summary>
        /// Entry point. It refreshes the access point, reads the printer model, and then takes one
        /// of three routes: a report when the model is empty, a Bematech ticket on a non-network
        /// port, or no output after showing an alert.
        /// </summary>
        public void ImprimeResumo(int controleCartaoPrePagoSelecionado)
        {
            CultureInfo info = new CultureInfo("en-US");
            // Reloads the current access point from the Titanium database by its code, so that the
            // printer model and port read below reflect the stored settings. When no row is found,
            // the existing Login.PontoDeAcesso is kept.
            sistema_ponto_de_acesso _ponto = new TitaniumEntidades(Login.ConexaoStringTitanium).sistema_ponto_de_acesso.FirstOrDefault<sistema_ponto_de_acesso>(p => p.codi_ponto_de_acesso == Login.PontoDeAcesso.codi_ponto_de_acesso);
            if (_ponto != null)
                Login.PontoDeAcesso = _ponto;
            int retorno = 0;
            // Converts the stored model code into a model name. The name is then compared as an
            // exact string, so an empty result selects the report route.
            var modeloImpressora = new Titanium.Utilitarios.ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_ticket, null, null, null).ToString();
            if (modeloImpressora == "")
            {
                // Report route. The report object is created here, but its parameters are filled
                // later inside DoWork, so it must exist before the worker starts.
                RelatorioBase _relatorio = new RelatorioBase("Resumo Cartao PrePago", "", new CartaoPrePagoResumo(), false)
                {
                    FonteDeDadosLocal = true
                };
                // A centered panel holds a text label and an animated loader image for the wait
                // window.
                Titanium.Controles.StackPanel _painel = new Titanium.Controles.StackPanel()
                {
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center
                };
                System.Windows.Controls.Label _label = new System.Windows.Controls.Label() { VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, Content = "Processando Resumo Caixa Diario..." };
                var _image = new System.Windows.Controls.Image()
                {
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    Height = 11,
                    Width = 43,
                    Stretch = System.Windows.Media.Stretch.None,
                    Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Titanium;component/Images/loader.gif", UriKind.RelativeOrAbsolute))
                };
                // WpfAnimatedGif is needed so that the GIF frames actually animate. A plain
                // BitmapImage source shows only the first frame.
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(_image, _image.Source);
                _painel.Children.Add(_label);
                _painel.Children.Add(_image);
                // A borderless, topmost, 400x70 window with no taskbar entry. It is shown modally
                // and closed only from RunWorkerCompleted.
                System.Windows.Window _janelaAvisoRelatorio = new System.Windows.Window
                {
                    Content = _painel,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    Height = 70,
                    Width = 400,
                    Topmost = true,
                    Background = System.Windows.Media.Brushes.DarkOrange,
                    Foreground = System.Windows.Media.Brushes.White,
                    WindowStyle = System.Windows.WindowStyle.None,
                    FontSize = 25,
                    ShowInTaskbar = false,
                    ResizeMode = System.Windows.ResizeMode.NoResize
                };
                // The summary is computed off the UI thread so the wait window stays responsive
                // while the database queries run.
                System.ComponentModel.BackgroundWorker _worker = new System.ComponentModel.BackgroundWorker();
                // Runs on a thread-pool thread. It touches only the report object and the computed
                // summary, not any WPF element. PagamentoContasProv is sent to the report even
                // though neither ticket layout prints it.
                _worker.DoWork += (c, e) =>
                {
                    ResumoCartaoPrePago _resumoCaixa = ResumoCaixa(controleCartaoPrePagoSelecionado);
                    _relatorio.DefineParametro("saldoInicial", _resumoCaixa.SaldoInicial);
                    _relatorio.DefineParametro("valorVendaDinheiro", _resumoCaixa.VendasDinheiro);
                    _relatorio.DefineParametro("valorSuprimentoCaixa", _resumoCaixa.SuprimentosCaixa);
                    _relatorio.DefineParametro("valorTrocoAbertura", _resumoCaixa.TrocoAberturaCaixa);
                    _relatorio.DefineParametro("valorRecebimConta", _resumoCaixa.RecebimContasDinheiro);
                    _relatorio.DefineParametro("valorEntradaTransFin", _resumoCaixa.EntradaTransFinanceiras);
                    _relatorio.DefineParametro("valorSangriaRemessa", _resumoCaixa.SangriasRemessas);
                    _relatorio.DefineParametro("valorPagtoContaNP", _resumoCaixa.PagamentoContasNP);
                    _relatorio.DefineParametro("valorPagtoContaProv", _resumoCaixa.PagamentoContasProv);
                    _relatorio.DefineParametro("valorSaidaTransFin", _resumoCaixa.SaidaTransFinanceiras);
                    _relatorio.DefineParametro("saldoFinal", _resumoCaixa.SaldoFinal);
                    _relatorio.DefineParametro("dinheiro", _resumoCaixa.Dinheiro);
                    _relatorio.DefineParametro("cartaoDebito", _resumoCaixa.CartaoDebito);
                    _relatorio.DefineParametro("cartaoCredito", _resumoCaixa.CartaoCredito);
                    _relatorio.DefineParametro("AprazoCredLoja", _resumoCaixa.AprazoCredLoja);
                    _relatorio.DefineParametro("totalVenda", _resumoCaixa.TotalVendasMovimentos);
                    _relatorio.DefineParametro("trocaDevolucao", _resumoCaixa.TrocaDevolucao);
                    // Example: for a register named X and control 42, the text starts "Caixa
                    // Diario X  Nº do Movimento 42" followed by a line break. The opening date and
                    // time come next.
                    string _filtroRelatorio = "Caixa Diario " + _resumoCaixa.NomeCaixa + "  Nº do Movimento " + _resumoCaixa.NumeroMovimento + "\n";
                    _filtroRelatorio += "Aberto em " + _resumoCaixa.DataHoraAbertura.ToString() + "  ";
                    // When the control row has no closing user or closing time, ResumoCaixa leaves
                    // DataHoraFechamento at its default value. Under a culture such as pt-BR, that
                    // default prints as this exact text, so the "fechado em" part is left out.
                    if (_resumoCaixa.DataHoraFechamento.ToString()
                        != "01/01/0001 00:00:00")
                        _filtroRelatorio += "fechado em " + _resumoCaixa.DataHoraFechamento.ToString();
                    _relatorio.DefineParametro("filtroRelatorio", _filtroRelatorio);
                };
                // BackgroundWorker raises this event on the thread that started the worker when
                // that thread has a synchronization context, as the WPF UI thread does. Creating
                // Report and closing the window therefore happen on the UI thread.
                _worker.RunWorkerCompleted += (c, e) =>
                {
                    new Report(_relatorio, true);
                    _janelaAvisoRelatorio.Close();
                };
                // The worker must start before ShowDialog. ShowDialog blocks this method until the
                // window closes, while still pumping messages, which is what lets the completion
                // handler run and close it.
                _worker.RunWorkerAsync();
                _janelaAvisoRelatorio.ShowDialog();

            }
            else
            {
                // Ticket route. The summary is computed synchronously on the calling thread, with
                // no wait window.
                ResumoCartaoPrePago resumoCalculado = ResumoCaixa(controleCartaoPrePagoSelecionado);
                // This is the printer port. A port of "REDE" means a
                // network printer, and this method prints nothing to it.
                string portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_ticket, null, null, null).ToString();
                // In this branch the model is already non-empty, so an empty port on its own
                // triggers the alert and nothing is printed.
                if (string.IsNullOrEmpty(portaImpressora) && !string.IsNullOrEmpty(modeloImpressora))
                    MensagemAlerta.Exibe("Opa! Falta informar a PORTA da Impressora de Ticket deste Ponto de Acesso/Pdv.", CorFundo.VERMELHO);
                else
                {
                    // Only Bematech models on a non-network port go through model configuration.
                    // Any other model skips this block and leaves retorno at 0.
                    if (modeloImpressora.Contains("BEMATECH") && portaImpressora != "REDE")
                    {
                        // On 64-bit, the native library is loaded before the first MP2064 call in
                        // this method.
                        if (Login.Versao64Bits)
                            MP2064DllLoader.LoadDll();
                        // Maps exact model names to a configuration code. The MP 20, MP 2000 and
                        // MP-2100 names use 0, MP-2500 uses 8, MP 4000 uses 5, and MP-4200 uses 7.
                        // A Bematech-named model missing from this list leaves retorno at 0.
                        if (modeloImpressora == "MP 20 CI")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                        else if (modeloImpressora == "MP 20 TH")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                        else if (modeloImpressora == "MP 2000 CI")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                        else if (modeloImpressora == "MP 2000 TH")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                        else if (modeloImpressora == "BEMATECH MP-2100")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                        else if (modeloImpressora == "BEMATECH MP-2500")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(8) : MP2032.ConfiguraModeloImpressora(8);
                        else if (modeloImpressora == "MP 4000")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(5) : MP2032.ConfiguraModeloImpressora(5);
                        else if (modeloImpressora == "BEMATECH MP-4200")
                            retorno = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(7) : MP2032.ConfiguraModeloImpressora(7);
                        // A zero result, including the case of an unlisted model name, shows the
                        // connection alert and ends the method before any port is opened.
                        if (retorno == 0)
                        {
                            MensagemAlerta.Exibe("Opa ! Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na " + portaImpressora + ". Retorno:" + retorno.ToString(), CorFundo.VERMELHO);
                            return;
                        }
                    }
                    // Returns with no alert, and after any model configuration above has already
                    // run.
                    if (portaImpressora == "REDE")
                        return;
                    // IniciaPorta overwrites the configuration result. For a model that does not
                    // contain "BEMATECH", retorno is still 0 here, so the check below shows the
                    // connection alert.
                    if (modeloImpressora.Contains("BEMATECH"))
                        retorno = Login.Versao64Bits ? MP2064.IniciaPorta(portaImpressora) : MP2032.IniciaPorta(portaImpressora);
                    // Any value below 1 counts as a failed connection. The alert names the model
                    // and port, and nothing is printed.
                    if (retorno < 1)
                        MensagemAlerta.Exibe("Opa ! Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na porta " + portaImpressora + ". Retorno:" + retorno.ToString(), CorFundo.VERMELHO);
                    else
                    {
                        // 64-bit Bematech ticket. The order is logo, header, title, register data,
                        // entries and exits, final balance, payment modalities, footer, cut, and
                        // then closing the port.
                        if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                        {
                            // The image path comes from the Logo_Vector company parameter and is
                            // printed as a bitmap before any text.
                            string qrcodeURL = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.Logo_Vector);
                            MP2064.ImprimeBmpEspecial(qrcodeURL, -1, 100, 0);
                            ImprimeCabecalhoTicket(modeloImpressora);
                            MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            MP2064.FormataTX("           ***RESUMO DE CAIXA DIÁRIO***  \n\n", 3, 0, 0, 0, 1);
                            // NumeroMovimento is the control code as text, left-padded to 5. For
                            // example, "42" prints as "   42".
                            MP2064.FormataTX("Caixa Diário: " + this.Resumo.NomeCaixa + "  Nº do Movimento: " + this.Resumo.NumeroMovimento.PadLeft(5, ' ') + "\n", 1, 0, 0, 0, 0);
                            MP2064.FormataTX("Abertura: " + this.Resumo.DataHoraAbertura.ToShortDateString() + " ás " + this.Resumo.DataHoraAbertura.ToLongTimeString() + " por " + this.Resumo.NomeUsuarioAbertura + "\n", 1, 0, 0, 0, 0);
                            // ResumoCaixa sets the closing user only when both the closing user
                            // and time exist. An empty name therefore prints "Pendente" instead of
                            // a default date.
                            if (!string.IsNullOrEmpty(this.Resumo.NomeUsuarioFechamento))
                            {
                                MP2064.FormataTX("Fechamento: " + this.Resumo.DataHoraFechamento.ToShortDateString() + " ás " + this.Resumo.DataHoraFechamento.ToLongTimeString() + " por " + this.Resumo.NomeUsuarioFechamento + "\n", 1, 0, 0, 0, 0);
                            }
                            else
                            {
                                MP2064.FormataTX("Fechamento: Pendente\n", 1, 0, 0, 0, 0);
                            }
                            MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            // Each amount line is 35 characters of label plus right-aligned " R$",
                            // followed by the amount right-aligned in 13. Example: "Saldo Inicial"
                            // has 13 characters, and " R$" padded to 22 brings it to 35. An amount
                            // of 1234.5 formats in the current culture, for example as "1.234,50"
                            // under pt-BR, and is then padded to 13.
                            MP2064.FormataTX("Saldo Inicial" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaldoInicial).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("(+)Troco/Abertura de Caixa" + " R$".PadLeft(9, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TrocoAberturaCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("(+)Suprimentos de Caixa" + " R$".PadLeft(12, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SuprimentosCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("(+)Vendas em Dinheiro" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.VendasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("(+)Recebim. de Contas(dinheiro)" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.RecebimContasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            // Optional lines appear only for a positive amount. Zero or negative
                            // amounts are left off the ticket.
                            if (this.Resumo.EntradaTransFinanceiras > 0M)
                                MP2064.FormataTX("(+)Entrada de Transf. Financeira" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.EntradaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            // The whole block, including the "Total de Entradas" line, is printed
                            // only when there are outgoing amounts. Otherwise the ticket goes
                            // straight from the entry lines to the final balance.
                            if (this.Resumo.TotalSaidas > 0M)
                            {
                                MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                                // The label is padded to 32 and " R$" to 3, giving the same
                                // 35-character column as the labeled lines above.
                                MP2064.FormataTX("Total de Entradas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalEntradas).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                                if (this.Resumo.PagamentoContasNP > 0M)
                                {
                                    MP2064.FormataTX("(-)Pagamento de Contas" + " R$".PadLeft(13, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.PagamentoContasNP).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                if (this.Resumo.SangriasRemessas > 0M)
                                {
                                    MP2064.FormataTX("(-)Sangrias/Remessas" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SangriasRemessas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                if (this.Resumo.SaidaTransFinanceiras > 0M)
                                {
                                    MP2064.FormataTX("(-)Saída p/ Transf. Financeiras" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaidaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                                MP2064.FormataTX("Total de Saídas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            }
                            MP2064.FormataTX("\n", 3, 0, 0, 0, 1);
                            // The final balance is always printed, aligned to the same 35 + 13
                            // columns.
                            MP2064.FormataTX("= SALDO FINAL".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaldoFinal).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            // The 34-character heading is padded to 41, which gives it 7 leading
                            // spaces.
                            MP2064.FormataTX("VENDAS POR MODALIDADE DE PAGAMENTO".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                            // Cash, debit and credit are always printed. The cash figure is
                            // already net of change, as computed by ResumoCaixa.
                            MP2064.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.Dinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("CARTÃO DE DÉBITO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.CartaoDebito).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("CARTÃO DE CRÉDITO" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.CartaoCredito).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ChequeVista > 0M)
                                MP2064.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ChequeVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ChequePrazo > 0M)
                                MP2064.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.AprazoCredLoja > 0M)
                                MP2064.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.AprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeTroco > 0M)
                                MP2064.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeTroco).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeAlimentacao > 0M)
                                MP2064.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValePresente > 0M)
                                MP2064.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeCombustivel > 0M)
                                MP2064.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            // The 20-dash rule is right-aligned to 64 columns, the full width of
                            // the separators.
                            MP2064.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                            // The sales total comes from CalculaTotalVendasMovimentos and is
                            // printed without any positive-value check.
                            MP2064.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalVendasMovimentos).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            // Exchanges and returns are printed after the sales total, outside the
                            // payment-modality list.
                            if (this.Resumo.TrocaDevolucao > 0M)
                                MP2064.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2064.FormataTX("\n----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            // The footer helper checks the model and bitness again on its own, so
                            // it writes through the same library as this branch.
                            ImprimeRodapeValrazo(modeloImpressora);
                            // The cut is sent before FechaPorta, while the port opened by
                            // IniciaPorta is still open.
                            MP2064.AcionaGuilhotina(0);
                            MP2064.FechaPorta();
                        }
                        else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                        {
                            string qrcodeUrl = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.Logo_Vector);
                            MP2032.ImprimeBmpEspecial(qrcodeUrl, -1, 100, 0);
                            ImprimeCabecalhoTicket(modeloImpressora);
                            MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            MP2032.FormataTX("           ***RESUMO DE CAIXA DIÁRIO***  \n\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("Caixa Diário: " + this.Resumo.NomeCaixa + "  Nº do Movimento: " + this.Resumo.NumeroMovimento.PadLeft(5, ' ') + "\n", 1, 0, 0, 0, 0);
                            MP2032.FormataTX("Abertura: " + this.Resumo.DataHoraAbertura.ToShortDateString() + " ás " + this.Resumo.DataHoraAbertura.ToLongTimeString() + " por " + this.Resumo.NomeUsuarioAbertura + "\n", 1, 0, 0, 0, 0);
                            if (!string.IsNullOrEmpty(this.Resumo.NomeUsuarioFechamento))
                            {
                                MP2032.FormataTX("Fechamento: " + this.Resumo.DataHoraFechamento.ToShortDateString() + " ás " + this.Resumo.DataHoraFechamento.ToLongTimeString() + " por " + this.Resumo.NomeUsuarioFechamento + "\n", 1, 0, 0, 0, 0);
                            }
                            else
                            {
                                MP2032.FormataTX("Fechamento: Pendente\n", 1, 0, 0, 0, 0);
                            }
                            MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                            // The same 35-character label column and 13-character amount column as
                            // the 64-bit branch.
                            MP2032.FormataTX("Saldo Inicial" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaldoInicial).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("(+)Troco/Abertura de Caixa" + " R$".PadLeft(9, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TrocoAberturaCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("(+)Suprimentos de Caixa" + " R$".PadLeft(12, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SuprimentosCaixa).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("(+)Vendas em Dinheiro" + " R$".PadLeft(14, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.VendasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("(+)Recebim. de Contas(dinheiro)" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.RecebimContasDinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.EntradaTransFinanceiras > 0M)
                                MP2032.FormataTX("(+)Entrada de Transf. Financeira" + " R$".PadLeft(1, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.EntradaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.TotalSaidas > 0M)
                            {
                                MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                                MP2032.FormataTX("Total de Entradas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalEntradas).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                                if (this.Resumo.PagamentoContasNP > 0M)
                                {
                                    MP2032.FormataTX("(-)Pagamento de Contas" + " R$".PadLeft(13, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.PagamentoContasNP).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                if (this.Resumo.SangriasRemessas > 0M)
                                {
                                    MP2032.FormataTX("(-)Sangrias/Remessas" + " R$".PadLeft(15, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SangriasRemessas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                if (this.Resumo.SaidaTransFinanceiras > 0M)
                                {
                                    MP2032.FormataTX("(-)Saída p/ Transf. Financeiras" + " R$".PadLeft(4, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaidaTransFinanceiras).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                                }
                                MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                                MP2032.FormataTX("Total de Saídas".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalSaidas).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            }
                            MP2032.FormataTX("\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("= SALDO FINAL".PadLeft(32, ' ') + " R$".PadLeft(3, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.SaldoFinal).PadLeft(13, ' ') + "\n\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            MP2032.FormataTX("VENDAS POR MODALIDADE DE PAGAMENTO".PadLeft(41, ' ') + "\n\n", 2, 0, 0, 0, 1);
                            // Payment-method totals come from resumoCalculado, built fresh by ResumoCaixa,
                            // while the header, the closing line and the show/hide conditions read
                            // this.Resumo, the object passed to the constructor. The two can
                            // differ, so a line can be skipped or shown based on values other than
                            // the ones it prints.
                            MP2032.FormataTX("DINHEIRO" + " R$".PadLeft(27, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.Dinheiro).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("CARTÃO DE DÉBITO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.CartaoDebito).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("CARTÃO DE CRÉDITO" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.CartaoCredito).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ChequeVista > 0M)
                                MP2032.FormataTX("CHEQUE A VISTA" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ChequeVista).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ChequePrazo > 0M)
                                MP2032.FormataTX("CHEQUE A PRAZO" + " R$".PadLeft(21, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ChequePrazo).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.AprazoCredLoja > 0M)
                                MP2032.FormataTX("A PRAZO/CRED.LOJA" + " R$".PadLeft(18, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.AprazoCredLoja).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeTroco > 0M)
                                MP2032.FormataTX("VALE HAVER" + " R$".PadLeft(25, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeTroco).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeAlimentacao > 0M)
                                MP2032.FormataTX("VALE ALIMENTAÇÃO" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeAlimentacao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValePresente > 0M)
                                MP2032.FormataTX("VALE PRESENTE" + " R$".PadLeft(22, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValePresente).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            if (this.Resumo.ValeCombustivel > 0M)
                                MP2032.FormataTX("VALE COMBUSTÍVEL" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.ValeCombustivel).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("--------------------".PadLeft(64, ' ') + "\n", 1, 0, 0, 0, 0);
                            MP2032.FormataTX("TOTAL DAS VENDAS" + " R$".PadLeft(19, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TotalVendasMovimentos).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            if (this.Resumo.TrocaDevolucao > 0M)
                                MP2032.FormataTX("TROCA/DEVOLUÇÂO" + " R$".PadLeft(20, ' ') + string.Format("{0:###,###,##0.00}", resumoCalculado.TrocaDevolucao).PadLeft(13, ' ') + "\n", 3, 0, 0, 0, 1);
                            MP2032.FormataTX("\n----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
                            ImprimeRodapeValrazo(modeloImpressora);
                            // As in the 64-bit branch, the paper is cut before the port is closed.
                            MP2032.AcionaGuilhotina(0);
                            MP2032.FechaPorta();
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Prints the company name, phone and address through the library that matches the bitness.
        /// For a model that does not contain "BEMATECH", the text is built but nothing is sent.
        /// </summary>
        public void ImprimeCabecalhoTicket(string modeloImpressora)
        {
            // These three character codes are joined into a control sequence that is sent before
            // the header text.
            int num1 = 27;
            int num2 = 51;
            int num3 = 18;
            char ch1 = Convert.ToChar(num1);
            char ch2 = Convert.ToChar(num2);
            char ch3 =Convert.ToChar(num3);
            string comandoImpressora = ch1.ToString() + ch2.ToString() + ch3.ToString();
            var _empresa = Login.EmpresaRegistrada;
            string logradouro = _empresa.ende_logradouro;
            // A non-empty district is followed by a line break, so the city goes on a second line.
            // With no district, " - " joins the street and city on one line. Example: street "Rua
            // A", number "10", district "Centro" gives "Rua A, 10, Centro" and a line break, then
            // "CITY/UF".
            string enderecoComBairro = logradouro + (_empresa.ende_numero != "" ? ", " + _empresa.ende_numero : "") + (_empresa.ende_bairro != "" ? ", " + _empresa.ende_bairro + "\n" : " - ");
            string enderecoComMunicipio = enderecoComBairro + _empresa.sistema_municipio.nome_municipio.ToUpper() + "/" + _empresa.sistema_municipio.esta_municipio;
            // The CEP is read as 8 digits and split 2-3-3. For example, "12345678" prints as
            // "12.345-678". A non-blank CEP shorter than 8 characters makes Substring throw.
            string enderecoCompleto = enderecoComMunicipio + ((!string.IsNullOrWhiteSpace(_empresa.ende_cep)) ? " - CEP " + _empresa.ende_cep.Substring(0, 2) + "." + _empresa.ende_cep.Substring(2, 3) + "-" + _empresa.ende_cep.Substring(5, 3) : "");
            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                MP2064.ComandoTX(comandoImpressora, comandoImpressora.Length);
                MP2064.FormataTX(_empresa.nome_fantasia + " - Telefone: " + _empresa.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(enderecoCompleto + "\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                MP2032.ComandoTX(comandoImpressora, comandoImpressora.Length);
                MP2032.FormataTX(_empresa.nome_fantasia + " - Telefone: " + _empresa.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(enderecoCompleto + "\n", 1, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Static footer writer that picks the longest of three texts that fits within 65
        /// characters.
        /// </summary>
        public static void ImprimeRodapeValrazo(string modeloImpressora)
        {
            string str = Login.NomeSistema +" Titanium" + "   -  (99)9999-0000   - www.automacaocomercial.example";
            // The short form is used either when the long form exceeds 65 characters or when the
            // model contains "SWEDA", whatever its length.
            if (str.Length > 65 || modeloImpressora.Contains("SWEDA"))
                str = Login.NomeSistema + " Titanium" + " (99)9999-0000 www.automacaocomercial.example";
            // If even the short form exceeds 65 characters, only the system name and website are
            // kept.
            if (str.Length > 65)
                str = Login.NomeSistema + " Titanium" + "  www.automacaocomercial.example";
            int length = (int)Math.Round((double)((65 - str.Length) / 2), 0);
            str.PadLeft(length, ' ');
            // Only Bematech models print the footer. Any other model gets nothing.
            if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
                MP2064.FormataTX(str + "\n\n", 1, 0, 0, 0, 0);
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
                MP2032.FormataTX(str + "\n\n", 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Builds the summary for one control code. It loads that control's movement rows and its
        /// sales with situ_venda "F", sums payments per modality and movements per origin,
        /// subtracts change from cash, and then runs the total calculations.
        /// </summary>
        public static ResumoCartaoPrePago ResumoCaixa(int codigoControleSelecionado)
        {
            // The context is disposed when the using block ends, which happens after the return
            // value is taken from the static property.
            using (CashEntidades db = new CashEntidades(Login.ConexaoStringCash))
            {
                try
                {
                    // Loads every movement row of the control without change tracking. The control
                    // and register data are then reached through these rows' navigation
                    // properties.
                    List<cash_caixa_diario> listaMovimentos = db.cash_caixa_diario.AsNoTracking().Where(p => p.codi_caixa_diario_controle == codigoControleSelecionado).ToList();
                    // If the control has no movement rows, First throws before the static property
                    // is reassigned. The catch block shows the error, and the method returns
                    // whatever the property held before, which is null if it was never set.
                    cash_caixa_diario_controle _caixaDiarioControle = listaMovimentos.First().cash_caixa_diario_controle;
                    List<supra_venda> listaVendas = db.supra_venda.AsNoTracking().Where(p => p.codi_caixa_diario_controle == codigoControleSelecionado && p.situ_venda == "F").ToList();
                    // A fresh object is created on each run, so totals from an earlier call never
                    // carry over.
                    resumoCartaoPrePago = new ResumoCartaoPrePago();
                    cash_banco_caixa _caixaDiario = listaMovimentos.First().cash_caixa_diario_controle.cash_banco_caixa;
                    resumoCartaoPrePago.CodiCaixa = _caixaDiario.codi_banco_caixa.ToString();
                    resumoCartaoPrePago.NomeCaixa = _caixaDiario.nome_banco_caixa;

                    // The movement number shown on both outputs is the control code itself,
                    // formatted with the invariant culture.
                    resumoCartaoPrePago.NumeroMovimento = codigoControleSelecionado.ToString(CultureInfo.InvariantCulture);
                    resumoCartaoPrePago.NomeUsuarioAbertura = _caixaDiarioControle.usua_abertura;
                    // The opening time is cast from a nullable value, so a missing opening time
                    // throws and is handled by the catch block below.
                    resumoCartaoPrePago.DataHoraAbertura = (DateTime)_caixaDiarioControle.data_hora_abertura;
                    // Both closing fields must be present. Otherwise they keep their defaults,
                    // which the ticket reads as "Pendente" and the report filter as "not closed".
                    if (_caixaDiarioControle.usua_fechamento != null && _caixaDiarioControle.data_hora_fechamento != null)
                    {
                        resumoCartaoPrePago.NomeUsuarioFechamento = _caixaDiarioControle.usua_fechamento;
                        resumoCartaoPrePago.DataHoraFechamento = (DateTime)_caixaDiarioControle.data_hora_fechamento;
                    }

                    foreach (var v in listaVendas)
                    {
                        decimal? total_venda = v.valo_liquido;
                        // Sums every installment of the sale. Nullable Sum skips null values and
                        // returns 0 for a sale with no installments.
                        decimal? total_recebido = v.supra_venda_parcela.Sum(p => p.valo_parcela);

                        // Change is what was received beyond the net sale value. Example: net
                        // 47.50 paid with 50.00 adds 2.50. If either value is null, the comparison
                        // is false and nothing is added.
                        resumoCartaoPrePago.TotalTroco += (total_recebido > total_venda) ? Convert.ToDecimal((total_recebido - total_venda)) : 0M;
                        // Each installment adds its value, with null counted as 0, to exactly one
                        // modality bucket. An installment whose modality matches none of these is
                        // not counted anywhere.
                        foreach (var i in v.supra_venda_parcela)
                        {
                            if (i.nume_modalidade == (short)TipoMeioDePagamento.Dinheiro){
                                resumoCartaoPrePago.Dinheiro += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.CartaoDebitoMaq){
                                resumoCartaoPrePago.CartaoDebito += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.CartaoCreditoMaq){
                                resumoCartaoPrePago.CartaoCredito += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ChequeAVista) {
                                resumoCartaoPrePago.ChequeVista += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ChequeAPrazo){
                                resumoCartaoPrePago.ChequePrazo += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.PrazoCrediario){
                                resumoCartaoPrePago.AprazoCredLoja += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ValeHaver){
                                resumoCartaoPrePago.ValeTroco += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ValeAlimentacao){
                                resumoCartaoPrePago.ValeAlimentacao += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.Devolucao){
                                // Returns are collected in TrocaDevolucao, which the ticket prints
                                // apart from the payment-modality lines.
                                resumoCartaoPrePago.TrocaDevolucao += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ValePresente){
                                resumoCartaoPrePago.ValePresente += i.valo_parcela.GetValueOrDefault();
                            }
                            else if (i.nume_modalidade == (short)TipoMeioDePagamento.ValeCombustivel){
                                resumoCartaoPrePago.ValeCombustivel += i.valo_parcela.GetValueOrDefault();
                            }
                        }
                    }
                    // A null opening balance counts as 0.
                    resumoCartaoPrePago.SaldoInicial = _caixaDiarioControle.saldo_inicial.GetValueOrDefault();
                    // Rows with tipo_movimento "C" feed the opening change, supplies and account
                    // receipts. Partial and total receipts are added together.
                    resumoCartaoPrePago.TrocoAberturaCaixa = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "C" && p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.TrocoAbertura).Sum(p => p.valo_movimento);
                    resumoCartaoPrePago.SuprimentosCaixa = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "C" && p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.SuprimentoCaixa).Sum(p => p.valo_movimento);
                    resumoCartaoPrePago.RecebimContasDinheiro = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "C" && (p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.RecebtoParcialConta || p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.RecebtoTotalConta)).Sum(p => p.valo_movimento);
                    // Rows with tipo_movimento "D" feed withdrawals and the two kinds of account
                    // payments. Payments with provision combine partial and total payments.
                    resumoCartaoPrePago.SangriasRemessas = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "D" && p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.Sangria).Sum(p => p.valo_movimento);
                    resumoCartaoPrePago.PagamentoContasNP = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "D" && p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.PagtoSemProvisao).Sum(p => p.valo_movimento);
                    resumoCartaoPrePago.PagamentoContasProv = (decimal)listaMovimentos.Where(p => p.tipo_movimento == "D" && (p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.PagtoParcialConta || p.tipo_origem_movimento == (short)OrigemLancamentoCaixaDiarioEnum.PagtoTotalConta)).Sum(p => p.valo_movimento);

                    // Cash installments include the change handed back, so subtracting TotalTroco
                    // leaves net cash. Example: 50.00 received minus 2.50 change gives 47.50, and
                    // VendasDinheiro takes that same net value.
                    resumoCartaoPrePago.Dinheiro -= resumoCartaoPrePago.TotalTroco;
                    resumoCartaoPrePago.VendasDinheiro = resumoCartaoPrePago.Dinheiro;

                    // These run only after every component field is set. Entries and exits are
                    // computed before the final balance, and the sales total comes last.
                    resumoCartaoPrePago.CalculaTotaEntradas();
                    resumoCartaoPrePago.CalculaTotalSaidas();
                    resumoCartaoPrePago.CalculaSaldoFinal();
                    resumoCartaoPrePago.CalculaTotalVendasMovimentos();
                }
                catch (Exception erro)
                {
                    // On any failure the error is shown and execution continues to the return, so
                    // the caller gets either a partly filled summary or the previous value of the
                    // static property.
                    ExcecaoValrazo.mostrarMensagem("", null, erro);
                }
                // Returns the static property itself, so the caller and any later call share the
                // same object reference.
                return resumoCartaoPrePago;
            }
        }
    }
}
