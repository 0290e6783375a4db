/*
 * Issues, cancels, settles and prints store-credit records ("vale haver") on an entity context
 * that the caller supplies. Each of the three methods that change state edits the entity and then
 * calls GerenciadorContaCorrente.GeraContaCorrente with an operation label ("emissao",
 * "cancelamento" or "baixa"), treating a return of -1 as failure. No method here saves the
 * context, so the caller decides when to commit. The two print methods each build a one-item
 * ValeHaverItem list and pass it to a RelatorioBase report: the first adds a QR code image written
 * to a temporary file, and the second adds the client's identification.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cash.Movimento.CaixaDiario;
using Cash.Movimento.ContaCorrente;
using Gma.QrCodeNet.Encoding.Windows.Controls;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using RelatorioBase = Titanium.Controles.RelatorioBase;

namespace Cash.Movimento.ValeHaver
{
    /// <summary>
    /// All members are static and keep no state of their own, so every call depends only on its
    /// arguments and on the logged-in company, user and access point in Login.
    /// </summary>
    public class GerenciadorValeHaver
    {
        //Gera registro em cash_vale_haver
        public static cash_vale_haver GeraValeHaver(CashEntidades contexto, decimal valorValeHaver, short codigoRelacionamento, string descEquivalencia, sbyte tipoOrigemValeHaver, string textoHistorico,
                                                    int codigoVendaOrigem, int codigoContaReceberOrigem, int codigoAgrupamentoReceberOrigem, int codigoCaixaDiarioOrigem, int codigoCorrenteOrigem)
        {
            //Instancia novo registro
            var valeHaver = new cash_vale_haver
            {
                //Operacionais
                codi_empresa = Login.EmpresaRegistrada.codi_empresa,
                data_emissao = DateTime.Today,
                hora_emissao = TimeSpan.Parse(DateTime.Now.ToShortTimeString()),
                usua_emissao = Login.UsuarioRegistrado.nome_usuario.Trunca(35),

                //Princiapis
                valo_vale_haver = valorValeHaver,
                codi_relacionamento = codigoRelacionamento,
                tipo_origem_vale_haver = tipoOrigemValeHaver,
                codi_venda_origem = codigoVendaOrigem,
                codi_conta_receber_origem = codigoContaReceberOrigem,
                codi_agrupamento_recebimento_origem = codigoAgrupamentoReceberOrigem,
                codi_caixa_diario_origem = codigoCaixaDiarioOrigem,
                codi_conta_corrente_origem = codigoCorrenteOrigem,
                desc_equivalencia = descEquivalencia.Trunca(65),
                obse_vale_haver = textoHistorico.Trunca(150)
            };

            //Indica para inserção
            contexto.cash_vale_haver.AddObject(valeHaver);

            //Cria registro em cash_conta_corrente
            int retornoCorrente = GerenciadorContaCorrente.GeraContaCorrente(valeHaver, contexto, "emissao", "");

            //Verifica se ocorreu erro em conta corrente
            if (retornoCorrente == -1) return null;

            //Retorna registro criado
            return valeHaver;
        }

        //Cancela registro em cash_vale_haver
        public static bool CancelaValeHaver(CashEntidades contexto, cash_vale_haver valeHaverCancelado, string justificativa)
        {
            //Verifica se já foi baixado
            if (!valeHaverCancelado.data_baixa.EstaNullOuMinValue())
            {
                // Reaching this branch means data_baixa holds a settlement date, which is shown to
                // the user; returning false leaves the record unchanged and creates no ledger
                // entry.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Vale Haver nº " + valeHaverCancelado.codi_vale_haver + " já foi Baixado em " + valeHaverCancelado.data_baixa.Value.ToShortDateString() + ".", CorFundo.VERMELHO);
                return false;
            }

            //Verifica se já foi cancelado
            if (valeHaverCancelado.stat_cancelado == true)
            {
                // A record that is already cancelled is rejected the same way, before any reversal
                // or field change happens.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Vale Haver nº " + valeHaverCancelado.codi_vale_haver + " já foi Cancelado.", CorFundo.VERMELHO);
                return false;
            }

            //Verifica se possui caixa diario e estorna
            if (valeHaverCancelado.codi_caixa_diario_origem > 0)
            {
                // Looks up the cash-diary entry that produced this credit. If no row matches the
                // stored id, the cancellation continues without a reversal.
                cash_caixa_diario caixaDiarioOrigem = contexto.cash_caixa_diario.FirstOrDefault(p => p.codi_caixa_diario == valeHaverCancelado.codi_caixa_diario_origem);
                if (caixaDiarioOrigem != null)
                {
                    //Faz estorno do caixa diario
                    if (GerenciadorCaixaDiario.GeraEstorno(contexto, caixaDiarioOrigem) == null)
                    {
                        // A failed reversal aborts here, before any cancellation field is set, so
                        // the record stays active and consistent with the cash diary.
                        MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não consegui Estornar o Lançamento de Origem do Caixa Diário. " +
                            "Enquanto isso o Vale Haver nº " + valeHaverCancelado.codi_vale_haver + " não será Cancelado.", CorFundo.VERMELHO);
                        return false;
                    }
                }
            }

            //Cria justificativa de cancelamento
            valeHaverCancelado.just_cancelamento = justificativa.Trunca(100);
            // The record is marked cancelled only after the reversal succeeds, because the two
            // steps must agree.
            valeHaverCancelado.stat_cancelado = true;
            // Packs the user name (passed through Trunca with 15), today's short date and the
            // access point name into one string, then passes the whole string through Trunca with
            // 50.
            valeHaverCancelado.usua_cancelado = (Login.UsuarioRegistrado.nome_usuario.Trunca(15) + " " + DateTime.Today.ToShortDateString() + " " + Login.PontoDeAcesso.nome_ponto_de_acesso).Trunca(50);

            //Deleta registro em cash_conta_corrente
            return GerenciadorContaCorrente.GeraContaCorrente(valeHaverCancelado, contexto, "cancelamento", valeHaverCancelado.codi_vale_haver.ToString()) != -1;
        }

        //Baixa registro em cash_vale_haver
        public static bool BaixaValeHaver(CashEntidades contexto, cash_vale_haver valeHaverBaixa, string historicoBaixa, sbyte tipoBaixaValeHaver, DateTime dataBaixa,
                                          int codigoVendaParcelaBaixa, int codigoContaReceberRecebtoBaixa, int codigoAgrupamentoRecebtoBaixa, int codigoCaixaDiarioBaixa)
        {
            //Verifica se já foi baixado
            if (!valeHaverBaixa.data_baixa.EstaNullOuMinValue())
            {
                // The same two guards as in cancellation run first, so a record can be settled
                // only once and never after it has been cancelled.
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Vale Haver nº " + valeHaverBaixa.codi_vale_haver + " já foi Baixado em " + valeHaverBaixa.data_baixa.Value.ToShortDateString() + ".", CorFundo.VERMELHO);
                return false;
            }

            //Verifica se já foi cancelado
            if (valeHaverBaixa.stat_cancelado == true)
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", o Vale Haver nº " + valeHaverBaixa.codi_vale_haver + " já foi Cancelado.", CorFundo.VERMELHO);
                return false;
            }

            //Atualiza informações da baixa
            valeHaverBaixa.data_baixa = dataBaixa;
            // The settlement fields are filled before the ledger call so GeraContaCorrente sees
            // them. If that call returns -1, these changes stay on the tracked entity, and the
            // caller must discard them or leave them unsaved.
            valeHaverBaixa.usua_baixa = Login.UsuarioRegistrado.nome_usuario.Trunca(35);
            valeHaverBaixa.tipo_baixa_vale_haver = tipoBaixaValeHaver;
            // Each origin of the settlement (sale installment, receivable, grouped receipt, cash
            // diary) is stored exactly as the caller passes it.
            valeHaverBaixa.codi_venda_parcela_baixa = codigoVendaParcelaBaixa;
            valeHaverBaixa.codi_conta_receber_recebimento_baixa = codigoContaReceberRecebtoBaixa;
            valeHaverBaixa.codi_agrupamento_recebimento_baixa = codigoAgrupamentoRecebtoBaixa;
            valeHaverBaixa.codi_caixa_diario_baixa = codigoCaixaDiarioBaixa;
            valeHaverBaixa.hist_baixa = historicoBaixa.Trunca(100);

            //Cria registro em cash_conta_corrente
            int retornoCorrente = GerenciadorContaCorrente.GeraContaCorrente(valeHaverBaixa, contexto, "baixa", valeHaverBaixa.codi_vale_haver.ToString());

            //Verifica se ocorreu erro em conta corrente
            return retornoCorrente != -1;
        }

        /// <summary>
        /// Builds the QR text, renders it to a PNG, and passes the file path to the report as the
        /// imagemQrCode parameter.
        /// </summary>
        public static void ImprimirValeHaver(CashEntidades contexto, cash_vale_haver valeHaver, string impressoraPadrao = "")
        {
            #region Informacoes qrcode
            //Cria objeto de arquivo temporario
            string pasta = Environment.GetEnvironmentVariable("TMP");
            // The file name is fixed, so each print overwrites the image from the previous one in
            // the TMP folder.
            string arquivoImagemQrCode = Path.Combine(pasta, "ImagemQrCode.png");
            //Cria informações
            string strValor = "(" + ConverteValorPorExtenso.MoedaPorExtenso(valeHaver.valo_vale_haver) + ")";
            // The QR text has one line each for company name, CNPJ, number and issue date, value,
            // equivalence and origin note. The :n2 format follows the current culture, so 1234.5
            // appears as "1.234,50" under pt-BR.
            string textoQrCode = Login.EmpresaRegistrada.nome_fantasia + "\nCNPJ:" + Login.EmpresaRegistrada.nume_cnpj + "\nVALE HAVER Nº" + valeHaver.codi_vale_haver + " de " + valeHaver.data_emissao.Value.ToShortDateString() +
                                 "\nVALOR R$ " + $"{valeHaver.valo_vale_haver:n2}" + "\n" + valeHaver.desc_equivalencia + "\nOrigem:" + valeHaver.obse_vale_haver;
            //Inicia lib para criar picture do qrcode
            QrCodeControl qrCode = new QrCodeControl { Text = textoQrCode, AutoSize = true };

            //Cria picture box que o qr code vai atuar
            using (var pictureBox = new Bitmap(qrCode.Size.Width, qrCode.Size.Height))
            {
                //Pinta e adiciona no picture box
                qrCode.DrawToBitmap(pictureBox, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), pictureBox.Size));

                //Salva em um arquivo temporario
                pictureBox.Save(arquivoImagemQrCode);
            }

            #endregion Informacoes qrcode

            //Cria objeto para impressão
            var registros = new System.Collections.Generic.List<ValeHaverItem>
            {
                new ValeHaverItem
                {
                    // Pads the id with zeros to seven characters, so 42 becomes "0000042"; longer
                    // ids are left as they are.
                    CodigoValeHaver = valeHaver.codi_vale_haver.ToString().PadLeft(7, '0'),
                    DataHoraEmissao = valeHaver.data_emissao.Value.ToShortDateString() + " as " + valeHaver.hora_emissao,
                    Historico = valeHaver.obse_vale_haver,
                    Equivalencia = valeHaver.desc_equivalencia,
                    Valor = valeHaver.valo_vale_haver,
                    ValorPorExtenso = strValor
                }
            };

            //Imprime
            var relatorio = new RelatorioBase("Vale Haver", "", new Relatorios.ValeHaver80mm(), false) { FonteDeDadosLocal = true };
            // The list is bound as a local data source because FonteDeDadosLocal is set to true
            // above.
            relatorio.ClasseRelatorio.SetDataSource(registros);
            // The cancelled and settled flags are passed separately so the report can show the
            // record's status.
            relatorio.DefineParametro("cancelado", valeHaver.stat_cancelado);
            relatorio.DefineParametro("baixado", !valeHaver.data_baixa.EstaNullOuMinValue());
            relatorio.DefineParametro("imagemQrCode", arquivoImagemQrCode);
            // The second argument is true only when no printer name was given; otherwise the named
            // printer is passed on.
            new Report(relatorio, string.IsNullOrEmpty(impressoraPadrao), false, impressoraPadrao, false);
        }

        /// <summary>
        /// Prints the ticket layout with client identification but without a QR image.
        /// </summary>
        public static void ImprimeTicketValeHaver(CashEntidades contexto, cash_vale_haver valeHaver, string impressoraPadrao = "")
        {
            //Converte para extenso
            string strValor = "(" + ConverteValorPorExtenso.MoedaPorExtenso(valeHaver.valo_vale_haver) + ")";

            // Looks up the client by relationship code. When no client matches, the name falls
            // back to "NÃO IDENTIFICADO" and the other client fields stay empty strings.
            var cliente = contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == valeHaver.codi_relacionamento);
            var nomeCliente = cliente == null ? "NÃO IDENTIFICADO" : cliente.nome_razao_social;
            var cpfCnpjCliente = "";
            var rg_insEstado = "";
            var endereco = "";
            if (cliente != null)
            {
                // Uses the CNPJ when one is filled in; otherwise it formats the CPF.
                cpfCnpjCliente = string.IsNullOrEmpty(cliente.nume_cnpj) ? cliente.nume_cpf.FormataCpf() : cliente.nume_cnpj.FormataCnpj();
                // Adds the state registration label only when one exists, so RG "123" with IE
                // "456" gives "123  I.E. nº 456".
                rg_insEstado = cliente.nume_rg + (string.IsNullOrEmpty(cliente.nume_ie) ? "" : "  I.E. nº " + cliente.nume_ie);
                // Joins the street, number, district and city/state into three lines separated by
                // newlines, reading the client's sistema_municipio.
                endereco = cliente.ende_logradouro + ", " + cliente.ende_nume + "\nBairro:" + cliente.ende_bairro + "\nCidade:" + cliente.sistema_municipio.nome_municipio + "/" + cliente.sistema_municipio.esta_municipio;
            }

            //Cria objeto para impressão
            var registros = new System.Collections.Generic.List<ValeHaverItem>
            {
                new ValeHaverItem
                {
                    // Uses the same zero padding and item fields as the QR-code voucher, plus the
                    // client block below.
                    CodigoValeHaver = valeHaver.codi_vale_haver.ToString().PadLeft(7, '0'),
                    DataHoraEmissao = valeHaver.data_emissao.Value.ToShortDateString() + " as " + valeHaver.hora_emissao,
                    Historico = valeHaver.obse_vale_haver,
                    Equivalencia = valeHaver.desc_equivalencia,
                    Valor = valeHaver.valo_vale_haver,
                    ValorPorExtenso = strValor,

                    //Cliente
                    NomeCliente = nomeCliente,
                    CpfCnpjCliente = cpfCnpjCliente,
                    RgInscEstCliente = rg_insEstado,
                    enderecoCliente = endereco
                }
            };

            //Imprime
            var relatorio = new RelatorioBase("Ticket Vale Haver", "", new Relatorios.TicketValeHaver80mm(), false) { FonteDeDadosLocal = true };
            // The same status parameters are set, but no image parameter is passed, since this
            // report has no QR code.
            relatorio.ClasseRelatorio.SetDataSource(registros);
            relatorio.DefineParametro("cancelado", valeHaver.stat_cancelado);
            relatorio.DefineParametro("baixado", !valeHaver.data_baixa.EstaNullOuMinValue());
            new Report(relatorio, string.IsNullOrEmpty(impressoraPadrao), false, impressoraPadrao, false);
        }
    }
}
