/*
 * Drives receipt printers and the cash drawer for the current station. AcionaImpressora reads the
 * model and port set in Login.PontoDeAcesso for a print role and turns them into text with
 * ConversorModeloImpressora and ConversorPortaImpressora. It then loads and opens the matching
 * driver, returning the model text on success and an empty string on failure. The header and
 * footer methods take that model text and branch on it: "ELGIN" goes to the Elgin wrapper,
 * "BEMATECH" to MP2064 or MP2032 by Login.Versao64Bits, and any other model prints nothing.
 * Because they send data without opening a port, AcionaImpressora must have succeeded first for
 * the same model. NomeImpressoraTextoInstalada separately resolves a Windows printer name.
 */
using System;
using System.Drawing.Printing;
using Titanium.Controles;
using System.Linq;
using System.Windows.Forms;
using Titanium.Utilitarios.Impressoras;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Has no fields of its own. All state comes from the logged-in session in Login.
    /// </summary>
    public static class GerenciadorImpressoras
    {
        /// <summary>
        /// Envia o Comando (ESC v 140)Para acionar a Abertura da Gaveta Conectada na Impressora Bematech. 
        /// OBS. Também Testado com Elgin i9 e o Comando não funcionou nesta Modelo de Impressora
        /// </summary>
        public static void AcionaGaveta()
        {
            // AcionaImpressora returns an empty string when no ticket model is configured or its
            // port fails to open. In that case neither brand check below matches.
            var modeloImpressora = AcionaImpressora("Ticket");
            // Runs at most two passes: the first with the ticket model, the second with the NFC-e
            // model set in the else branch. If the second model also matches neither brand, the
            // loop ends without sending any drawer command.
            for (int x = 0; x < 2; x++)
            {
                var ESC = System.Convert.ToChar(27);
                var v = System.Convert.ToChar(118);
                var centoEQuarenta = System.Convert.ToChar(140);
                // The three characters are joined into one string so ComandoTX receives the whole
                // sequence, with its length, in a single call.
                var comandoEscpos = ESC + "" + v + "" + centoEQuarenta;
                if (modeloImpressora.Contains("BEMATECH"))
                {
                    if (Login.Versao64Bits)
                    {
                        // The port opened by AcionaImpressora is closed right after the command is
                        // sent, on both the 64-bit and 32-bit paths.
                        MP2064.ComandoTX(comandoEscpos, comandoEscpos.Length);
                        MP2064.FechaPorta();
                    }
                    else
                    {
                        MP2032.ComandoTX(comandoEscpos, comandoEscpos.Length);
                        MP2032.FechaPorta();
                    }
                    // Returns after the first brand that matches, so the NFC-e printer is never
                    // tried once the ticket printer has handled the drawer.
                    return;
                }
                else if (modeloImpressora.Contains("ELGIN"))
                {
                    // This brand opens the drawer through its wrapper call, not through the raw
                    // command string built above.
                    Elgin.AbreGavetaElgin();
                    return;
                }
                else
                {
                    modeloImpressora = AcionaImpressora("NFCE");
                }
            }
        }

        /// <summary>
        /// Busca em ParametrosClientePontoAcesso de Ponto de Acesso da Estação e Abre o Driver da Impressora 
        /// </summary>
        /// <param name="tipoImpressora">Pode Ser: "NFCE","BEBIDA","CAIXADIARIO" ,"COZINHA","MAPADEBOMBA","TEF","TICKET"</param>
        public static string AcionaImpressora(string tipoImpressora)
        {
            // Both values start empty, so an unlisted role matches no case and no brand. resultado
            // then stays 1 and the method returns "".
            string modeloImpressora = "";
            string portaImpressora = "";

            // Upper-casing makes the role match without regard to case, so "Ticket" from
            // AcionaGaveta reaches the TICKET case.
            switch (tipoImpressora.ToUpper())
            {
                case "BEBIDA":
                    // The raw station fields are passed through the converters with null parameter
                    // and culture and then turned into text. This role has no early return, so an
                    // empty model falls through and comes back as "".
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_bebida, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_bebida, null, null, null).ToString();
                    break;
                case "CAIXADIARIO":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_caixa_diario, null, null, null).ToString();
                    // CAIXADIARIO, NFCE, TEF and TICKET stop here when no model is configured,
                    // before the port field is read.
                    if (string.IsNullOrEmpty(modeloImpressora))
                        return "";
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_caixa_diario, null, null, null).ToString();
                    break;
                case "COZINHA":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_cozinha, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_cozinha, null, null, null).ToString();
                    break;
                case "MAPADEBOMBA":
                    // MAPADEBOMBA reuses the ticket printer's model and port fields; only the role
                    // name differs.
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_ticket, null, null, null).ToString();
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_ticket, null, null, null).ToString();
                    break;
                case "NFCE":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_nfce, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                        return "";
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_nfce, null, null, null).ToString();
                    break;
                case "TEF":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_tef, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                        return "";
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_tef, null, null, null).ToString();
                    break;
                case "TICKET":
                    modeloImpressora = new ConversorModeloImpressora().Convert(Login.PontoDeAcesso.mode_impressora_ticket, null, null, null).ToString();
                    if (string.IsNullOrEmpty(modeloImpressora))
                        return "";
                    portaImpressora = new ConversorPortaImpressora().Convert(Login.PontoDeAcesso.port_impressora_ticket, null, null, null).ToString();
                    // For TICKET only, a REDE port or the model INSTALADA NO WINDOWS returns the
                    // model at once, with no driver loaded and no port opened.
                    if (portaImpressora == "REDE" || modeloImpressora == "INSTALADA NO WINDOWS")
                        return modeloImpressora;
                    break;
            }

            // Starts at 1, which the check at the end treats as success. It stays 1 for models of
            // neither brand and for Bematech model names not listed below.
            int resultado = 1;
            // Model configuration is skipped on a REDE port. The port-opening call further down
            // still runs for any model containing BEMATECH.
            if (modeloImpressora.Contains("BEMATECH") && portaImpressora != "REDE")
            {
                // The 64-bit DLL is loaded before any MP2064 call is made.
                if (Login.Versao64Bits)
                    MP2064DllLoader.LoadDll();

                try
                {
                    // Each listed model name picks the code passed to ConfiguraModeloImpressora. A
                    // name not in this chain skips configuration and keeps resultado at 1.
                    if (modeloImpressora == "MP 20 CI")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    else if (modeloImpressora == "MP 20 TH")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    else if (modeloImpressora == "MP 2000 CI")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    else if (modeloImpressora == "MP 2000 TH")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    else if (modeloImpressora == "BEMATECH MP-2100")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(0) : MP2032.ConfiguraModeloImpressora(0);
                    else if (modeloImpressora == "BEMATECH MP-2500")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(8) : MP2032.ConfiguraModeloImpressora(8);
                    else if (modeloImpressora == "MP 4000")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(5) : MP2032.ConfiguraModeloImpressora(5);
                    else if (modeloImpressora == "BEMATECH MP-4200")
                        resultado = Login.Versao64Bits ? MP2064.ConfiguraModeloImpressora(7) : MP2032.ConfiguraModeloImpressora(7);

                    // A configure result of 0 alerts the user and returns "" before any port is
                    // opened.
                    if (resultado == 0)
                    {
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na " + portaImpressora + ". Retorno:" + resultado, CorFundo.VERMELHO, 0);
                        return "";
                    }
                }
                catch (Exception e)
                {
                    // Any exception from loading or configuring the driver is shown to the user
                    // and becomes an empty result, so callers see the same failure value as a
                    // refused connection.
                    ExcecaoValrazo.mostrarMensagem("Erro ao carregar driver da Bematech ", null, e, false);
                    return "";
                }

            }

            // IniciaPorta's return feeds the shared check below, where any value under 1 counts as
            // failure.
            if (modeloImpressora.Contains("BEMATECH"))
                resultado = Login.Versao64Bits ? MP2064.IniciaPorta(portaImpressora) : MP2032.IniciaPorta(portaImpressora);

            else if (modeloImpressora.Contains("ELGIN"))
            {
                // The substring checks run in order, with "i9" when none match. For example,
                // "ELGIN MP-4200 ADV" gives "MP-4200", and "ELGIN TM-T20X" gives "TM-T20X".
                var modelo = "i9";
                if (modeloImpressora.Contains("MP-4200 ADV"))
                    modelo = "MP-4200";
                else if (modeloImpressora.Contains("MP-4200 HS"))
                    modelo = "MP-4200 HS";
                else if (modeloImpressora.Contains("TM-T20X"))
                    modelo = "TM-T20X";
                // The connection type comes from the port text and stays 1 when the port contains
                // none of the tested words. For example, "COM3" gives 2 and a port containing
                // "TCP" gives 3. conexao is always passed as 0.
                int tipoConexao = 1;
                int conexao = 0;
                if (portaImpressora.Contains("COM"))
                {
                    tipoConexao = 2;
                }
                else if (portaImpressora.Contains("TCP"))
                {
                    tipoConexao = 3;
                }
                else if (portaImpressora.Contains("BLUE"))
                    tipoConexao = 4;
                else if (portaImpressora.Contains("ANDROID"))
                    tipoConexao = 5;

                resultado = Elgin.AbreConexaoImpressora(tipoConexao, modelo, portaImpressora, conexao);
                // Both 0 and -6 from the wrapper are taken as success and set to 1 so the shared
                // check passes. Every other value under 1 fails.
                if (resultado == 0 || resultado == -6)
                {
                    resultado = 1;
                }
            }
            // Shared failure path for both brands: the user is alerted with model and port, and
            // the model is cleared so the caller receives "".
            if (resultado < 1)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Conexão NÃO estabelecida com a impressora " + modeloImpressora + " na porta " + portaImpressora + ". Retorno:" + resultado, CorFundo.VERMELHO, 0);
                modeloImpressora = "";
            }

            return modeloImpressora;
        }

        /// <summary>
        /// Busca no Ponto de Acesso a Impressora Configurada para alimentar os Cupons.
        /// </summary>
        public static string NomeImpressoraTextoInstalada()
        {
            var impressoraInstalada = Login.PontoDeAcesso.path_impressora_ticket;
            // Names are trimmed on both sides before comparing with every installed Windows
            // printer. An empty setting, or one naming a printer not installed, leads to the
            // prompt.
            if (string.IsNullOrEmpty(impressoraInstalada) || !PrinterSettings.InstalledPrinters.Cast<object>().Any(p => p.ToString().Trim() == impressoraInstalada.Trim()))
            {
                DialogResult resultado = MessageBox.Show("Nenhuma Impressora está Configurada para esse Ponto de Acesso." +
                                                         "Deseja Escolher uma?", "Impressora não Configurada", MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question);

                // Yes opens the print dialog, and OK swaps in the chosen printer name. Cancel
                // keeps the configured value. The choice is only held in the local variable and is
                // not stored back on PontoDeAcesso.
                if (resultado == DialogResult.Yes)
                {
                    var printDialog = new PrintDialog { PrinterSettings = new PrinterSettings() };

                    if (DialogResult.OK == printDialog.ShowDialog())
                        impressoraInstalada = printDialog.PrinterSettings.PrinterName;
                }
                else
                {
                    // No shows an alert and the configured value is returned unchanged, even if it
                    // is empty or names a printer that is not installed.
                    MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Contate o Suporte da Vetra Informática (00)0000-0000.",
                        CorFundo.CINZA, 0);
                }

            }
            return impressoraInstalada;
        }

        /// <summary>
        /// Imprime o Endereço da Empresa e CNPJ/Inscrição Estadual se configurado em Parâmetros
        /// </summary>
        public static void ImprimeCabecalhoTicket(string modeloImpressora)
        {
            // Both command strings are built for every call, but only the Bematech branches send
            // them.
            var codigoEsc = 27; var codigoTres = 51; var espacamento = 18;//Setando Espaçamento
            var ESC = System.Convert.ToChar(codigoEsc);
            var caractereTres = System.Convert.ToChar(codigoTres);
            var caractereEspacamento = System.Convert.ToChar(espacamento);
            var comandoEscpos = ESC + "" + caractereTres + "" + caractereEspacamento;

            var vinteenove = 29; var duzentosEQuarentaENove = 249; var cinquentaeTres = 53;//Cortando Paper (Bematech MP4200)
            // Three command characters followed by a literal "0". The Bematech branches send it
            // before the spacing command.
            var comandoEscposTalho = System.Convert.ToChar(vinteenove) + "" + System.Convert.ToChar(duzentosEQuarentaENove) + "" + System.Convert.ToChar(cinquentaeTres) + "0";

            // Builds the address. Example: "Rua A", "10", "Centro", "Cuiabá", "MT", "78000000"
            // gives "Rua A, 10, Centro\nCUIABÁ/MT - CEP 78.000-000".
            var enderecoEmpresa = Login.EmpresaRegistrada.ende_logradouro;
            enderecoEmpresa += Login.EmpresaRegistrada.ende_numero != "" ? ", " + Login.EmpresaRegistrada.ende_numero : "";
            // With an empty bairro, " - " joins the street to the city on one line instead of
            // breaking the line.
            enderecoEmpresa += Login.EmpresaRegistrada.ende_bairro != "" ? ", " + Login.EmpresaRegistrada.ende_bairro + "\n" : " - ";
            enderecoEmpresa = enderecoEmpresa + Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper() + "/" + Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            // The CEP is split by fixed positions (2, 3 and 3 characters), so any non-blank CEP
            // must have at least 8 characters or Substring throws.
            enderecoEmpresa += !string.IsNullOrWhiteSpace(Login.EmpresaRegistrada.ende_cep) ? " - CEP " + Login.EmpresaRegistrada.ende_cep.Substring(0, 2) + "." + Login.EmpresaRegistrada.ende_cep.Substring(2, 3) + "-" + Login.EmpresaRegistrada.ende_cep.Substring(5, 3) : "";
            var cnpjInscricaoEmpresa = "";
            // The tax line is printed only when the company parameter is "S". The state
            // registration is appended only when present.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIMIR_CNPJ_E_INSCRICAO_ESTADUAL_NO_CABECALHO_DOS_RELATORIOS_SN) == "S")
            {
                cnpjInscricaoEmpresa = "CNPJ:" + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false);
                if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_inscricao_estadual))
                    cnpjInscricaoEmpresa = cnpjInscricaoEmpresa + "   Insc.Est.:" + Login.EmpresaRegistrada.nume_inscricao_estadual;
            }

            if (modeloImpressora.Contains("ELGIN"))
            {
                // The phone here goes through FormataTelefone, while both Bematech branches print
                // fone_primario as stored.
                var nomeTelefoneEmpresa = Login.EmpresaRegistrada.nome_fantasia +
                                          " - Fone: " + TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario);
                Elgin.ImpressaoSemAcentos(nomeTelefoneEmpresa + "\n", 1, 8, 1);

                Elgin.ImpressaoSemAcentos(enderecoEmpresa + "\n", 1, 0, 0);

                if (!string.IsNullOrEmpty(cnpjInscricaoEmpresa))
                    Elgin.ImpressaoSemAcentos(cnpjInscricaoEmpresa + "\n", 0, 0, 0);

                Elgin.ImpressaoSemAcentos("================================================================\n", 1, 1, 0);

            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                // The order is the cut command, then spacing, then text, so the header starts on
                // fresh paper with the new spacing.
                MP2064.ComandoTX(comandoEscposTalho, comandoEscposTalho.Length);
                MP2064.ComandoTX(comandoEscpos, comandoEscpos.Length);
                MP2064.FormataTX(Login.EmpresaRegistrada.nome_fantasia +
                                " - Telefone: " + Login.EmpresaRegistrada.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(enderecoEmpresa + "\n", 1, 0, 0, 0, 0);
                if (!string.IsNullOrEmpty(cnpjInscricaoEmpresa))
                    MP2064.FormataTX(cnpjInscricaoEmpresa + "\n", 1, 0, 0, 0, 0);

                MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                MP2032.ComandoTX(comandoEscposTalho, comandoEscposTalho.Length);
                MP2032.ComandoTX(comandoEscpos, comandoEscpos.Length);
                MP2032.FormataTX(Login.EmpresaRegistrada.nome_fantasia +
                " - Telefone: " + Login.EmpresaRegistrada.fone_primario + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(enderecoEmpresa + "\n", 1, 0, 0, 0, 0);
                if (!string.IsNullOrEmpty(cnpjInscricaoEmpresa))
                    MP2032.FormataTX(cnpjInscricaoEmpresa + "\n", 1, 0, 0, 0, 0);

                MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Imprime o Cabeçalho da Nota Fiscal do Consumidor NFCe, com Título: NFCe
        /// </summary>
        public static void ImprimeCabecalhoNFCe(string modeloImpressora, bool imprimeTituloNFCe = true)
        {
            var codigoEsc = 27; var codigoTres = 51; var espacamento = 18;//Setando Espaçamento
            var ESC = System.Convert.ToChar(codigoEsc);
            var caractereTres = System.Convert.ToChar(codigoTres);
            var caractereEspacamento = System.Convert.ToChar(espacamento);
            var comandoEscpos = ESC + "" + caractereTres + "" + caractereEspacamento;
            // The trade name is appended only when the legal name does not already contain it. For
            // example, "ABC LTDA" with "ABC" stays "ABC LTDA", while "ABC LTDA" with "Loja X"
            // gives "ABC LTDA / Loja X".
            var nomeEmpresa = Login.EmpresaRegistrada.nome_razao_social + (!Login.EmpresaRegistrada.nome_razao_social.Contains(Login.EmpresaRegistrada.nome_fantasia) ? " / " + Login.EmpresaRegistrada.nome_fantasia : "");
            var enderecoEmpresa = Login.EmpresaRegistrada.ende_logradouro;
            enderecoEmpresa += Login.EmpresaRegistrada.ende_numero != "" ? ", " + Login.EmpresaRegistrada.ende_numero : "";
            enderecoEmpresa += Login.EmpresaRegistrada.ende_bairro != "" ? ", " + Login.EmpresaRegistrada.ende_bairro : "";
            // Unlike the ticket header, the city always starts a new line here, and the CEP goes
            // through FormataCep.
            enderecoEmpresa = enderecoEmpresa + "\n" + Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper() + "/" + Login.EmpresaRegistrada.sistema_municipio.esta_municipio;
            enderecoEmpresa += !string.IsNullOrWhiteSpace(Login.EmpresaRegistrada.ende_cep) ? " CEP " + TrataString.FormataCep(Login.EmpresaRegistrada.ende_cep) : "";
            enderecoEmpresa += " - Telefone:" + TrataString.FormataTelefone(Login.EmpresaRegistrada.fone_primario);


            if (modeloImpressora.Contains("ELGIN"))
            {
                // The padding gives 8 underscores, "NFC-e" and 10 underscores, 23 characters in
                // all. The Bematech literal is 9, 5 and 9, also 23.
                if (imprimeTituloNFCe) Elgin.ImpressaoTexto("NFC-e".PadLeft(13, '_').PadRight(23, '_') + "\n\n", 1, 8, 17);
                Elgin.ImpressaoSemAcentos(nomeEmpresa + "\n", 1, 8, 1);
                Elgin.ImpressaoSemAcentos("CNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) +
                " - Inscrição Estadual: " + TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 1, 0);
                Elgin.ImpressaoSemAcentos(enderecoEmpresa + "\n", 1, 1, 0);
                Elgin.ImpressaoSemAcentos("----------------------------------------------------------------\n", 1, 1, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                if (imprimeTituloNFCe) MP2064.FormataTX("_________NFC-e_________\n", 3, 0, 1, 1, 1);
                MP2064.ComandoTX(comandoEscpos, comandoEscpos.Length);
                // Names under 40 characters use 3 as the first format argument and longer names
                // use 1. The name is sent without a newline, and the CNPJ text starts with "\n" to
                // end that line.
                if (nomeEmpresa.Length < 40)
                    MP2064.FormataTX(nomeEmpresa, 3, 1, 0, 0, 1);
                else
                    MP2064.FormataTX(nomeEmpresa, 1, 1, 0, 0, 1);
                MP2064.FormataTX("\nCNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) +
                        " - Inscrição Estadual: " + TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(enderecoEmpresa + "\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                if (imprimeTituloNFCe) MP2032.FormataTX("_________NFC-e_________\n", 3, 0, 1, 1, 1);
                MP2032.ComandoTX(comandoEscpos, comandoEscpos.Length);
                if (nomeEmpresa.Length < 40)
                    MP2032.FormataTX(nomeEmpresa, 3, 1, 0, 0, 1);
                else
                    MP2032.FormataTX(nomeEmpresa, 1, 1, 0, 0, 1);
                MP2032.FormataTX("\nCNPJ: " + TrataString.FormataCnpj(Login.EmpresaRegistrada.nume_cnpj, false) +
                    " - Inscrição Estadual: " + TrataString.FormataIeMt(Login.EmpresaRegistrada.nume_inscricao_estadual, false) + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(enderecoEmpresa + "\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX("----------------------------------------------------------------\n", 1, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Imprime O Rodapé da Nota de Venda (NFCe,Cupom,Ticket Bebida, Recibo)
        /// </summary>
        public static void ImprimeRodapeValrazo(string modeloImpressora)
        {
            // Tries the longest footer first. The two checks below fall back to shorter forms when
            // it exceeds 65 characters or when the model or system name matches the tested
            // strings.
            var mensagem = (Login.NomeSistema + " Titanium   -  (00)0000-0000  - www.vetrainformatica.example");
            if (mensagem.Length > 65 || modeloImpressora.Contains("SWEDA"))
                mensagem = (Login.NomeSistema + " Titanium (00)0000-0000 www.vetrainformatica.example");
            if (mensagem.Length > 65 || Login.NomeSistema.Contains("MultiTaxi"))
                mensagem = (Login.NomeSistema + " Titanium  www.vetrainformatica.example");

            // The integer division happens before the cast, so Math.Round always gets a whole
            // number. A 51-character message gets (65-51)/2 = 7 leading spaces. A message over 65
            // gives a negative value, and PadLeft with a width under the length leaves it
            // unpadded.
            var resultado = (int)Math.Round((double)((65 - mensagem.Length) / 2));
            mensagem = mensagem.PadLeft(mensagem.Length + resultado, ' ');


            if (modeloImpressora.Contains("ELGIN"))
            {
                Elgin.ImpressaoSemAcentos("================================================================\n", 1, 1, 0);
                // This branch trims off the centering spaces, adds blank lines and advances the
                // paper. The Bematech branches keep the padding and add only one newline.
                Elgin.ImpressaoSemAcentos(mensagem.Trim() + "\n\n\n", 1, 1, 0);
                Elgin.AvancaPapel(2);
            }
            else if (modeloImpressora.Contains("BEMATECH") && Login.Versao64Bits)
            {
                MP2064.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                MP2064.FormataTX(mensagem + "\n", 1, 0, 0, 0, 0);
            }
            else if (modeloImpressora.Contains("BEMATECH") && !Login.Versao64Bits)
            {
                MP2032.FormataTX("================================================================\n", 1, 0, 0, 0, 0);
                MP2032.FormataTX(mensagem + "\n", 1, 0, 0, 0, 0);
            }
        }
    }
}
