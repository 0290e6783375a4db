/*
 * Dialog for choosing and setting up the card-payment (TEF) provider of a sistema_ponto_de_acesso.
 * The window binds directly to that object, so edits land on it, and confirming only raises
 * SelecaoSucesso for the caller to act on. Provider changes re-run
 * ProvedorTefComboBox_OnSourceUpdated, which switches between the panel set used by the PGWLib
 * providers and the elginStackPanel. The PGWLib buttons call the library in-process. The elgin
 * buttons write key/value request files through GerenciadorArquivos and then ask GerenciadorTef to
 * confirm the transaction. One button settles a pending transaction recorded in a log file.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Utilitarios.TefPayGo.PayGoWebLib;

using System.IO;

namespace Titanium.Movimento.PontoDeAcesso
{
    /// <summary>
    /// Interação lógica para SelecaoGerenciadorTef.xaml
    /// </summary>
    public partial class SelecaoGerenciadorTef : Window
    {
        public event EventHandler SelecaoSucesso;
        public sistema_ponto_de_acesso PontoDeAcessoAtual;

        /// <summary>
        /// Assigns PontoDeAcessoAtual before calling the visibility handler, because that handler
        /// reads prov_tef from it; nulls are passed since the handler ignores its arguments.
        /// </summary>
        public SelecaoGerenciadorTef(sistema_ponto_de_acesso pontoDeAcessoAtual)
        {
            InitializeComponent();
            PontoDeAcessoAtual = pontoDeAcessoAtual;
            DataContext = PontoDeAcessoAtual;
            ProvedorTefComboBox_OnSourceUpdated(null,null);
            // The homologation panel is shown only when the test-environment parameter is exactly
            // "S"; any other value, including empty, collapses it.
            homologacaoStackPanel.Visibility = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_AMBIENTE_DE_TESTE_SN) == "S" ? Visibility.Visible : Visibility.Collapsed;
        }

        private void ConfirmarButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A null SelectedValue blocks confirmation: the alert is prefixed with the logged
            // user's name and focus returns to the combo box so the user can pick a provider.
            if (ProvedorTefComboBox.SelectedValue == null)
            {
                MensagemAlerta.Exibe(
                    Login.UsuarioRegistrado.nome_usuario +
                    ", o Provedor de TEF não foi informado corretamente.", CorFundo.AMARELO, 0);
                ProvedorTefComboBox.Focus();
                return;
            }
            // Raising the event is the only effect of confirming; any saving of the bound object
            // is left to the subscriber, and the window then closes.
            SelecaoSucesso(null,null);
            Close();
        }

        private void CancelarButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// PreviewKeyDown sees keys before the focused control does, so Escape and F9 work even
        /// while typing in a text box; F9 confirms only while confirmarButton is visible.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CancelarButton_OnClick(null,null);
            }

            if (e.Key == Key.F9)
            {
                e.Handled = true;
                if (confirmarButton.Visibility == Visibility.Visible)
                    ConfirmarButton_OnClick(null, null);
            }
        }

        /// <summary>
        /// Dims the owner to 0.8 opacity until Window_Closed restores it, centres the window
        /// horizontally and places its top at 10% of screen height; for a 1920x1080 screen and a
        /// 600-wide window, Left = 960 - 300 = 660 and Top = 108.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner != null) Owner.Opacity = 0.8;
            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;
            Left = screenWidth / 2 - Width / 2;
            Top = screenHeight * 0.1;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner != null) Owner.Opacity = 1;
        }

        /// <summary>
        /// Every call first resets all panels to the PGWLib layout, so the result depends only on
        /// the current prov_tef and not on the previous selection.
        /// </summary>
        private void ProvedorTefComboBox_OnSourceUpdated(object sender, DataTransferEventArgs e)
        {
            enderecoServidorTefStackPanel.Visibility = pontoDeCapturaStackPanel.Visibility = payGoStackPanel.Visibility = Visibility.Visible;
            elginStackPanel.Visibility = Visibility.Collapsed;

            // Each PGWLib provider gets its own default server address; any other provider value
            // clears the address and swaps to the elgin panel alone.
            if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.MultiTefBrasil)
            {
                enderecoServidorTextBox.Text = @"esba-hom01.tpgweb.io:17500";
            }
            else if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.PayGo)
            {
                enderecoServidorTextBox.Text = @"prd.pgweb.io:31732";
            }
            else
            {
                enderecoServidorTextBox.Text = "";
                pontoDeCapturaStackPanel.Visibility =  enderecoServidorTefStackPanel.Visibility =
                    payGoStackPanel.Visibility = Visibility.Collapsed;
                elginStackPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Like the configuration, admin and homologation buttons, this acts only when prov_tef is
        /// EnumTEF.PayGo and passes the operation as its enum name with a zero amount.
        /// </summary>
        private void InstalarTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.PayGo)
            {
                PGWLib iPW = new PGWLib();
                int iRet = iPW.ExecutaTransacao(PayGoWebLib.Enums.E_PWOPER.PWOPER_INSTALL.ToString(), (decimal)0.00);
            }
        }

        private void ConfigurarTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.PayGo)
            {
                PGWLib iPW = new PGWLib();
                int iRet = iPW.ExecutaTransacao(PayGoWebLib.Enums.E_PWOPER.PWOPER_CONFIG.ToString(), (decimal)0.00);
            }
        }

        private void AdminTefButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.PayGo)
            {
                PGWLib iPW = new PGWLib();
                int iRet = iPW.ExecutaTransacao(PayGoWebLib.Enums.E_PWOPER.PWOPER_ADMIN.ToString(), (decimal)0.00);
            }
        }

        private void homologacaoButton_OnClick(object sender, RoutedEventArgs e)
        {
            if (PontoDeAcessoAtual.prov_tef == (int)EnumTEF.PayGo)
            {
                PGWLib iPW = new PGWLib();
                iPW.ExecutaTransacao(PayGoWebLib.Enums.E_PWOPER.PWOPER_SALE.ToString(), (decimal)0.00);
            }
        }

        /// <summary>
        /// Settles a pending transaction recorded in CommonApplicationData\PGWebLib\pendencia.log;
        /// with no file there is nothing to settle, so the method only warns and returns.
        /// </summary>
        private void desfazimentoQuedaButton_OnClick(object sender, RoutedEventArgs e)
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PGWebLib", "pendencia.log");
            if (!File.Exists(path))
            {
                MensagemAlerta.Exibe("Não há pendência a resolver !", CorFundo.AMARELO, 0);
                return;
            }
            // Fields whose tag never appears are sent as empty strings.
            string reqNum = "";
            string autLocRef = "";
            string autExtRef = "";
            string virtMerchant = "";
            string authSyst = "";
            using (StreamReader sr = new StreamReader(path, Encoding.Default, true))
            {
                string s = sr.ReadLine();
                // Each recognised line keeps the text after its tag, trimmed, so
                // "PWINFO_REQNUM(50): 123 " gives "123"; if a tag repeats, the last occurrence
                // wins.
                while (s != null)
                {
                    if (s.Contains("PWINFO_REQNUM(50):"))
                        reqNum = s.Replace("PWINFO_REQNUM(50):", "").Trim();
                    else if (s.Contains("PWINFO_AUTLOCREF(68):"))
                        autLocRef = s.Replace("PWINFO_AUTLOCREF(68):", "").Trim();
                    else if (s.Contains("PWINFO_AUTEXTREF(69):"))
                        autExtRef = s.Replace("PWINFO_AUTEXTREF(69):", "").Trim();
                    else if (s.Contains("PWINFO_VIRTMERCH(54):"))
                        virtMerchant = s.Replace("PWINFO_VIRTMERCH(54):", "").Trim();
                    else if (s.Contains("PWINFO_AUTHSYST(53):"))
                        authSyst = s.Replace("PWINFO_AUTHSYST(53):", "").Trim();
                    s = sr.ReadLine();
                }
                sr.Close();
            }
            PayGoWebLib.ConfirmationWindow pWind = new PayGoWebLib.ConfirmationWindow();
            // PWCNF_REV_ABORT is the starting value handed by ref to the dialog; it is what gets
            // sent if the dialog leaves it unchanged.
            PayGoWebLib.Enums.E_PWCNF pWindRet = PayGoWebLib.Enums.E_PWCNF.PWCNF_REV_ABORT;

            pWind.ShowDialog(ref pWindRet);
            Int16 iRet = PayGoWebLib.Interop.PW_iConfirmation((uint)pWindRet, reqNum, autLocRef,
                autExtRef, virtMerchant, authSyst);
            // Only a zero return is treated as settled, and only then is the log deleted; if
            // deletion fails the alert warns that the pending entry stays recorded.
            if (iRet == 0)
            {
                if (!GerenciadorArquivos.DeletarArquivo(path))
                    MensagemAlerta.Exibe("Não foi possível excluir o arquivo\n" + path + "\nAssim a pendência continuará registrada.", CorFundo.LARANJA, 0);
                else
                    MensagemAlerta.Exibe("Solução de pendência concluída !" + iRet, CorFundo.VERDE, 0);
            }
            else
                MensagemAlerta.Exibe("NÃO foi possível solucionar a Pendência !" + iRet, CorFundo.LARANJA, 0);
        }

        /// <summary>
        /// Unlike the other PGWLib buttons, this one does not check prov_tef and runs a sale with a
        /// fixed non-zero amount.
        /// </summary>
        private void aproxima1020Button_OnClick(object sender, RoutedEventArgs e)
        {
            PGWLib iPW = new PGWLib();
            iPW.ExecutaTransacao(PayGoWebLib.Enums.E_PWOPER.PWOPER_SALE.ToString(), 99900M);
        }

        /// <summary>
        /// Builds an admin request of "key = value" lines, each ending in CRLF and closed by the
        /// 999-999 line like every request built here, and writes it to a fixed path.
        /// </summary>
        private void AdminTefElginButton_OnClick(object sender, RoutedEventArgs e)
        {
            StringBuilder file = new StringBuilder();
            file.Append("000-000 = ADM\r\n");
            file.Append("001-000 = 1\r\n");
            file.Append("999-999 = 0\r\n");
            //\r\n caracter especial que faz modificar de linha
            GerenciadorArquivos.GravarArquivoTxt(file.ToString(), @"C:\Cliente\Req\IntPos.001");
        }

        /// <summary>
        /// Deletes the previous response file before writing a new request, then saves the sale
        /// sequence number separately, shows the last NSU and confirms through GerenciadorTef.
        /// </summary>
        private void VendaCartaoElginButton_OnClick(object sender, RoutedEventArgs e)
        {
            GerenciadorArquivos.DeletarArquivo(GerenciadorTef.PathArqResposta);
            string venda = GerenciadorTef.ObterProximaVenda();
            // Next(1999) returns 0 to 1998 and smaller draws are retried, so the amount ends
            // between 1000 and 1998; a first draw of 742 is rejected and a later 1450 is kept.
            int rndNumber = new Random().Next(1999);
            while (rndNumber < 1000)
                rndNumber = new Random().Next(1999);
            
            StringBuilder file= new StringBuilder();
            file.Append("000-000 = CRT\r\n");//escolhe tipo de operacao
            file.Append("001-000 = "+venda+"\r\n");//sequencial de venda enviado ao TEF
            file.Append("003-000 = "+ rndNumber +"\r\n");//vlr da venda
            file.Append("004-000 = 0\r\n");
            file.Append("999-999 = 0\r\n");
            //\r\n caracter especial que faz modificar de linha
            GerenciadorArquivos.GravarArquivoTxt(file.ToString(), GerenciadorTef.PathArqRequisicao);
            GerenciadorArquivos.GravarArquivoTxt(venda, GerenciadorTef.PathArqSeqVenda);
            MensagemAlerta.Exibe("NSU:" + GerenciadorTef.ObterNsuUltimaVenda(), CorFundo.CINZA, 0);
            ConfirmaVendaElginButton_OnClick(null, null);
        }
        /// <summary>
        /// Same flow as the card sale with operation PIX, except that the response file is not
        /// deleted first and the NSU is shown without a prefix.
        /// </summary>
        private void VendaPixElginButton_OnClick(object sender, RoutedEventArgs e)
        {
            string venda = GerenciadorTef.ObterProximaVenda();
            int rndNumber = new Random().Next(1999);
            while (rndNumber < 1000)
                rndNumber = new Random().Next(1999);

            StringBuilder file = new StringBuilder();
            file.Append("000-000 = PIX\r\n");//escolhe tipo de operacao
            file.Append("001-000 = " + venda + "\r\n");//sequencial de venda enviado ao TEF
            file.Append("003-000 = " + rndNumber + "\r\n");//vlr da venda
            file.Append("004-000 = 0\r\n");
            file.Append("999-999 = 0\r\n");
            //\r\n caracter especial que faz modificar de linha
            GerenciadorArquivos.GravarArquivoTxt(file.ToString(), GerenciadorTef.PathArqRequisicao);
            GerenciadorArquivos.GravarArquivoTxt(venda, GerenciadorTef.PathArqSeqVenda);
            MensagemAlerta.Exibe(GerenciadorTef.ObterNsuUltimaVenda(), CorFundo.CINZA, 0);
            ConfirmaVendaElginButton_OnClick(null, null);
        }

        /// <summary>
        /// Static so the sale handlers can call it without a sender; it only delegates confirmation
        /// of the last transaction to GerenciadorTef.
        /// </summary>
        public static void ConfirmaVendaElginButton_OnClick(object sender, RoutedEventArgs e)
        {
            GerenciadorTef.ConfirmaTransacaoTefElgin();
            return;
        }
    }
}
