/*
 * Network helpers: uploading a PDF as a multipart form field, reading the connected Wi-Fi name
 * from netsh output, and listing and downloading boletos. For boletos, DownloadBoletoValrazo calls
 * BoletosValrazoDisponiveis, which fetches a JSON list through ObterBoletos and keeps recent
 * entries. A SelecaoBoletoDownload dialog then lets the user pick one, and BaixarArquivo saves it
 * before it is opened. When nothing is listed, a prefilled chat message opens in the browser
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class GerenciadorHttp
    {
        /// <summary>
        /// Static and overwritten by each UploadBoleto call. It holds the latest outcome: either
        /// "Sucesso" or text starting with "Erro: ".
        /// </summary>
        public static string Resultado = "Sucesso";

        public static async Task<string> UploadBoleto(string pathArquivoOrigem, string urlDestino, string nomeArquivoDestino)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // This sets TLS 1.2 process-wide through ServicePointManager, not just for
                    // this client.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    using (MultipartFormDataContent form = new MultipartFormDataContent())
                    {
                        // The file stream must stay open until PostAsync has sent the body, which
                        // is why the post sits inside these using blocks.
                        using (FileStream fileStream = new FileStream(pathArquivoOrigem, FileMode.Open, FileAccess.Read))
                        {
                            using (StreamContent content = new StreamContent(fileStream))
                            {
                                content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
                                content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                                {
                                    Name = "file",
                                    FileName = nomeArquivoDestino
                                };

                                form.Add(content, "file", nomeArquivoDestino);

                                HttpResponseMessage response = await client.PostAsync(urlDestino, form);
                                var responseContent = await response.Content.ReadAsStringAsync();

                                // A non-success status puts the server's response body in the
                                // message. Network and file errors are caught below and reported
                                // in the same "Erro: " form.
                                if (response.IsSuccessStatusCode)
                                    Resultado = "Sucesso";
                                else
                                    Resultado = "Erro: " + responseContent;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Resultado = "Erro: " + ex.Message;
            }

            return Resultado;
        }

        /// <summary>
        /// Runs netsh and returns the upper-cased value from the first line that starts with
        /// "SSID". It returns null when no such line exists, and an empty string when netsh cannot
        /// be started.
        /// </summary>
        public static string NomeDaRedeWiFi()
        {
            try
            {
                // Execute o comando "netsh" para obter informações sobre as redes Wi-Fi
                Process process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "netsh",
                        Arguments = "wlan show interfaces",
                        RedirectStandardOutput = true,
                        UseShellExecute = false,
                        CreateNoWindow = true
                    }
                };

                process.Start();

                // Leia a saída do comando
                string output = process.StandardOutput.ReadToEnd();
                // Reading all output before WaitForExit avoids a deadlock in which netsh blocks on
                // a full output pipe.
                process.WaitForExit();

                // Procure pelo SSID na saída do comando
                string ssid = null;
                foreach (var line in output.Split('\n'))
                {
                    // Leading spaces are trimmed so the indented field matches. A "BSSID" line
                    // does not start with "SSID" and is ignored.
                    if (line.TrimStart().StartsWith("SSID", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the text between the first and second colon is kept, so a network
                        // name containing ':' is cut there. Trim also removes the trailing
                        // carriage return.
                        var parts = line.Split(':');
                        if (parts.Length > 1)
                        {
                            ssid = parts[1].Trim().ToUpper();
                            break;
                        }
                    }
                }
                return ssid;
            }
            catch (Exception)
            {
            }

            return "";
        }

        public static void DownloadBoletoValrazo()
        {
            // The upper-cased nomeBanco setting is the licence key the listing is queried with.
            string licencaSacadoBoleto = Settings.Default.nomeBanco.ToUpper();

            var boletosValrazoDisponiveis = BoletosValrazoDisponiveis(licencaSacadoBoleto);
            if (boletosValrazoDisponiveis.Count == 0)
            {
                var whatsappValrazo = "5500000000000";
                var msg = "Olá, sou " + Login.UsuarioRegistrado.nome_usuario + ". Favor enviar o boleto da Empresa " +
                          Login.EmpresaRegistrada.nome_fantasia + " Licença:" + Settings.Default.nomeBanco.ToUpper();
                // The message is percent-encoded so spaces and accents survive in the query string
                // of the chat link.
                var mensagemCodificada = Uri.EscapeDataString(msg);
                var urlWhatsapp = $@"https://web.whatsapp.com/send?phone={whatsappValrazo}&text={mensagemCodificada}";
                ProcessStartInfo linkWhatsapp = new ProcessStartInfo(urlWhatsapp);
                Process.Start(linkWhatsapp);

                return;
            }

            var selecao = new SelecaoBoletoDownload(boletosValrazoDisponiveis);
            // The download runs only once the dialog raises SelecaoSucesso. The handler reads the
            // chosen entry and the target path from the dialog.
            selecao.SelecaoSucesso += (b, c) =>
            {
                var item = selecao.BoletoSelecionado.Item1;
                var baseUrl = new Uri("https://boletos.example/AreaDoCliente/");
                // Relative entry URLs are resolved against the base address, so "arquivos/x.pdf"
                // becomes the base plus that path. Absolute URLs are used as given.
                string url = Uri.IsWellFormedUriString(item.url, UriKind.Absolute) ? item.url : new Uri(baseUrl, item.url).ToString();

                string caminho = selecao.ArquivoBoletoPdf;

                // On success the saved PDF opens in the default program for that file type.
                // Otherwise an alert shows the path.
                if (BaixarArquivo(url, caminho))
                {
                    ProcessStartInfo arquivoPdf = new ProcessStartInfo(caminho);
                    Process.Start(arquivoPdf);
                }
                else
                {
                    MensagemAlerta.Exibe($"Falha no download:\n{caminho}", CorFundo.VERMELHO, 0);
                }
            };

            selecao.ShowDialog();
        }

        public static List<Tuple<BoletoInfo, DateTime>> BoletosValrazoDisponiveis(string licencaSacadoBoleto)
        {
            // The licence is escaped for the query string, and a literal '.' is appended after it.
            var baseUrlValrazo = "https://boletos.example/AreaDoCliente/listar_boletos.php?nome=" + Uri.EscapeDataString(licencaSacadoBoleto);
            baseUrlValrazo = baseUrlValrazo + ".";


            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            List<BoletoInfo> boletos = ObterBoletos(baseUrlValrazo);

            DateTime dataAtual = DateTime.Now;
            List<Tuple<BoletoInfo, DateTime>> boletosDisponiveis = new List<Tuple<BoletoInfo, DateTime>>();
            // ObterBoletos returns null on any failure, and then the result stays empty.
            if (boletos != null)
            {
                foreach (var b in boletos)
                {
                    if (string.IsNullOrEmpty(b.arquivo)) continue;

                    // The due date comes from the file name. The ten characters after "_Vencto_"
                    // are parsed as dd-MM-yyyy, and names without the marker or with an unparsable
                    // date are skipped.
                    string[] partes = b.arquivo.Split(new[] { "_Vencto_" }, StringSplitOptions.None);
                    if (partes.Length <= 1) continue;


                    string dataString = partes[1].Substring(0, 10);
                    DateTime dataConvertida = DateTime.MinValue;

                    if (DateTime.TryParseExact(dataString, "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataConvertida))
                    {
                        // Keeps boletos due no earlier than 31 days before now, including every
                        // future one. The cutoff also carries the current time of day.
                        if (dataConvertida >= dataAtual.AddDays(-31))
                        {
                            boletosDisponiveis.Add(Tuple.Create(b, dataConvertida));
                        }
                    }
                }
            }

            return boletosDisponiveis;
        }

        /// <summary>
        /// Returns null instead of throwing when the download or the JSON parse fails.
        /// </summary>
        private static List<BoletoInfo> ObterBoletos(string urlApi)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Encoding = System.Text.Encoding.UTF8;
                    string json = client.DownloadString(urlApi);
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(List<BoletoInfo>));
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                    {
                        return (List<BoletoInfo>)serializer.ReadObject(ms);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The property names are the JSON keys, so renaming one stops that field from being filled
        /// during deserialization.
        /// </summary>
        [DataContract]
        public class BoletoInfo
        {
            [DataMember]
            public string arquivo { get; set; }
            [DataMember]
            public string url { get; set; }
            [DataMember]
            public long tamanho { get; set; }
            [DataMember]
            public string modificado { get; set; }
        }

        /// <summary>
        /// Returns false on any exception and true only if the file exists afterwards. DownloadFile
        /// overwrites a file already at that path.
        /// </summary>
        public static bool BaixarArquivo(string url, string nomeArquivoLocal)

        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, nomeArquivoLocal);
                }

                // Retorna true se o arquivo foi baixado com sucesso
                return File.Exists(nomeArquivoLocal);
            }
            catch
            {
                return false;
            }
        }
    }
}
