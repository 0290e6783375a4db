/*
 * Issues bank payment slips (boletos) for receivables with Boleto2Net, renders each one to PDF
 * with NReco, files the PDF in a per-company folder tree and records it in cash_boleto_cobranca.
 * GerarBoleto checks the bank account, looks up its COMPE code, then on a BackgroundWorker creates
 * one GerenciadorBoletos per receivable and calls ProcessaBoleto. ProcessaBoleto builds the
 * cedente and sacado, patches the library's HTML, converts it to PDF, moves the file into place
 * and, for BancoAdmValrazo, uploads it. The account's nume_proximo_boleto is shared state.
 * ProcessaBoleto reads it as the nosso número, and GerarBoleto increments and saves it after each
 * success, so receivables are handled one after another. ExcluirBoletoAreaDoClienteValrazo
 * rebuilds the uploaded file's name from a saved boleto and deletes that file over FTP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.IO;
using System.Linq;
using Boleto2Net;
using NReco.PdfGenerator;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Movimento.ContasReceberBoleto
{
    /// <summary>
    /// Each instance issues one boleto per ProcessaBoleto call. On success it returns the rendered
    /// BoletoBancario; on failure it returns null and leaves the cause in ErroOcorrido.
    /// </summary>
    public class GerenciadorBoletos
    {
        /// <summary>
        /// Holds the Boleto2Net slip built by the latest ProcessaBoleto call. It is set before
        /// validation runs, so it can hold a slip even when that call later returns null.
        /// </summary>
        public Boleto BoletoGerado;
        /// <summary>
        /// Each instance keeps the bank account and COMPE code it was made with, and GerarBoleto
        /// keeps its own in locals that its worker captures, so a second generation started while
        /// a worker is still running does not change the boletos that worker builds.
        /// </summary>
        private cash_banco_caixa ContaBanco;
        private short CodigoBancoCompe;
        /// <summary>
        /// Set by each failure path of ProcessaBoleto. GerarBoleto passes it to the worker's
        /// result, and the completion handler shows it.
        /// </summary>
        public Exception ErroOcorrido;

        /// <summary>
        /// The COMPE code is passed in rather than read from contaBanco, because the account only
        /// carries the bank number and the code comes from sistema_banco.
        /// </summary>
        public GerenciadorBoletos(cash_banco_caixa contaBanco, short codigoBancoCompe)
        {
            CodigoBancoCompe = codigoBancoCompe;
            ContaBanco = contaBanco;
        }

        /// <summary>
        /// Returns false only for the configuration checks done here. Once the worker starts it
        /// returns true at once, and per-item failures are reported later by the completion
        /// handler. When itemAtual is given, it replaces listaBoletosGerar; otherwise the caller's
        /// list is processed in order.
        /// </summary>
        public static bool GerarBoleto(CashEntidades contexto, cash_conta_receber itemAtual, cash_banco_caixa contaBanco, List<cash_conta_receber> listaBoletosGerar = null)
        {
            var ContaBanco = contaBanco;
            // The COMPE code is taken from the sistema_banco row whose codi_banco equals the
            // account's nume_banco. The ternary keeps a null account from reaching the query.
            var conta = contaBanco == null ? null : contexto.sistema_banco.FirstOrDefault(p => p.codi_banco == contaBanco.nume_banco);

            if (conta == null || contaBanco == null || string.IsNullOrEmpty(contaBanco.nume_carteira))
            {
                MensagemAlerta.Exibe("Conta Bancária não configurada para Cobrança Bancária");
                return false;
            }

            // A non-numeric compensation code leaves CodigoBancoCompe at 0, and Banco.Instancia
            // later gets that 0.
            short.TryParse(conta.nume_codigo_compensacao, out short CodigoBancoCompe);

            var cnpj = ContaBanco.nume_cnpj_cedente;

            if (string.IsNullOrEmpty(cnpj))
            {
                MensagemAlerta.Exibe("Falta o CNPJ do Cedente no Cadastro da Conta Bancária.");
                return false;
            }

            // Only codes whose decimal text occurs inside "237_422", such as 237 or 422, may lack
            // a carteira variation. ProcessaBoleto repeats this check so that direct callers get
            // the same rule.
            if (string.IsNullOrEmpty(ContaBanco.nume_variacao_carteira) && !"237_422".Contains(CodigoBancoCompe.ToString()))
            {
                MensagemAlerta.Exibe("Falta a Variação da Carteira no Cadastro da Conta Bancária.");
                return false;
            }

            if (itemAtual != null)
            {
                listaBoletosGerar = new List<cash_conta_receber>();
                listaBoletosGerar.Add(itemAtual);
            }

            var worker = new BackgroundWorker();
            // Runs off the UI thread. Each success is saved before the next item starts, so the
            // next ProcessaBoleto reads the counter already incremented.
            worker.DoWork += (o, args) =>
            {
                foreach (var cr in listaBoletosGerar)
                {
                    // Each receivable gets its own manager so that BoletoGerado and ErroOcorrido
                    // do not carry over between items.
                    var gb = new GerenciadorBoletos(contaBanco, CodigoBancoCompe);

                    var boletoGerado = gb.ProcessaBoleto(contexto, cr);

                    if (boletoGerado != null)
                    {
                        // A success does not overwrite an earlier item's error, so that error is
                        // still shown; a later item's failure overwrites a success.
                        if (!(args.Result is Exception)) args.Result = true;

                        // Builds the display number as NossoNumero plus "-DV" when a check digit
                        // exists. nre is the raw number used to derive nume_boleto below.
                        var nossoNumero = boletoGerado.Boleto.NossoNumero + (string.IsNullOrEmpty(boletoGerado.Boleto.NossoNumeroDV) ? "" : "-" + boletoGerado.Boleto.NossoNumeroDV);
                        var nre = boletoGerado.Boleto.NossoNumero;
                        // For COMPE 748, the stored nosso número uses characters 3 to 7 of the
                        // generated number, and nre uses its first 8 characters. NossoNumero must
                        // therefore be at least 8 characters long here, or Substring throws.
                        if (CodigoBancoCompe == 748)
                        {
                            nossoNumero = boletoGerado.Boleto.NossoNumero.Substring(3, 5) + "-" + boletoGerado.Boleto.NossoNumeroDV;
                            nre = boletoGerado.Boleto.NossoNumero.Substring(0, 8);
                        }

                        // Keeps the last 6 + (4 − length of nume_codigo_reduzido) digits of nre,
                        // so the reduced code plus the digits is always 10 characters. Example:
                        // code "12" keeps 8 digits; nre "0000012345" gives "12" + "00012345", and
                        // with DV 7 the result is "1200012345-7". nre must be at least that long,
                        // or Substring throws.
                        cr.nume_boleto = contaBanco.nume_codigo_reduzido + nre.Substring(nre.Length - (6 + (4 - contaBanco.nume_codigo_reduzido.Length)), 6 + (4 - contaBanco.nume_codigo_reduzido.Length)) +
                                         (string.IsNullOrEmpty(boletoGerado.Boleto.NossoNumeroDV) ? "" : "-" + boletoGerado.Boleto.NossoNumeroDV);

                        // Stores the issued slip with status "A", linked to the receivable, the
                        // bank account and the client. It is issued today for ValorTitulo, which
                        // is the receivable's open amount.
                        var boletoCobranca = new cash_boleto_cobranca
                        {
                            codi_conta_receber = cr.codi_conta_receber,
                            codi_agrupamento_conta_receber = 0,
                            codi_banco_caixa = contaBanco.codi_banco_caixa,
                            data_emissao = DateTime.Today,
                            nosso_numero = nossoNumero,
                            nume_boleto = cr.nume_boleto,
                            valo_boleto = boletoGerado.Boleto.ValorTitulo,
                            codi_relacionamento = cr.codi_relacionamento,
                            situ_boleto = "A",
                            info_adicional = cr.info_adicional_boleto
                        };
                        contexto.cash_boleto_cobranca.AddObject(boletoCobranca);
                        // StoreWins reloads the bank account rows from the database over in-memory
                        // values. When contaBanco is tracked by this context, the increment below
                        // then starts from the stored counter.
                        contexto.Refresh(RefreshMode.StoreWins, contexto.cash_banco_caixa);

                        // The counter is kept as text. A non-numeric value makes int.Parse throw
                        // inside the worker, and the completion handler then reports that error.
                        contaBanco.nume_proximo_boleto = (int.Parse(contaBanco.nume_proximo_boleto) + 1).ToString();

                        // Saves the new boleto row, the receivable's nume_boleto and the
                        // incremented counter together, once per item.
                        contexto.SaveChanges();
                    }
                    else
                        args.Result = gb.ErroOcorrido;
                }
            };
            // Runs after the worker ends. If DoWork threw, reading args.Result rethrows that
            // error, and the catch below shows it as a finalization error.
            worker.RunWorkerCompleted += (o, args) =>
            {
                try
                {
                    // Any result other than a bool is shown as a generation error. This includes
                    // the null left when no item succeeded and no exception was stored.
                    if (!(args.Result is bool))
                        ExcecaoValrazo.mostrarMensagem("Erro ao gerar o BOLETO", null, (Exception) args.Result, false);
                }
                catch (Exception ee)
                {
                    ExcecaoValrazo.mostrarMensagem("Erro na Finalização do BOLETO", null, ee, false);
                }
            };
            worker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// Removes the PDF that ProcessaBoleto uploaded for this boleto. It does nothing unless
        /// BancoAdmValrazo is set and a boleto is given. dataVencimento must be the due date used
        /// when the slip was generated, because it is part of the file name.
        /// </summary>
        public static void ExcluirBoletoAreaDoClienteValrazo(cash_boleto_cobranca boletoGerado, DateTime dataVencimento)
        {
            if (!Login.BancoAdmValrazo || boletoGerado == null)
                return;

            var cliente = boletoGerado.geral_relacionamento.nome_razao_social;
            cliente = TrataString.RemoveAcentos(cliente).Replace("/", " ");

            // Rebuilds the name as "<client> Boleto <nume_boleto> Vencto <date>", with the date's
            // slashes turned into dashes and all spaces into underscores. This matches the name
            // ProcessaBoleto gives the PDF.
            var nomeArquivo = TrataString.RemoveAcentos(cliente) + " Boleto " + boletoGerado.nume_boleto + " Vencto " + dataVencimento.ToShortDateString().Replace("/", "-");
            nomeArquivo = nomeArquivo.Replace(" ", "_");

            var codigoRelacionamento = boletoGerado.codi_relacionamento;
            // When the client has a software licence row, its current database name is appended in
            // upper case, as it is on upload.
            var aplicativoCliente = Login.ContextoTitanium.sistema_licenca_software.Where(p => p.codi_relacionamento == codigoRelacionamento).ToList().FirstOrDefault();
            if (aplicativoCliente != null)
                nomeArquivo = nomeArquivo + "_" + aplicativoCliente.nome_banco_atual.ToUpper();

            nomeArquivo = nomeArquivo + ".pdf";

            System.Net.FtpWebResponse response = null;
            try
            {
                var reqFTP = (System.Net.FtpWebRequest) System.Net.FtpWebRequest.Create("ftp://ftp.empresa.example/empresa.example/web/AreaDoCliente/Boletos/" + nomeArquivo);
                // FTP user and password come from the UsuarioFtpAreaDoCliente and
                // SenhaFtpAreaDoCliente app settings.
                reqFTP.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["UsuarioFtpAreaDoCliente"], System.Configuration.ConfigurationManager.AppSettings["SenhaFtpAreaDoCliente"]);
                reqFTP.UseBinary = true;
                reqFTP.UsePassive = true;
                reqFTP.KeepAlive = true;
                reqFTP.Method = System.Net.WebRequestMethods.Ftp.DeleteFile;
                // Any failure, such as a missing file or refused login, is caught below and not
                // reported, so the caller cannot tell whether the delete happened.
                response = (System.Net.FtpWebResponse) reqFTP.GetResponse();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pass nossoNumero to reissue a slip with a known number. Leave it empty to take the
        /// account's next counter value, which GerarBoleto increments only after a success. The
        /// receivable needs a due date and a client with a municipality.
        /// </summary>
        public BoletoBancario ProcessaBoleto(CashEntidades contexto, cash_conta_receber contaReceber, string nossoNumero = "")
        {
            var cnpj = ContaBanco.nume_cnpj_cedente;

            if (string.IsNullOrEmpty(cnpj))
            {
                ErroOcorrido = new Exception("Falta o CNPJ do Cedente no Cadastro da Conta Bancária.");
                return null;
            }

            if (string.IsNullOrEmpty(ContaBanco.nume_variacao_carteira) && !"237_422".Contains(CodigoBancoCompe.ToString()))
            {
                ErroOcorrido = new Exception("Falta a Variação da Carteira no Cadastro da Conta Bancária.");
                return null;
            }

            var convenio = 0;
            var convenioDigito = 0;
            // A convenio such as "12345-6" gives code 12345 and digit 6. Without a dash, only the
            // code is parsed, and the digit stays 0. A non-numeric text after the dash makes
            // int.Parse throw, which the caller does not catch here.
            if (ContaBanco.nume_convenio_cobranca.Contains("-"))
            {
                int.TryParse(ContaBanco.nume_convenio_cobranca.Split('-').First(), out convenio);
                convenioDigito = int.Parse(ContaBanco.nume_convenio_cobranca.Split('-').Last());
            }
            else
            {
                int.TryParse(ContaBanco.nume_convenio_cobranca, out convenio);
            }

            Boletos boletos = null;
            boletos = new Boletos
            {
                Banco = Banco.Instancia(CodigoBancoCompe)
            };
            // The agency field must have at least 5 characters: the first 4 are the agency and the
            // fifth is its digit. The account number is split on its dash, so "12345-6" gives
            // "12345" and "6". Without a dash, both parts get the whole string.
            boletos.Banco.Cedente =
                        new Cedente
                        {
                            CPFCNPJ = cnpj,
                            Nome = TrataString.RemoveAcentos(ContaBanco.nome_razao_social_cedente),
                            Observacoes = "",
                            ContaBancaria =
                                new ContaBancaria
                                {
                                    Agencia = ContaBanco.nume_banco_agencia.Substring(0, 4),
                                    DigitoAgencia = ContaBanco.nume_banco_agencia.Substring(4, 1),
                                    OperacaoConta = ContaBanco.nume_banco_operacao ?? "",
                                    Conta = ContaBanco.nume_banco_conta_corrente.Split('-').First(),
                                    DigitoConta = ContaBanco.nume_banco_conta_corrente.Split('-').Last(),
                                    CarteiraPadrao = ContaBanco.nume_carteira,
                                    VariacaoCarteiraPadrao = ContaBanco.nume_variacao_carteira ?? "",
                                    TipoCarteiraPadrao = TipoCarteira.CarteiraCobrancaSimples,
                                    TipoFormaCadastramento = TipoFormaCadastramento.ComRegistro,
                                    TipoImpressaoBoleto = TipoImpressaoBoleto.Empresa,
                                    TipoDocumento = TipoDocumento.Tradicional
                                },
                            Codigo = convenio.ToString().PadLeft(5, '0'),
                            CodigoDV = convenioDigito.ToString(),
                            CodigoTransmissao = string.Empty,
                            Endereco =
                                new Endereco
                                {
                                    LogradouroEndereco = TrataString.RemoveAcentos(ContaBanco.ende_logradouro_cedente),
                                    LogradouroNumero = ContaBanco.ende_numero_cedente,
                                    LogradouroComplemento = ContaBanco.ende_complemento_cedente,
                                    Bairro = TrataString.RemoveAcentos(ContaBanco.ende_bairro_cedente),
                                    Cidade = TrataString.RemoveAcentos(Login.EmpresaRegistrada.sistema_municipio.nome_municipio.ToUpper()),
                                    UF = Login.EmpresaRegistrada.sistema_municipio.esta_municipio,
                                    CEP = ContaBanco.ende_cep_cedente
                                }
                        };

            // Lets the bank-specific Boleto2Net code check and format the cedente before a Boleto
            // is built on this bank.
            boletos.Banco.FormataCedente();

            var clienteSacado = contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == contaReceber.codi_relacionamento);
            if (clienteSacado.sistema_municipio == null)
            {
                ErroOcorrido = new Exception("O MUNICÍPIO do Endereço do Sacado não está informado corretamente.");
                return null;
            }

            BoletoGerado = new Boleto(boletos.Banco);
            // Footer text is the system name, "Titanium" and the version text before its first
            // 'd', with "Versão " shortened to "v". It replaces the cut-line caption below.
            var sistema = Login.NomeSistema + " Titanium " + Login.VersaoSistema.Split('d')[0].Replace("Versão ", "v");

            BoletoGerado.Sacado = new Sacado
            {
                CPFCNPJ = clienteSacado.tipo_fisica_juridica == "F" ? clienteSacado.nume_cpf : clienteSacado.nume_cnpj,
                Nome = clienteSacado.nome_razao_social,
                Observacoes = string.Empty,
                Endereco = new Endereco
                {
                    LogradouroEndereco = TrataString.RemoveAcentos(clienteSacado.ende_logradouro),
                    LogradouroNumero = TrataString.RemoveAcentos(clienteSacado.ende_nume),
                    LogradouroComplemento = TrataString.RemoveAcentos(clienteSacado.ende_complemento),
                    Bairro = TrataString.RemoveAcentos(clienteSacado.ende_bairro),
                    Cidade = TrataString.RemoveAcentos(clienteSacado.sistema_municipio.nome_municipio.ToUpper()),
                    UF = clienteSacado.sistema_municipio.esta_municipio,
                    CEP = clienteSacado.ende_cep
                }
            };

            // A receivable with an NF-e number shows "NF <number>". Otherwise the document number
            // is truncated to 10 characters.
            BoletoGerado.NumeroDocumento = contaReceber.nume_nfe > 0 ? "NF " + contaReceber.nume_nfe : TrataString.Trunca(contaReceber.nume_documento, 10);
            // Processing date is the earlier of the due date and today, so an overdue receivable
            // is dated at its due date. The next line requires data_vencimento to have a value.
            BoletoGerado.DataProcessamento = (contaReceber.data_vencimento < DateTime.Today ? contaReceber.data_vencimento : DateTime.Today).GetValueOrDefault().Date;
            BoletoGerado.DataVencimento = contaReceber.data_vencimento.Value.Date;

            BoletoGerado.CodigoOcorrencia = "01";
            BoletoGerado.DescricaoOcorrencia = "Remessa Registrar";

            // A new slip takes the account's nume_proximo_boleto as its number. Its check digit
            // comes from Random.Next(0, 9), which yields 0 to 8.
            if (string.IsNullOrEmpty(nossoNumero))
            {
                BoletoGerado.NossoNumero = ContaBanco.nume_proximo_boleto;
                BoletoGerado.NossoNumeroDV = new Random().Next(0, 9).ToString();
            }
            else
            {
                // A given "12345-6" sets the number to "12345" and the DV to "6". For COMPE 748
                // the number is the first five characters instead. Without a dash, the DV is not
                // assigned here.
                if (nossoNumero.Contains('-'))
                {
                    if (CodigoBancoCompe == 748)
                        BoletoGerado.NossoNumero = nossoNumero.Substring(0, 5);
                    else
                        BoletoGerado.NossoNumero = nossoNumero.Split('-').First();
                    BoletoGerado.NossoNumeroDV = nossoNumero.Split('-').Last();
                }
                else
                    BoletoGerado.NossoNumero = nossoNumero;
            }

            // The control field is "CR-" plus the receivable id padded to 7 digits, so 42 becomes
            // "CR-0000042".
            BoletoGerado.NumeroControleParticipante = "CR-" + contaReceber.codi_conta_receber.ToString().PadLeft(7, '0');
            BoletoGerado.DataEmissao = DateTime.Today.Date;
            BoletoGerado.ValorTitulo = contaReceber.valo_aberto.GetValueOrDefault();
            BoletoGerado.Aceite = "N";
            BoletoGerado.EspecieDocumento = TipoEspecieDocumento.DM;

            BoletoGerado.DataDesconto = DateTime.Today;
            BoletoGerado.ValorDesconto = 0M;

            decimal percentualMulta;
            // The parameter's '.' is replaced by ',' before parsing with the current culture. Text
            // that fails to parse leaves the rate at 0, and a zero rate adds no instruction.
            decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER).Replace(".", ","), out percentualMulta);
            decimal percentualJuros;
            decimal.TryParse(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER).Replace(".", ","), out percentualJuros);
            // The "APÓS O VENCIMENTO " prefix is added only when at least one of the two rates is
            // set. The fine and interest sentences that follow complete it.
            if (percentualMulta + percentualJuros > 0)
            {
                BoletoGerado.MensagemInstrucoesCaixa = "APÓS O VENCIMENTO ";
            }

            if (percentualMulta > 0)
            {
                BoletoGerado.DataMulta = BoletoGerado.DataVencimento.AddDays(1);
                BoletoGerado.PercentualMulta = percentualMulta;
                // The fine is a one-off percentage of the face value from the day after the due
                // date. For example, 2% on 200.00 gives 4.00.
                BoletoGerado.ValorMulta = BoletoGerado.ValorTitulo * BoletoGerado.PercentualMulta / 100;
                BoletoGerado.MensagemInstrucoesCaixa += "COBRAR MULTA DE " + string.Format("{0:c2}", BoletoGerado.ValorMulta) + ". ";
            }

            if (percentualJuros > 0)
            {
                BoletoGerado.DataJuros = BoletoGerado.DataVencimento.AddDays(1);
                BoletoGerado.PercentualJurosDia = percentualJuros;
                // Interest is charged per day of delay. For example, 0.033% on 200.00 gives 0.066
                // per day, printed with two decimals as currency.
                BoletoGerado.ValorJurosDia = BoletoGerado.ValorTitulo * BoletoGerado.PercentualJurosDia / 100;
                BoletoGerado.MensagemInstrucoesCaixa += "COBRAR JUROS DE " + string.Format("{0:c2}", BoletoGerado.ValorJurosDia) + " POR DIA DE ATRASO.";
            }

            var instrucoes = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_MENSAGEM_INSTRUCOES_BOLETO_DE_COBRANCA);
            if (!string.IsNullOrEmpty(instrucoes))
            {
                // The instructions parameter uses '|' to separate lines. Each part goes on its own
                // line, and the receivable's extra information is added last. The line breaks
                // become <br> in the HTML below.
                var arrayInstrucoes = instrucoes.Split('|');
                foreach (var instrucao in arrayInstrucoes)
                {
                    BoletoGerado.MensagemInstrucoesCaixa += "\r\n" + TrataString.RemoveAcentos(instrucao); 
                }
            }
            BoletoGerado.MensagemInstrucoesCaixa += "\r\n" + TrataString.RemoveAcentos(contaReceber.info_adicional_boleto);
            try
            {
                // Boleto2Net's own validation. Any failure it reports is stored and stops the slip
                // before any file is written.
                BoletoGerado.ValidarDados();
            }
            catch (Exception ee)
            {
                ErroOcorrido = ee;
                return null;
            }

            boletos.Add(BoletoGerado);

            var boletoBancario = new BoletoBancario
            {
                Boleto = BoletoGerado,
                MostrarCodigoCarteira = true,
                MostrarEnderecoCedente = true,
                MostrarComprovanteEntrega = true
            };

            var caminhoImagemLogotipo = Login.PastaArquivoImagemLogotipo;

            // For COMPE 748 the file name uses the first 8 characters of the number, as nre does
            // in GerarBoleto.
            var nn = BoletoGerado.NossoNumero;
            if (CodigoBancoCompe == 748)
                nn = BoletoGerado.NossoNumero.Substring(0, 8);

            var cliente = clienteSacado.nome_razao_social;
            cliente = TrataString.RemoveAcentos(cliente).Replace("/", " ");

            // This name uses the same reduced code plus last digits rule as nume_boleto in
            // GerarBoleto. ExcluirBoletoAreaDoClienteValrazo rebuilds the name from nume_boleto, so
            // changing either side stops the delete from finding the uploaded file.
            var nomeArquivo = TrataString.RemoveAcentos(cliente) + " Boleto " + ContaBanco.nume_codigo_reduzido + nn.Substring(nn.Length - (6 + (4 - ContaBanco.nume_codigo_reduzido.Length)), 6 + (4 - ContaBanco.nume_codigo_reduzido.Length))
                              + (string.IsNullOrEmpty(BoletoGerado.NossoNumeroDV) ? "" : "-" + BoletoGerado.NossoNumeroDV) + " Vencto " + contaReceber.data_vencimento.Value.ToShortDateString().Replace("/", "-");
            // Spaces become underscores, so the name is safe for the local folder, the upload and
            // the FTP delete path.
            nomeArquivo = nomeArquivo.Replace(" ", "_");
            if (Login.BancoAdmValrazo)
            {
                var codigoRelacionamento = clienteSacado.codi_relacionamento;
                var aplicativoCliente = Login.ContextoTitanium.sistema_licenca_software.Where(p => p.codi_relacionamento == codigoRelacionamento).ToList().FirstOrDefault();
                if (aplicativoCliente != null)
                    nomeArquivo = nomeArquivo + "_" + aplicativoCliente.nome_banco_atual.ToUpper();
            }

            nomeArquivo = nomeArquivo + ".pdf";

            // The library writes the HTML to a temporary file next to where the PDF will go. The
            // file is read back, patched and deleted before conversion.
            var caminhoRelatorioTemp = Path.Combine(Path.GetTempPath(), nomeArquivo.Replace(".pdf", "tmp.html"));

            boletoBancario.MontaHtmlNoArquivoLocal(caminhoRelatorioTemp);

            var sr = new StreamReader(caminhoRelatorioTemp);
            var conteudoHtml = sr.ReadToEnd();
            // These replacements match exact fragments of the library's HTML output. They drop
            // printing notes and wrappers and rewrite labels. A fragment whose text differs is
            // simply left unchanged.
            conteudoHtml = conteudoHtml.Replace("\"narrow\"", "");
            conteudoHtml = conteudoHtml.Replace("Imprimir em impressora jato de tinta (ink jet) ou laser em qualidade normal. (N�o use modo econ�mico).", "");
            conteudoHtml = conteudoHtml.Replace("Instru��es de Impress�o", "");
            conteudoHtml = conteudoHtml.Replace("fici�rio", "ficiário");
            conteudoHtml = conteudoHtml.Replace("C�d", "Cód");
            conteudoHtml = conteudoHtml.Replace("Ag�ncia", "Agência");
            conteudoHtml = conteudoHtml.Replace("Esp�cie", "Espécie");
            conteudoHtml = conteudoHtml.Replace("Pag�vel", "Pagável");
            conteudoHtml = conteudoHtml.Replace("PAG�VEL", "PAGÁVEL");
            conteudoHtml = conteudoHtml.Replace("�mero", "úmero");
            conteudoHtml = conteudoHtml.Replace("u��es", "uções");
            conteudoHtml = conteudoHtml.Replace("acr�scimos", "acréscimos");
            conteudoHtml = conteudoHtml.Replace("Ap�s", "Após");
            conteudoHtml = conteudoHtml.Replace("ap�s", "após");
            conteudoHtml = conteudoHtml.Replace("AP�S", "APÓS");
            conteudoHtml = conteudoHtml.Replace("Endere�o", "Endereço");
            conteudoHtml = conteudoHtml.Replace("DI�RIOS", "DIÁRIOS");
            conteudoHtml = conteudoHtml.Replace("Autentica��o mec�nica", "Autenticação Mecânica");
            conteudoHtml = conteudoHtml.Replace("n�o", "não");
            conteudoHtml = conteudoHtml.Replace("s�o", "são");
            conteudoHtml = conteudoHtml.Replace("N�o", "Não");
            conteudoHtml = conteudoHtml.Replace("N� do Documento", "Nº do Documento");
            conteudoHtml = conteudoHtml.Replace("At�", "Até");
            conteudoHtml = conteudoHtml.Replace("AT�", "ATÉ");
            conteudoHtml = conteudoHtml.Replace("ATÉ O VENCIMENTO EM QUALQUER BANCO. APÓS O VENCIMENTO SOMENTE NO SAFRA", "PAGÁVEL EM QUALQUER BANCO DO SISTEMA DE COMPENSAÇÃO");
            conteudoHtml = conteudoHtml.Replace("Sacador / Avalista", "Beneficiário Final");
            conteudoHtml = conteudoHtml.Replace("a��o", "ação");
            // Turns the CRLF line breaks of the instructions into HTML breaks so they render on
            // separate lines in the PDF.
            conteudoHtml = conteudoHtml.Replace("\r\n", "<br>");
            conteudoHtml = conteudoHtml.Replace("Utilize folha A4 (210 x 297 mm) ou Carta (216 x 279 mm) - Corte na linha indicada", "");
            
            // The logo goes under the "Recibo do Pagador" heading only when a logo path is set and
            // the company parameter is "S".
            if (!string.IsNullOrEmpty(caminhoImagemLogotipo) && GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIME_LOGOTIPO_DA_EMPRESA_NO_BOLETO_BANCARIO_SN) == "S")
                conteudoHtml = conteudoHtml.Replace("Recibo do Pagador",
                    "Recibo do Pagador<center><img class=\"img\" align=\"middle\"  height=\"35px\" width=\"120px\"  src= \"" + caminhoImagemLogotipo + "\"> <center>");
            conteudoHtml = conteudoHtml.Replace("Data processamento", "Processamento");
            // Without a convenio digit, the cedente/beneficiary code caption is relabelled "
            // Conta".
            if (!ContaBanco.nume_convenio_cobranca.Contains("-"))
            {
                conteudoHtml = conteudoHtml.Replace("Código do Cedente", " Conta");
                conteudoHtml = conteudoHtml.Replace("Código do Beneficiário", " Conta");
            }
            
            conteudoHtml = conteudoHtml.Replace("Corte na linha pontilhada", sistema + " - www.empresa.example");
            conteudoHtml = conteudoHtml.Replace(" narrow", "");
            // The reader is closed before File.Delete, because the open stream would keep the
            // temporary file in use.
            sr.Close();
            File.Delete(caminhoRelatorioTemp);
            // Converts the patched HTML in memory. The PDF bytes are written to the temp folder
            // under the final name and moved into place later.
            var converterHtmlEmPdf = new HtmlToPdfConverter().GeneratePdf(conteudoHtml);

            using (var stream = new FileStream(Path.Combine(Path.GetTempPath(), nomeArquivo), FileMode.Create))
            {
                stream.Write(converterHtmlEmPdf, 0, converterHtmlEmPdf.Length);
                stream.Close();
            }

            GerenciadorMemoria.LimpaLixo();

            // The company's CNPJ names its folder. Without one, the digits of its state
            // registration are used instead. Without either, the method returns null and leaves
            // ErroOcorrido unset.
            var cnpjEmpresa = "";
            if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_cnpj))
                cnpjEmpresa = Login.EmpresaRegistrada.nume_cnpj;
            else if (!string.IsNullOrEmpty(Login.EmpresaRegistrada.nume_inscricao_estadual))
                cnpjEmpresa = TrataString.RemoveNaoNumeros(Login.EmpresaRegistrada.nume_inscricao_estadual);
            else
            {
                return null;
            }

            var caminhoBoletos = Path.Combine(Login.PastaArquivosComunsValrazo, "Cobranca");
            var caminhoPersonalizado = GerenciadorParametros.ObterParametro(Login.UsuarioRegistrado, Parametros.U_PASTA_DO_USUARIO_PARA_SALVAR_BOLETOS_E_REMESSAS_DE_COBRANCA);
            var pastaCriadaInicialmente = Login.PastaArquivosComunsValrazo;
            if (!string.IsNullOrEmpty(caminhoPersonalizado))
            {
                pastaCriadaInicialmente = caminhoPersonalizado;
                caminhoBoletos = Path.Combine(caminhoPersonalizado, "Cobranca");
            }
            var caminhoEmpresa = Path.Combine(caminhoBoletos, cnpjEmpresa);
            var caminhoBoletosCobranca = Path.Combine(caminhoEmpresa, "BoletosEmitidos");
            var caminhoBoletosBanco = Path.Combine(caminhoBoletosCobranca, ContaBanco.nume_codigo_reduzido);
            var erro = false;
            // Each nested level creates one folder of the path, and pastaCriadaInicialmente tracks
            // which one it is working on. A failure at any level, including the move or upload,
            // sets erro and keeps the exception in ErroOcorrido.
            try
            {
                if (!Directory.Exists(pastaCriadaInicialmente))
                    Directory.CreateDirectory(pastaCriadaInicialmente);
                try
                {
                    pastaCriadaInicialmente = caminhoBoletos;
                    if (!Directory.Exists(pastaCriadaInicialmente)) Directory.CreateDirectory(pastaCriadaInicialmente);
                    try
                    {
                        pastaCriadaInicialmente = caminhoEmpresa;
                        if (!Directory.Exists(pastaCriadaInicialmente)) Directory.CreateDirectory(pastaCriadaInicialmente);
                        try
                        {
                            pastaCriadaInicialmente = caminhoBoletosCobranca;
                            if (!Directory.Exists(pastaCriadaInicialmente)) Directory.CreateDirectory(pastaCriadaInicialmente);
                            try
                            {
                                pastaCriadaInicialmente = caminhoBoletosBanco;
                                if (!Directory.Exists(pastaCriadaInicialmente)) Directory.CreateDirectory(pastaCriadaInicialmente);

                                GerenciadorArquivos.MoverArquivo(Path.Combine(Path.GetTempPath(), nomeArquivo), Path.Combine(caminhoBoletosBanco, nomeArquivo));

                                if (Login.BancoAdmValrazo)
                                {
                                    var caminhoBoleto = Path.Combine(caminhoBoletosBanco, nomeArquivo);
                                    // If the moved file cannot be found and the version text has
                                    // no '.', the path is rebuilt under the system-named folder on
                                    // drive C with the same subfolders.
                                    if (!File.Exists(caminhoBoleto) && !Login.VersaoSistema.Contains("."))
                                        caminhoBoleto = Path.Combine(new[] {"C:", Login.NomeSistema, "Cobranca", cnpjEmpresa, "BoletosEmitidos", ContaBanco.nume_codigo_reduzido, nomeArquivo});
                                    if (!File.Exists(caminhoBoleto))
                                    {
                                        // The alert only informs the user. The upload below is
                                        // still attempted with the same path.
                                        MensagemAlerta.Exibe("O Boleto " + caminhoBoleto + " não foi localizado.");
                                    }

                                    var linkUpload = "https://empresa.example/AreaDoCliente/upload.php";
                                    GerenciadorHttp.UploadBoleto(caminhoBoleto, linkUpload, nomeArquivo);
                                }
                            }
                            catch (Exception ee)
                            {
                                erro = true;
                                ErroOcorrido = ee;
                            }
                        }
                        catch (Exception exc)
                        {
                            erro = true;
                            ErroOcorrido = exc;
                        }
                    }
                    catch (Exception exc)
                    {
                        erro = true;
                        ErroOcorrido = exc;
                    }
                }
                catch (Exception exc)
                {
                    erro = true;
                    ErroOcorrido = exc;
                }
            }
            catch (Exception e)
            {
                ErroOcorrido = e;
                erro = true;
            }

            // On any failure the temporary PDF is deleted and null is returned, so GerarBoleto
            // does not record the slip or advance the counter.
            if (erro)
            {
                GerenciadorArquivos.DeletarArquivo(Path.Combine(Path.GetTempPath(), nomeArquivo));
                return null;
            }

            // Returned only after the PDF is in its folder and, for BancoAdmValrazo, the upload
            // was attempted. GerarBoleto then saves the boleto row and advances the counter.
            return boletoBancario;
        }
    }
}
