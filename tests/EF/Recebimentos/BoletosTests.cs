using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Boleto2Net;
using Cash;
using Cash.Movimento.ContasReceberBoleto;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF.Recebimentos
{
    /// <summary>
    /// GerenciadorBoletos: the bank slip of a receivable (the receivables screen's GerarBoleto, the batch screen's
    /// ProcessaBoleto), with the company's fine and daily-interest rates on the open value, filed as a PDF under the
    /// company's folder. The program runs on pt-BR Windows, where its rates ("0.033" -> "0,033") are read.
    /// (Boleto2Net is a stand-in: its nosso numero/barcode are not asserted here.)
    /// </summary>
    public class BoletosTests : LoginTeste
    {
        readonly CultureInfo cultura = CultureInfo.CurrentCulture, culturaPadrao = CultureInfo.DefaultThreadCurrentCulture;
        readonly string pasta = Path.Combine(Path.GetTempPath(), "boletos_" + Guid.NewGuid().ToString("N"));
        readonly DateTime vencimento = DateTime.Today.AddDays(10);
        short contaCobranca;
        int contaReceber;

        public BoletosTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("pt-BR");
            using (var c = Contexto())
            {
                var municipio = new sistema_municipio { nome_municipio = "Cuiabá", esta_municipio = "MT" };
                var banco = new sistema_banco { nume_codigo_compensacao = "001", nome_banco = "BANCO DO BRASIL" };
                c.sistema_municipio.AddObject(municipio);
                c.sistema_banco.AddObject(banco);
                c.SaveChanges();
                var conta = new cash_banco_caixa
                {
                    nume_codigo_reduzido = "12", nome_banco_caixa = "BB COBRANCA", tipo_banco_caixa = "B", nume_banco = banco.codi_banco, nume_banco_agencia = "12345",
                    nume_banco_conta_corrente = "67890-1", nume_carteira = "17", nume_variacao_carteira = "019", nume_convenio_cobranca = "123456", nume_proximo_boleto = "45678",
                    nume_cnpj_cedente = "11222333000181", nome_razao_social_cedente = "EMPRESA TESTE", ende_logradouro_cedente = "RUA B", ende_cep_cedente = "78000000"
                };
                var cliente = new geral_relacionamento { nome_razao_social = "JOSÉ DA SILVA", esta_civil = "N", tipo_fisica_juridica = "F", nume_cpf = "12345678909",
                    codi_municipio = municipio.codi_municipio, ende_logradouro = "RUA A", ende_nume = "10", ende_bairro = "CENTRO", ende_cep = "78000000" };
                c.cash_banco_caixa.AddObject(conta);
                c.geral_relacionamento.AddObject(cliente);
                c.SaveChanges();
                var receber = new cash_conta_receber { codi_relacionamento = cliente.codi_relacionamento, nume_documento = "DOC123", valo_documento = 1000m, valo_liquido = 1000m,
                    valo_aberto = 1000m, data_emissao = DateTime.Today, data_vencimento = vencimento, situ_conta = "A RECEBER" };
                c.cash_conta_receber.AddObject(receber);
                c.SaveChanges();
                (contaCobranca, contaReceber) = (conta.codi_banco_caixa, receber.codi_conta_receber);
            }
            Empresa();
        }

        void Empresa()
        {
            Login.EmpresaRegistrada.nume_cnpj = "11222333000181";
            Login.EmpresaRegistrada.sistema_municipio = new sistema_municipio { nome_municipio = "Cuiabá", esta_municipio = "MT" };
            Login.PastaArquivosComunsValrazo = pasta;
        }

        public override void Dispose()
        {
            Login.PastaArquivosComunsValrazo = "";
            CultureInfo.CurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentCulture = culturaPadrao;
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
            base.Dispose();
        }

        /// <summary>The screen's thread: what a BackgroundWorker hands back (RunWorkerCompleted) waits here until run.</summary>
        class Fila : SynchronizationContext
        {
            readonly BlockingCollection<Action> itens = new BlockingCollection<Action>();
            public override void Post(SendOrPostCallback d, object state) => itens.Add(() => d(state));
            public void ExecutaProximo() { Assert.True(itens.TryTake(out var item, TimeSpan.FromSeconds(60))); item(); }
        }

        [Fact]
        public void Boleto_gerado_na_conta_a_receber_registra_a_cobranca_avanca_o_numero_e_arquiva_o_pdf()
        {
            var fila = new Fila();
            var anterior = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(fila);
            try
            {
                using (var c = Contexto())
                {
                    var conta = c.cash_conta_receber.First(p => p.codi_conta_receber == contaReceber);
                    var cobranca = c.cash_banco_caixa.FirstOrDefault(p => p.tipo_banco_caixa == "B");
                    Assert.True(GerenciadorBoletos.GerarBoleto(c, conta, cobranca, null));
                    fila.ExecutaProximo();
                }
            }
            finally { SynchronizationContext.SetSynchronizationContext(anterior); }

            using (var c = Contexto())
            {
                var boleto = c.cash_boleto_cobranca.Single();
                var conta = c.cash_conta_receber.First(p => p.codi_conta_receber == contaReceber);
                Assert.Equal((contaReceber, contaCobranca, 1000m, "A"), (boleto.codi_conta_receber, boleto.codi_banco_caixa.Value, boleto.valo_boleto, boleto.situ_boleto));
                Assert.Matches("^12[0-9]{8}", conta.nume_boleto); // the account's reduced code and the last digits of the nosso numero
                Assert.Equal(conta.nume_boleto, boleto.nume_boleto);
                Assert.Equal("45679", c.cash_banco_caixa.First(p => p.codi_banco_caixa == contaCobranca).nume_proximo_boleto);
            }
            var arquivo = Assert.Single(Directory.GetFiles(Path.Combine(pasta, "Cobranca", "11222333000181", "BoletosEmitidos", "12")));
            Assert.StartsWith("JOSE_DA_SILVA_Boleto_12", Path.GetFileName(arquivo));
            Assert.EndsWith("_Vencto_" + vencimento.ToString("dd-MM-yyyy") + ".pdf", arquivo);
        }

        // A generator made while another account's is made too (a background generation and the batch screen)
        [Fact]
        public void Cada_gerador_monta_o_boleto_com_a_sua_conta()
        {
            using (var c = Contexto())
            {
                var gerador = new GerenciadorBoletos(c.cash_banco_caixa.First(p => p.codi_banco_caixa == contaCobranca), 1);
                new GerenciadorBoletos(new cash_banco_caixa { nume_proximo_boleto = "99999" }, 1);
                Assert.EndsWith("45678", gerador.ProcessaBoleto(c, c.cash_conta_receber.First(p => p.codi_conta_receber == contaReceber), "").Boleto.NossoNumero);
            }
        }

        [Fact]
        public void Multa_e_juros_diarios_da_empresa_incidem_sobre_o_valor_em_aberto_e_vao_nas_instrucoes()
        {
            BoletoBancario Processa()
            {
                using (var c = Contexto())
                {
                    var conta = c.cash_banco_caixa.First(p => p.codi_banco_caixa == contaCobranca);
                    return new GerenciadorBoletos(conta, 1).ProcessaBoleto(c, c.cash_conta_receber.First(p => p.codi_conta_receber == contaReceber), "");
                }
            }

            var semTaxas = Processa().Boleto;
            Assert.Equal("\r\n", semTaxas.MensagemInstrucoesCaixa);
            Assert.Equal(0m, semTaxas.ValorMulta + semTaxas.ValorJurosDia);

            Parametro(Cash.Parametros.E_TAXA_DE_MULTA_POR_ATRASO_CONTAS_RECEBER, "2");
            Parametro(Cash.Parametros.E_TAXA_DE_JUROS_DIARIOS_CONTAS_A_RECEBER, "0.033");
            Parametro(Cash.Parametros.E_MENSAGEM_INSTRUCOES_BOLETO_DE_COBRANCA, "NÃO RECEBER APÓS 30 DIAS|PROTESTAR");
            var boleto = Processa().Boleto;
            Assert.Equal((1000m, 20m, 0.33m), (boleto.ValorTitulo, boleto.ValorMulta, boleto.ValorJurosDia));
            Assert.Equal((vencimento.AddDays(1), vencimento.AddDays(1)), (boleto.DataMulta, boleto.DataJuros));
            Assert.Equal("APÓS O VENCIMENTO COBRAR MULTA DE R$ 20,00. COBRAR JUROS DE R$ 0,33 POR DIA DE ATRASO.\r\nNAO RECEBER APOS 30 DIAS\r\nPROTESTAR\r\n",
                boleto.MensagemInstrucoesCaixa);
        }
    }
}
