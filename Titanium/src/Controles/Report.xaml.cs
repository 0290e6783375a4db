/*
 * Window that takes a prepared RelatorioBase and does all of its work in the constructor. It
 * points the report at the MySQL server unless the data source is local, then adds the standard
 * parameters: user name, system version, a company letterhead built from the registered company,
 * city and logo path. It then either shows the report in the Crystal viewer, exports it to a PDF
 * file, or prints it to a named printer. The viewer is chosen when exibeRelatorio stays true,
 * export when a PDF path is given, and printing otherwise. A garbage collection request ends every
 * path.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Input;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using SAPBusinessObjects.WPF.Viewer;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para Report.xaml
    /// </summary>
    public partial class Report : Window
    {
        public RelatorioBase Relatorio;

        public Report(RelatorioBase relatorio, bool exibeRelatorio = true, bool capaOsAnac = false, string nomeImpressoraDestino = "", bool ehDanfe = false, string arquivoPdfSalvar = "", short numeroCopias = 1)
        {
            InitializeComponent();
            Relatorio = relatorio;
            ReportViewer.Owner = GetWindow(this);
            Title = Login.NomeSistema + " Titanium " + Login.VersaoSistema + " - Gerenciador de Relatórios - " + relatorio.Titulo;

            // Only the first data source connection is reassigned, using the server address from
            // settings on port 3306 with the database name and the login's database user.
            if (!relatorio.FonteDeDadosLocal)
            {
                relatorio.ClasseRelatorio.DataSourceConnections[0].SetConnection("Driver={MySQL ODBC 5.3 ANSI Driver};" + "Server=" + Settings.Default.enderecoBanco + ";Port=3306;", Settings.Default.nomeBanco,
                    Login.UserBanco, Login.PasswordBanco);
            }

            //Parametros Padrão de Todos os Relatorios 
            relatorio.DefineParametro("nomeUsuario", Login.UsuarioRegistrado.nome_usuario);
            // Split('d')[0] keeps the text of VersaoSistema before its first lowercase 'd', and
            // "Versão " in that text is shortened to "v".
            relatorio.DefineParametro("versaoSistema", Login.NomeSistema + " Titanium " + Login.VersaoSistema.Split('d')[0].Replace("Versão ", "v"));

            //Dados do Carimbo do Relatório da Empresa
            string endereco = ";", cidade = "", caminhoLogo = "";
            sistema_empresa empresa = Login.EmpresaRegistrada;
            // A DANFE always gets the letterhead; other reports get it only when the company
            // parameter for omitting company data is not "S".
            if (ehDanfe || GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_OMITIR_DADOS_DA_EMPRESA_NOS_RELATORIOS_SN) != "S")
            {
                // The text before ';' is the company name: the ANAC cover name parameter when
                // capaOsAnac, otherwise nome_fantasia.
                endereco = (capaOsAnac ? GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_NOME_EMPRESA_CAPA_OS_ANAC) : empresa.nome_fantasia) + ";"; //Nome da Empresa
                endereco += empresa.ende_logradouro;
                endereco += empresa.ende_numero != "" ? ", " + empresa.ende_numero : "";
                endereco += String.IsNullOrWhiteSpace(empresa.ende_bairro) ? "" : " - " + empresa.ende_bairro;
                // Without a municipality cidade stays empty, so the line after the street holds
                // only the CEP, if any.
                if (empresa.sistema_municipio != null) cidade = empresa.sistema_municipio.nome_municipio.ToUpper() + "/" + empresa.sistema_municipio.esta_municipio;
                endereco += "\n" + cidade;
                // The CEP is cut as 2.3-3 characters, e.g. "12345678" becomes "12.345-678"; it
                // needs at least 8 characters.
                endereco += !String.IsNullOrWhiteSpace(empresa.ende_cep) ? " - CEP " + empresa.ende_cep.Substring(0, 2) + "." + empresa.ende_cep.Substring(2, 3) + "-" + empresa.ende_cep.Substring(5, 3) : ""; // CEP
                endereco += "\n";

                //Telefones
                if (!String.IsNullOrEmpty(empresa.fone_primario + empresa.fone_secundario + empresa.fone_celular))
                {
                    endereco += "Fone: ";
                    // " / " follows the primary number only when a cellphone number comes next.
                    if (!String.IsNullOrEmpty(empresa.fone_primario)) endereco += TrataString.FormataTelefone(empresa.fone_primario) + (!String.IsNullOrEmpty(empresa.fone_celular) ? " / " : "");
                    if (!String.IsNullOrEmpty(empresa.fone_celular)) endereco += TrataString.FormataTelefone(empresa.fone_celular);
                    // The secondary number is added only when primary or cellphone is missing,
                    // without FormataTelefone; e.g. primary P and secondary S with no cellphone
                    // gives "Fone: P / S", while all three give "P / C".
                    if (!String.IsNullOrEmpty(empresa.fone_secundario) && (String.IsNullOrEmpty(empresa.fone_primario) || String.IsNullOrEmpty(empresa.fone_celular)))
                        endereco += " / " + empresa.fone_secundario;
                }

                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIMIR_CNPJ_E_INSCRICAO_ESTADUAL_NO_CABECALHO_DOS_RELATORIOS_SN) == "S")
                {
                    //Cnpj e Insc Estad.
                    endereco += String.IsNullOrEmpty(Login.EmpresaRegistrada.mail_empresa) ? "\n" : " - ";
                    if (!String.IsNullOrEmpty(empresa.nume_cnpj)) endereco += "CNPJ:" + TrataString.FormataCnpj(empresa.nume_cnpj, false);
                    if (!String.IsNullOrEmpty(empresa.nume_inscricao_estadual)) endereco += " INSC.ESTADUAL: " + empresa.nume_inscricao_estadual;
                }

                if (!String.IsNullOrEmpty(Login.EmpresaRegistrada.mail_empresa)) endereco += " e-mail: " + Login.EmpresaRegistrada.mail_empresa;
                // The logo comes from the ANAC logo parameter or the login's logo folder; it stays
                // empty when the letterhead is omitted.
                caminhoLogo = capaOsAnac ? GerenciadorParametros.ObterParametro(empresa, Parametros.E_CAMINHO_IMAGEM_LOGOTIPO_OS_ANAC) : Login.PastaArquivoImagemLogotipo;
            }

            relatorio.DefineParametro("enderecoEmpresa", endereco);
            relatorio.DefineParametro("cidadeUfEmpresa", cidade);
            relatorio.DefineParametro("caminhoLogo", caminhoLogo);

            // Landscape reports ask the user; any answer other than VISUALIZAR turns this call
            // into export or printing.
            if (exibeRelatorio && relatorio.ClasseRelatorio.PrintOptions.PaperOrientation == PaperOrientation.Landscape)
            {
                exibeRelatorio = MensagemAlerta.Pergunta("O que deseja fazer com o Relatório ?", CorFundo.LARANJA, BotoesVisiveis.VISUALIZAR_IMPRIMIR, 0) == BotaoSelecao.VISUALIZAR;
            }

            if (exibeRelatorio)
            {
                var larguraOriginal = relatorio.ClasseRelatorio.PrintOptions.PageContentWidth;
                var alturaOriginal = relatorio.ClasseRelatorio.PrintOptions.PageContentHeight;
                try
                {
                    // Reports whose object text contains "80mm" or "Etiqueta" keep their own paper
                    // size; others are forced to A4 apart from the printer's paper. Any exception
                    // here is ignored, and viewing continues with the report's settings.
                    if (!relatorio.ClasseRelatorio.ToString().Contains("80mm") && !relatorio.ClasseRelatorio.ToString().Contains("Etiqueta")) //Nao eh cupom (80mm)
                    {
                        relatorio.ClasseRelatorio.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        relatorio.ClasseRelatorio.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                    }
                }
                catch (Exception) //Problema com Impressora Padrão que não tem a resolução adequada
                {
                }
                // Portrait reports open at 120% zoom; landscape ones use the viewer default.
                if (relatorio.ClasseRelatorio.PrintOptions.PaperOrientation != PaperOrientation.Landscape) //OS eh CUPOM, abre tamanho de cupom, nao de OS ou Formulario
                    ReportViewer.ViewerCore.Zoom(120);
                MensagemStatus.LimpaMensagemStatus();
                // The viewer gets the accumulated Parametros, including the standard fields
                // defined above.
                ReportViewer.ViewerCore.ParameterFieldInfo = relatorio.Parametros;
                ReportViewer.ViewerCore.ReportSource = relatorio.ClasseRelatorio;
                // Show is reached only in this branch; with export or printing the window is never
                // shown.
                Show();
            } else if (!string.IsNullOrEmpty(arquivoPdfSalvar))
            {
                try
                {
                    // A failure shows a message with hints about the folder and the open file, and
                    // the method continues to the status cleanup.
                    relatorio.ClasseRelatorio.ExportToDisk(ExportFormatType.PortableDocFormat, arquivoPdfSalvar);
                } catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao exportar o relatório para PDF em " + arquivoPdfSalvar + "\n", new List<string> { "Verifique se a pasta de destino existe.", "Verifique se o arquivo não está aberto em outro programa." }, ex, false);
                    
                }
                MensagemStatus.LimpaMensagemStatus();
            }
            else
            {
                try
                {
                    // The PrintDocument is used only to read the name of the current default
                    // printer.
                    using (PrintDocument pd = new PrintDocument())
                    {
                        string impressoraPadrao = pd.PrinterSettings.PrinterName;
                        // The Windows default printer is switched to the target for the print job
                        // and set back to the previous one afterwards.
                        if (impressoraPadrao != nomeImpressoraDestino) myPrinters.SetDefaultPrinter(nomeImpressoraDestino);
                        relatorio.ClasseRelatorio.PrintOptions.PrinterName = nomeImpressoraDestino;
                        // Prints numeroCopias uncollated copies of pages 1 to 999.
                        relatorio.ClasseRelatorio.PrintToPrinter(numeroCopias, false, 1, 999);
                        if (impressoraPadrao != nomeImpressoraDestino) myPrinters.SetDefaultPrinter(impressoraPadrao);
                        // Portrait reports are disposed after printing; landscape ones are not.
                        if (relatorio.ClasseRelatorio.PrintOptions.PaperOrientation != PaperOrientation.Landscape)
                            relatorio.ClasseRelatorio.Dispose();
                    }
                    MensagemStatus.LimpaMensagemStatus();
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Falha ao imprimir em " + nomeImpressoraDestino + "\n", new List<string> { "Verifique se a Impressora está On Line.", "Se for impressora Compartilhada, verifique se o compartilhamento está ativo." }, ex, false);
                }
            }
            GerenciadorMemoria.ColetaLixo();
        }

        /// <summary>
        /// Calls winspool's SetDefaultPrinter, which changes the current Windows user's default
        /// printer by name and returns false on failure.
        /// </summary>
        public static class myPrinters
        {
            [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
            public static extern bool SetDefaultPrinter(string Name);
        }

        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecuteA(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// Esc closes the viewer window; Handled keeps the key from reaching the viewer.
        /// </summary>
        private void Report_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }
    }
}
