using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    /// <summary>
    /// Static helpers that talk to the card and instant-payment service through files. A request is
    /// written to the Req folder, a response is read from the Resp folder, and copies of the
    /// response are kept as &lt;NSU&gt;.NSU. The results of the last confirmation are kept in
    /// static fields, so one sale must be handled at a time.
    /// </summary>
    public class GerenciadorTef {
        public static String PathArqSeqVenda = @"C:\Elgin\TEFPassivo\SeqVenda.log";
        public static String PathArqRequisicao = @"C:\Cliente\Req\IntPos.001";
        public static String PathArqResposta = @"C:\Cliente\Resp\IntPos.001";

        public static String NsuRetorno = "";
        public static String BandeiraCartao = "";
        public static String NumeroAutorizacao = "";

        /// <summary>
        /// No checkout do TEF Passivo II a gestão sequencial de vendas deve ser efetuada pela aplicação PDV
        /// </summary>
        public static String ObterNsuUltimaVenda() {
            // Returned unchanged when no response file shows up within the wait, or when the file
            // has no 012-000 line.
            String nsuUltimaVenda = "???";
            // Waits up to 180 one-second checks, about three minutes, for the response file.
            short contador = 180;
            while (contador > 0) {
                if (File.Exists(PathArqResposta)) {
                    string conteudo = "";
                    using (StreamReader arquivo = new StreamReader(PathArqResposta, Encoding.Default, true)) {
                        String linha = arquivo.ReadLine();
                        while (linha != null) {
                            if (linha.Contains("012-000 =")) {
                                // The NSU is padded to six digits, so "1234" becomes "001234", the
                                // same form used to name the .NSU copies.
                                nsuUltimaVenda = linha.Replace("012-000 =", "").Trim().PadLeft(6, '0');
                                break;
                            }
                            linha = arquivo.ReadLine();
                        }
                        arquivo.Close();
                    }
                    // Stops after the first file that is found, whether or not it held an NSU.
                    break;
                } else {
                    Thread.Sleep(1000);
                    contador--;
                }
            }

            return nsuUltimaVenda;
        }

        public static String ObterProximaVenda() {
            // NO CHECKOUT DO TEF PASSIVO II A GESTÃO SEQUENCIAL DE VENDAS DEVE SER EFETUADA PELA APLICAÇÃO PDV
            // Ler o ultimo numero do Documento impresso no cupom.
            // Esta informação deve estar com o número completo (Ex.: CCCC DDDDDD completo, sendo CCCC Caixa e DDDDDD Documento completo)
            int proxima_venda = 0;
            if (File.Exists(PathArqSeqVenda)) {
                using (StreamReader arquivo = new StreamReader(GerenciadorTef.PathArqSeqVenda, Encoding.Default, true)) {
                    // A missing, empty or unreadable file leaves 0, so the next sale is "1".
                    int.TryParse(arquivo.ReadLine(), out proxima_venda);
                    arquivo.Close();
                }
            }

            proxima_venda++;

            return Convert.ToString(proxima_venda);
        }

        public static Boolean GravaReqVendaElgin(string seqVenda, decimal valorVenda, TipoVendaTef tipoVendaTef, int parcelas = 1) {
            string resp_seqVenda = "";
            string resp_valor = "";
            // Written in cents with the fractional part cut off, for example 12.345 becomes
            // "1234". This must match the way 003-000 is written below, or the duplicate checks
            // never match.
            string valorString = ((int)(valorVenda * 100)).ToString(CultureInfo.InvariantCulture);

            // Verifica Se a Compra ja foi realizado 
            if (File.Exists(PathArqResposta)) {
                // A response that already carries the same sequence and amount means this sale was
                // completed earlier, so it is not sent again.
                if (File.Exists(PathArqResposta)) {
                    // Extrai Dados a Venda do ultimo Arquivo
                    ExtrairDadosVenda(PathArqResposta, out resp_seqVenda, out resp_valor);
                    // Se for igual retorna com sucesso
                    if (resp_seqVenda == seqVenda && resp_valor == valorString) {
                        return true;
                    }
                }
            }
            // Verifica se ainda não foi feita a transação do TEF, pode ter perdido comunicação com a impresora.
            // Busca no ultimo Arquivo, ja que a aplicação deletou o arquivo principal.
            // Sempre busca o arquivo nas ultimas 3 horas
            string enderecoTef = @"C:\Cliente\Resp";
            // Only .NSU copies written in the last 180 minutes are searched, newest first, in case
            // the main response file was already removed.
            DateTime limite = DateTime.Now.AddMinutes(-180);
            IEnumerable<string> arquivosTef = new DirectoryInfo(enderecoTef)
                .EnumerateFiles("*.NSU", SearchOption.TopDirectoryOnly)
                    .Where(f => f.LastWriteTime >= limite)
                    .OrderByDescending(f => f.LastWriteTime)
                    .Select(f => f.FullName);
            foreach (string arqTef in arquivosTef) {
                if (File.Exists(arqTef)) {
                    // Extrai Dados a Venda do ultimo Arquivo
                    ExtrairDadosVenda(arqTef, out resp_seqVenda, out resp_valor);
                    // Se for igual retorna com sucesso
                    if (resp_seqVenda == seqVenda && resp_valor == valorString) {
                        // A matching copy is restored as the main response, so that
                        // ConfirmaTransacaoTefElgin can read it.
                        GerenciadorArquivos.CopiarArquivo(arqTef, PathArqResposta, true);
                        return true;
                    }
                }
            }
            // Se não achou a Venda, Deleta o Arquivo principal de resposta da venda
            if (!GerenciadorArquivos.DeletarArquivo(PathArqResposta))
                return false;

            // Lines use "\n" endings, while the confirmation file uses "\r\n".
            String textoArq = "";
            // Sistema Gerenciador de Pagamento
            textoArq = "000-000 = " + (tipoVendaTef == TipoVendaTef.PixAVista ? "PIX" : "CRT") + "\n";

            //Codigo da sequência de venda ou Código de sequência do arquivo DAUT
            textoArq += "001-000 = " + seqVenda + "\n";
            //valor da transação em centavos
            textoArq += "003-000 = " + ((int)(valorVenda * 100)) + "\n";
            // No Pix No Campo 4 é obrigatorio que sempre seja 0, pois a aplicação na elgin não avalia o campo,
            // e sempre repassa a Hora Atual para o aplicativo principal que trata o pix
            textoArq += "004-000 = 0" + "\n";

            // Tipo de Financiamento (1 – AVista, 2 – PréDatado, 3 –Crédito Parc. Estabelecimento, 4 – Crédito Parc Adm)
            if (tipoVendaTef != TipoVendaTef.PixAVista)
                textoArq += "011-000 = " + ((short)tipoVendaTef) + "\n";
            // caso parcelado, quantidade de parcelas
            if (tipoVendaTef == TipoVendaTef.CreditoParceladoCartao || tipoVendaTef == TipoVendaTef.CreditoParceladoLoja)
                textoArq += "018-000 = " + parcelas + "\n";

            // no pix ele retorna imediatamente com o status da transação
            // 125 - APROVADO PIX
            // 126 - PENDENTE PIX
            // 127 - CANCELADO PIX
            // 128 - EXPIRADO PIX
            // 152 - CANCELADO NA INTERFACE GRAFICA
            // Demais Códigos - Negado
            // continua testando até que o arquivo IntPos.001 ser gerado pela aplicação.

            textoArq += "999-999 = 0";
            // From here on, the appearance of the response file is taken as the answer.
            GerenciadorArquivos.GravarArquivoTxt(textoArq, PathArqRequisicao);
            // Verifica a Cada 1 segundo se a resposta do TEF foi gerada nos ultimos 90 segundos
            int contTempo = 1;
            // Instant payment waits 136 seconds and card sales wait 90. Each pass of the loop
            // sleeps one second, and the prompt can add more time.
            int timeout = tipoVendaTef == TipoVendaTef.PixAVista ? 136 : 90;
            MensagemStatus.ExibeStatus("Conectando PinPad...", CorFundo.CINZA);
            while (!File.Exists(PathArqResposta) && contTempo < timeout) {
                Thread.Sleep(1000);
                contTempo++;
                // After 10 seconds the operator is asked on each pass, and can cancel while the
                // request file still exists. Cancelling removes the request.
                if (contTempo > 10 && File.Exists(PathArqRequisicao)) {
                    var ok = MensagemAlerta.Pergunta("Aguardando PinPad..." + (timeout - contTempo),
                        CorFundo.CINZA, BotoesVisiveis.CONTINUAR_CANCELAR, 2);
                    if (ok == BotaoSelecao.CANCELAR) {
                        GerenciadorArquivos.DeletarArquivo(PathArqRequisicao);
                        MensagemStatus.LimpaMensagemStatus();
                        return false;
                    }
                }
            }
            // Deleta o Arquivo de Requisição, pois no DLL ELGIN nao funciona
            GerenciadorArquivos.DeletarArquivo(PathArqRequisicao);
            MensagemStatus.LimpaMensagemStatus();

            // The method reports only whether a response exists. Approval or denial is read later
            // from its content.
            return File.Exists(PathArqResposta);
        }

        /// <summary>
        /// Returns empty strings for fields it does not find. Reading stops as soon as both 001-000
        /// and 003-000 have been read.
        /// </summary>
        public static void ExtrairDadosVenda(string pathArquivoResp, out string seqVenda, out string valor) {
            seqVenda = "";
            valor = "";
            foreach (string linha in File.ReadLines(pathArquivoResp, Encoding.Default)) {
                if (linha.Contains("001-000 ="))
                    seqVenda = linha.Replace("001-000 =", "").Trim();
                else if (linha.Contains("003-000 ="))
                    valor = linha.Replace("003-000 =", "").Trim();
                if (!string.IsNullOrEmpty(seqVenda) && !string.IsNullOrEmpty(valor)) {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the response into the static card fields and writes a CNF confirmation. It also
        /// keeps a copy named after the NSU, which the receipt printing relies on.
        /// </summary>
        public static void ConfirmaTransacaoTefElgin() {
            if (!File.Exists(PathArqResposta))
                return;

            BandeiraCartao = "";
            NumeroAutorizacao = "";
            NsuRetorno = "";
            String seqVenda = "";
            String confirmaTEF = "";

            using (StreamReader arquivo = new StreamReader(PathArqResposta, Encoding.Default, true)) {
                string linha = arquivo.ReadLine();
                while (linha != null) {
                    if (linha.Contains("001-000 ="))
                        //Código da sequência de venda
                        seqVenda = linha.Replace("001-000 =", "").Trim();
                    else if (linha.Contains("010-002 =")) {
                        // Debit brand names are folded into their main brand, for example MAESTRO
                        // becomes MASTERCARD.
                        BandeiraCartao = linha.Replace("010-002 =", "").Trim().ToUpper();
                        if (BandeiraCartao == "MAESTRO")
                            BandeiraCartao = "MASTERCARD";
                        else if (BandeiraCartao == "ELECTRON")
                            BandeiraCartao = "VISA";
                        else if (BandeiraCartao == "ELO CREDITO" || BandeiraCartao == "ELO DEBITO")
                            BandeiraCartao = "ELO";
                    } else if (linha.Contains("012-000 ="))
                        //NSU
                        NsuRetorno = linha.Replace("012-000 =", "").Trim().PadLeft(6, '0');
                    else if (linha.Contains("013-000"))
                        //NumeroAutorizacao
                        NumeroAutorizacao = linha.Replace("013-000 =", "").Trim();
                    else if (linha.Contains("027-000 ="))
                        confirmaTEF = linha.Replace("027-000 =", "").Trim();
                    else if (linha.Contains("TRANSACAO JA EFETUADA")) {
                        // Gera comprovantes novamente no mesmo arquivo .NSU, pois ele ja existe;
                        NsuRetorno = "0000";
                        // An already completed transaction sets the NSU to "0000", so the copy
                        // below is saved as 0000.NSU.
                        confirmaTEF = "0000";
                        NumeroAutorizacao = "0000";
                    } else if (linha.Contains("030-000") || linha.Contains("375-001")) {
                        // 0030-000 --> Mensagem de status geral
                        // 0375-001 --> Mensagem de status final
                        // Mensagem de erro de transação, mostra claramente a mensagem
                        short int_pausa_seg = 0;
                        short.TryParse(GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.C_PAUSA_EM_SEGUNDOS_PARA_USUARIO_LER_MENSAGEM_DE_RETORNO_DO_TEF), out int_pausa_seg);
                        // A missing or zero pause setting falls back to one second.
                        if (int_pausa_seg == 0) int_pausa_seg = 1;
                        // Drops the 9-character "NNN-NNN =" prefix. Reading stops at the first
                        // status message, so later fields are not read.
                        MensagemAlerta.Exibe((linha.Substring(9)), CorFundo.CINZACLARO, int_pausa_seg);
                        break;
                    }
                    linha = arquivo.ReadLine();
                }
                arquivo.Close();
            }

            // No confirmation is written without an NSU, for example when reading stopped at an
            // error message first.
            if (!string.IsNullOrEmpty(NsuRetorno)) {
                StringBuilder arqConf = new StringBuilder();
                arqConf.Append("000-000 = CNF\r\n");
                arqConf.Append("001-000 = " + seqVenda + "\r\n");
                arqConf.Append("027-000 = " + confirmaTEF + "\r\n");
                arqConf.Append("999-999 = 0\r\n");
                GerenciadorArquivos.GravarArquivoTxt(arqConf.ToString(), @"C:\Cliente\Req\IntPos.001");
                
                GerenciadorArquivos.CopiarArquivo(PathArqResposta, @"C:\Cliente\Resp\" + NsuRetorno + ".NSU", true);
            }
        }

        /// <summary>
        /// Prints the receipt lines (713-/715-) from the saved .NSU file. The sale id is printed
        /// between the receipts and again at the end.
        /// </summary>
        public static void ImprimirComprovanteMeioEletronico(String textoIdVenda, String numeroNSU) {
            // 20200717-2110 - Revisada Versão Impressão pois letras maiusculas com acentos não imprimiam
            if (string.IsNullOrEmpty(numeroNSU)) {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este recebimento não possui NSU de TEF.", CorFundo.CINZA);
                return;
            }
            String arquivoTef = @"C:\Cliente\Resp\" + numeroNSU + ".NSU";
            if (!File.Exists(arquivoTef)) {
                MensagemAlerta.Exibe("O Comprovante não está mais disponível. Emita pelo ADMIN TEF.", CorFundo.AMARELO);
                return;
            }

            // Falls back from the TEF printer to the NFCE printer, then to the TICKET printer. The
            // later Contains calls assume a non-null name.
            string impressoraEscolhida = GerenciadorImpressoras.AcionaImpressora("TEF");
            if (String.IsNullOrEmpty(impressoraEscolhida))
                impressoraEscolhida = GerenciadorImpressoras.AcionaImpressora("NFCE");
            if (String.IsNullOrEmpty(impressoraEscolhida))
                impressoraEscolhida = GerenciadorImpressoras.AcionaImpressora("TICKET");

            bool comprovanteIniciar = false;
            string texto = "";
            using (StreamReader arquivo = new StreamReader(arquivoTef, Encoding.Default, true)) {
                String linha = arquivo.ReadLine();
                while (linha != null) {
                    // Field 714-000 is taken as the end of the first receipt copy: the sale id and
                    // footer are printed, then the paper is cut.
                    if (linha.Contains("714-000") & comprovanteIniciar) {
                        // Imprime ID da Venda entre o cupom propositalmente
                        if (impressoraEscolhida.Contains("ELGIN"))
                            Impressoras.Elgin.ImpressaoSemAcentos(textoIdVenda + "\n", 1, 1, 0);
                        else if (impressoraEscolhida.Contains("BEMATECH") && Login.Versao64Bits)
                            Impressoras.MP2064.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                        else if (impressoraEscolhida.Contains("BEMATECH") && !Login.Versao64Bits)
                            Impressoras.MP2032.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                        else {
                            texto += textoIdVenda + "\n\n";
                            texto += "-- Corte aqui ".PadRight(56, '-') + "\n\n";
                        }

                        GerenciadorImpressoras.ImprimeRodapeValrazo(impressoraEscolhida);
                        
                        if (impressoraEscolhida.Contains("ELGIN"))
                            Impressoras.Elgin.Corte(1);
                        else if (impressoraEscolhida.Contains("BEMATECH") && Login.Versao64Bits)
                            Impressoras.MP2064.AcionaGuilhotina(0);
                        else if (impressoraEscolhida.Contains("BEMATECH") && !Login.Versao64Bits)
                            Impressoras.MP2032.AcionaGuilhotina(0);
                    }

                    // Lines shorter than 10 characters, and lines that are not receipt fields, are
                    // skipped.
                    if (linha.Trim().Length < 10 || (!linha.Contains("713-") && !linha.Contains("715-"))) {
                        linha = arquivo.ReadLine();
                        continue;
                    }

                    // Indica se o comprovante é do cliente
                    if (!comprovanteIniciar) {
                        comprovanteIniciar = true;
                    }

                    // In the -008 and -019 fields every '-' is replaced with "******" before
                    // printing.
                    bool senhaCartaoNaoImprimir = linha.Contains("-008 =") || linha.Contains("-019 =");
                    // TODA A MENSAGEM PREFIXADA COM UM CÓDIGO DE 3 DIGITOS-CAMPO +  6 DÍGITOS SÁIDA + = CONTEÚDO
                    linha = linha.Substring(9);
                    if (senhaCartaoNaoImprimir)
                        linha = linha.Replace("-", "******");

                    if (impressoraEscolhida.Contains("ELGIN"))
                        Impressoras.Elgin.ImpressaoSemAcentos(linha + "\n", 1, 0, 0);
                    else if (impressoraEscolhida.Contains("BEMATECH") && Login.Versao64Bits)
                        Impressoras.MP2064.FormataTX(linha + "\n", 1, 0, 0, 0, 0);
                    else if (impressoraEscolhida.Contains("BEMATECH") && !Login.Versao64Bits)
                        Impressoras.MP2032.FormataTX(linha + "\n", 1, 0, 0, 0, 0);
                    else
                        texto += linha + "\n";

                    linha = arquivo.ReadLine();
                }
                arquivo.Close();
            }

            if (comprovanteIniciar) {

                if (impressoraEscolhida.Contains("ELGIN"))
                    Impressoras.Elgin.ImpressaoSemAcentos(textoIdVenda + "\n", 1, 1, 0);
                else if (impressoraEscolhida.Contains("BEMATECH") && Login.Versao64Bits)
                    Impressoras.MP2064.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                else if (impressoraEscolhida.Contains("BEMATECH") && !Login.Versao64Bits)
                    Impressoras.MP2032.FormataTX(textoIdVenda + "\n", 1, 0, 0, 0, 0);
                else {
                    texto += textoIdVenda + "\n";

                    // Printers other than ELGIN and BEMATECH get the gathered text as a Crystal
                    // report, A4 or 80 mm depending on layo_ticket. That path returns early, so
                    // the footer and cut below are skipped.
                    RelatorioBase relatorioRodape = Login.PontoDeAcesso.layo_ticket == (int)TipoLayoutImpressao.A4
                        ? new RelatorioBase("", "", new Tef.ComprovanteTEFA4(), false) { FonteDeDadosLocal = true }
                        : new RelatorioBase("", "", new Tef.ComprovanteTEF80mm(), false) { FonteDeDadosLocal = true };

                    relatorioRodape.DefineParametro("textoComprovante", texto);
                    new Report(relatorioRodape, String.IsNullOrEmpty(impressoraEscolhida) || Login.PontoDeAcesso.layo_ticket == (int)TipoLayoutImpressao.A4, false, impressoraEscolhida, false);
                    return;
                }

                GerenciadorImpressoras.ImprimeRodapeValrazo(impressoraEscolhida);

                // Acionar Guilhotina para simples Bematech e Elgin, imprimir pelo Crystal neste caso causa 2 avanços
                if (impressoraEscolhida.Contains("ELGIN"))
                    Impressoras.Elgin.Corte(1);
                else if (impressoraEscolhida.Contains("BEMATECH") && Login.Versao64Bits) {
                    Impressoras.MP2064.AcionaGuilhotina(0);
                    Impressoras.MP2064.FechaPorta();
                } else if (impressoraEscolhida.Contains("BEMATECH") && !Login.Versao64Bits) {
                    Impressoras.MP2032.AcionaGuilhotina(0);
                    Impressoras.MP2032.FechaPorta();
                }
            } else {
                // Caso Ocorra erro cancelar exibe somente o conteudo do log, pode ser o caso de mensagem de erro ao fechar caixa.
                String conteudoArq;
                // When no receipt lines are found, the whole file is shown, which is usually an
                // error message.
                using (StreamReader arquivo = new StreamReader(arquivoTef, Encoding.Default, true))
                    conteudoArq = arquivo.ReadToEnd();
                MensagemAlerta.Exibe(conteudoArq, CorFundo.AZUL);
            }

        }
    }
}
