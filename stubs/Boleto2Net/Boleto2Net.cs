// Stands in for the Boleto2Net bank-slip library (not served by NuGet): the members Cash calls. The nosso numero
// check digit, the barcode (44 digits) and the typeable line (linha digitavel) follow the FEBRABAN layout, with the
// free field (campo livre) of the banks the callers handle: 001, 237, 341 and 748.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Boleto2Net
{
    public enum TipoCarteira { CarteiraCobrancaSimples }
    public enum TipoFormaCadastramento { ComRegistro, SemRegistro }
    public enum TipoImpressaoBoleto { Banco, Empresa }
    public enum TipoDocumento { Tradicional, Escritural }
    public enum TipoEspecieDocumento { DM, DS, NP, RC }

    public class Endereco
    {
        public string LogradouroEndereco { get; set; }
        public string LogradouroNumero { get; set; }
        public string LogradouroComplemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public override string ToString() =>
            string.Join(", ", new[] { LogradouroEndereco, LogradouroNumero, LogradouroComplemento, Bairro }.Where(p => !string.IsNullOrEmpty(p)))
            + " - " + Cidade + "/" + UF + " CEP " + CEP;
    }

    public class ContaBancaria
    {
        public string Agencia { get; set; }
        public string DigitoAgencia { get; set; }
        public string OperacaoConta { get; set; }
        public string Conta { get; set; }
        public string DigitoConta { get; set; }
        public string CarteiraPadrao { get; set; }
        public string VariacaoCarteiraPadrao { get; set; }
        public TipoCarteira TipoCarteiraPadrao { get; set; }
        public TipoFormaCadastramento TipoFormaCadastramento { get; set; }
        public TipoImpressaoBoleto TipoImpressaoBoleto { get; set; }
        public TipoDocumento TipoDocumento { get; set; }
    }

    public class Cedente
    {
        public string CPFCNPJ { get; set; }
        public string Nome { get; set; }
        public string Observacoes { get; set; }
        public ContaBancaria ContaBancaria { get; set; }
        public string Codigo { get; set; }
        public string CodigoDV { get; set; }
        public string CodigoTransmissao { get; set; }
        public Endereco Endereco { get; set; }
        public string CodigoFormatado { get; set; }
    }

    public class Sacado
    {
        public string CPFCNPJ { get; set; }
        public string Nome { get; set; }
        public string Observacoes { get; set; }
        public Endereco Endereco { get; set; }
    }

    public interface IBanco
    {
        int Codigo { get; }
        string Digito { get; }
        Cedente Cedente { get; set; }
        void FormataCedente();
        void FormataNossoNumero(Boleto boleto);
        string FormataCampoLivre(Boleto boleto);
    }

    /// <summary>A bank by its COMPE code; the nosso numero and the free field are the bank's own.</summary>
    public class Banco : IBanco
    {
        public int Codigo { get; private set; }
        public string Digito => Modulo11Febraban(Codigo.ToString("000"), 9, 0).ToString();
        public Cedente Cedente { get; set; }

        public static IBanco Instancia(short codigoBanco)
        {
            if (!new short[] { 1, 237, 341, 748 }.Contains(codigoBanco))
                throw new NotImplementedException("Banco " + codigoBanco.ToString("000") + " não implementado.");
            return new Banco { Codigo = codigoBanco };
        }

        public void FormataCedente()
        {
            var conta = Cedente?.ContaBancaria ?? throw new Exception("Conta bancária do cedente não informada.");
            if (string.IsNullOrEmpty(conta.Agencia) || string.IsNullOrEmpty(conta.Conta) || string.IsNullOrEmpty(conta.CarteiraPadrao))
                throw new Exception("Agência, conta e carteira do cedente são obrigatórias.");
            Cedente.CodigoFormatado = Codigo == 748
                ? conta.Agencia + "." + Posto + "." + Cedente.Codigo
                : conta.Agencia + (string.IsNullOrEmpty(conta.DigitoAgencia) ? "" : "-" + conta.DigitoAgencia) + " / " + conta.Conta + "-" + conta.DigitoConta;
        }

        string Posto => Numeros(Cedente.ContaBancaria.OperacaoConta).PadLeft(2, '0');

        public void FormataNossoNumero(Boleto b)
        {
            var conta = Cedente.ContaBancaria;
            var nn = Numeros(b.NossoNumero);
            switch (Codigo)
            {
                case 1: // convenio of 7 digits: convenio + 10-digit sequence, no check digit; else 6 + 5 with mod 11
                    var convenio = Numeros(Cedente.Codigo).TrimStart('0');
                    if (convenio.Length >= 7)
                    {
                        b.NossoNumero = convenio + Direita(nn, 10);
                        b.NossoNumeroDV = "";
                    }
                    else
                    {
                        b.NossoNumero = convenio.PadLeft(6, '0') + Direita(nn, 5);
                        var dv = 11 - Modulo11Soma(b.NossoNumero, 9) % 11;
                        b.NossoNumeroDV = dv == 10 ? "X" : dv == 11 ? "0" : dv.ToString();
                    }
                    b.NossoNumeroFormatado = b.NossoNumero + (b.NossoNumeroDV == "" ? "" : "-" + b.NossoNumeroDV);
                    break;
                case 237: // 11 digits, check digit mod 11 base 7 over carteira + nosso numero; remainder 1 gives "P"
                    b.NossoNumero = Direita(nn, 11);
                    var r = Modulo11Soma(Direita(conta.CarteiraPadrao, 2) + b.NossoNumero, 7) % 11;
                    b.NossoNumeroDV = r == 0 ? "0" : r == 1 ? "P" : (11 - r).ToString();
                    b.NossoNumeroFormatado = Direita(conta.CarteiraPadrao, 2) + "/" + b.NossoNumero + "-" + b.NossoNumeroDV;
                    break;
                case 341: // 8 digits, check digit mod 10 over agencia + conta + carteira + nosso numero
                    b.NossoNumero = Direita(nn, 8);
                    b.NossoNumeroDV = Modulo10(conta.Agencia + Direita(conta.Conta, 5) + Direita(conta.CarteiraPadrao, 3) + b.NossoNumero).ToString();
                    b.NossoNumeroFormatado = Direita(conta.CarteiraPadrao, 3) + "/" + b.NossoNumero + "-" + b.NossoNumeroDV;
                    break;
                case 748: // yy + byte 2 + 5-digit sequence, check digit mod 11 over agencia + posto + cedente + nosso numero
                    b.NossoNumero = nn.Length == 8 ? nn : b.DataEmissao.ToString("yy") + "2" + Direita(nn, 5);
                    b.NossoNumeroDV = Modulo11Febraban(conta.Agencia + Posto + Direita(Cedente.Codigo, 5) + b.NossoNumero, 9, 0).ToString();
                    b.NossoNumeroFormatado = b.NossoNumero.Substring(0, 2) + "/" + b.NossoNumero.Substring(2) + "-" + b.NossoNumeroDV;
                    break;
            }
        }

        public string FormataCampoLivre(Boleto b)
        {
            var conta = Cedente.ContaBancaria;
            switch (Codigo)
            {
                case 1:
                    return b.NossoNumero.Length == 17
                        ? "000000" + b.NossoNumero + Direita(conta.CarteiraPadrao, 2)
                        : b.NossoNumero + conta.Agencia + Direita(conta.Conta, 8) + Direita(conta.CarteiraPadrao, 2);
                case 237:
                    return conta.Agencia + Direita(conta.CarteiraPadrao, 2) + b.NossoNumero + Direita(conta.Conta, 7) + "0";
                case 341:
                    var agenciaConta = conta.Agencia + Direita(conta.Conta, 5);
                    return Direita(conta.CarteiraPadrao, 3) + b.NossoNumero + b.NossoNumeroDV + agenciaConta + Modulo10(agenciaConta) + "000";
                default: // 748: cobranca com registro (1), carteira 1, nosso numero + DV, cooperativa, posto, cedente, valor
                    var campo = "11" + b.NossoNumero + b.NossoNumeroDV + conta.Agencia + Posto + Direita(Cedente.Codigo, 5) + (b.ValorTitulo > 0 ? "1" : "0") + "0";
                    return campo + Modulo11Febraban(campo, 9, 0);
            }
        }

        internal static string Numeros(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());
        internal static string Direita(string s, int n) => Numeros(s).PadLeft(n, '0').Substring(Math.Max(0, Numeros(s).PadLeft(n, '0').Length - n));

        /// <summary>Weighted sum, weights 2..pesoMaximo from the right.</summary>
        internal static int Modulo11Soma(string numero, int pesoMaximo)
        {
            int soma = 0, peso = 2;
            for (var i = numero.Length - 1; i >= 0; i--)
            {
                soma += (numero[i] - '0') * peso;
                peso = peso == pesoMaximo ? 2 : peso + 1;
            }
            return soma;
        }

        /// <summary>11 minus the remainder; 10 and 11 become the given digit.</summary>
        internal static int Modulo11Febraban(string numero, int pesoMaximo, int seMaiorQueNove)
        {
            var dv = 11 - Modulo11Soma(numero, pesoMaximo) % 11;
            return dv > 9 ? seMaiorQueNove : dv;
        }

        /// <summary>Weights 2,1 from the right, digits of each product summed.</summary>
        internal static int Modulo10(string numero)
        {
            int soma = 0, peso = 2;
            for (var i = numero.Length - 1; i >= 0; i--)
            {
                var p = (numero[i] - '0') * peso;
                soma += p / 10 + p % 10;
                peso = 3 - peso;
            }
            return (10 - soma % 10) % 10;
        }
    }

    public class Boletos : List<Boleto>
    {
        public IBanco Banco { get; set; }
    }

    public class Boleto
    {
        public Boleto(IBanco banco) { Banco = banco; }

        public IBanco Banco { get; }
        public Sacado Sacado { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime DataProcessamento { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataEmissao { get; set; }
        public string CodigoOcorrencia { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroDV { get; set; }
        public string NossoNumeroFormatado { get; set; }
        public string NumeroControleParticipante { get; set; }
        public decimal ValorTitulo { get; set; }
        public string Aceite { get; set; }
        public TipoEspecieDocumento EspecieDocumento { get; set; }
        public DateTime DataDesconto { get; set; }
        public decimal ValorDesconto { get; set; }
        public string MensagemInstrucoesCaixa { get; set; }
        public DateTime DataMulta { get; set; }
        public decimal PercentualMulta { get; set; }
        public decimal ValorMulta { get; set; }
        public DateTime DataJuros { get; set; }
        public decimal PercentualJurosDia { get; set; }
        public decimal ValorJurosDia { get; set; }
        /// <summary>The 44-digit barcode.</summary>
        public string CodigoBarras { get; private set; }
        public string LinhaDigitavel { get; private set; }

        /// <summary>Checks the slip's data and works out the nosso numero digit, the barcode and the typeable line.</summary>
        public void ValidarDados()
        {
            if (Banco?.Cedente?.ContaBancaria == null) throw new Exception("Cedente / conta bancária não informados.");
            if (string.IsNullOrEmpty(Sacado?.Nome)) throw new Exception("Sacado não informado.");
            if (string.IsNullOrEmpty(Boleto2Net.Banco.Numeros(NossoNumero))) throw new Exception("Nosso Número não informado.");
            if (ValorTitulo <= 0 || ValorTitulo > 99999999.99M) throw new Exception("Valor do título inválido: " + ValorTitulo);
            if (DataVencimento < new DateTime(1997, 10, 7)) throw new Exception("Data de vencimento inválida.");

            Banco.FormataNossoNumero(this);
            var campoLivre = Banco.FormataCampoLivre(this);
            var fator = FatorVencimento(DataVencimento);
            var valor = ((long)Math.Round(ValorTitulo * 100)).ToString("0000000000");
            var semDv = Banco.Codigo.ToString("000") + "9" + fator + valor + campoLivre;
            var dv = Boleto2Net.Banco.Modulo11Febraban(semDv, 9, 1);
            if (dv == 0) dv = 1;
            CodigoBarras = semDv.Substring(0, 4) + dv + semDv.Substring(4);

            string Campo(string s) => s + Boleto2Net.Banco.Modulo10(s);
            var c1 = Campo(CodigoBarras.Substring(0, 4) + campoLivre.Substring(0, 5));
            var c2 = Campo(campoLivre.Substring(5, 10));
            var c3 = Campo(campoLivre.Substring(15, 10));
            LinhaDigitavel = c1.Substring(0, 5) + "." + c1.Substring(5) + " " + c2.Substring(0, 5) + "." + c2.Substring(5) + " "
                             + c3.Substring(0, 5) + "." + c3.Substring(5) + " " + dv + " " + fator + valor;
        }

        /// <summary>Days from 07/10/1997; after 9999 (21/02/2025) the count starts again at 1000.</summary>
        public static string FatorVencimento(DateTime vencimento)
        {
            var dias = (int)(vencimento.Date - new DateTime(1997, 10, 7)).TotalDays;
            if (dias > 9999) dias = (dias - 10000) % 9000 + 1000;
            return dias.ToString("0000");
        }
    }

    public class BoletoBancario
    {
        public Boleto Boleto { get; set; }
        public bool MostrarCodigoCarteira { get; set; }
        public bool MostrarEnderecoCedente { get; set; }
        public bool MostrarComprovanteEntrega { get; set; }

        /// <summary>Writes the slip (payer's receipt and payment slip with the Interleaved 2 of 5 barcode) as HTML.</summary>
        public void MontaHtmlNoArquivoLocal(string caminho)
        {
            var b = Boleto;
            var ced = b.Banco.Cedente;
            var br = CultureInfo.GetCultureInfo("pt-BR");
            string L(string rotulo, string valor) => "<td><small>" + rotulo + "</small><br><b>" + Html(valor) + "</b></td>";
            var linhas = "<tr>" + L("Beneficiário", ced.Nome + " - " + ced.CPFCNPJ) + L("Agência / Código do Beneficiário", ced.CodigoFormatado)
                         + L("Vencimento", b.DataVencimento.ToString("dd/MM/yyyy")) + "</tr>"
                         + (MostrarEnderecoCedente ? "<tr>" + L("Endereço do Beneficiário", ced.Endereco?.ToString()) + "</tr>" : "")
                         + "<tr>" + L("Data do documento", b.DataEmissao.ToString("dd/MM/yyyy")) + L("Nº do Documento", b.NumeroDocumento)
                         + L("Espécie", b.EspecieDocumento.ToString()) + L("Aceite", b.Aceite) + L("Data processamento", b.DataProcessamento.ToString("dd/MM/yyyy"))
                         + L("Nosso Número", b.NossoNumeroFormatado) + "</tr>"
                         + "<tr>" + (MostrarCodigoCarteira ? L("Carteira", ced.ContaBancaria.CarteiraPadrao) : "")
                         + L("Valor do Documento", b.ValorTitulo.ToString("N2", br)) + L("Desconto", b.ValorDesconto.ToString("N2", br)) + "</tr>"
                         + "<tr>" + L("Instruções", b.MensagemInstrucoesCaixa) + "</tr>"
                         + "<tr>" + L("Pagador", b.Sacado.Nome + " - " + b.Sacado.CPFCNPJ + " - " + b.Sacado.Endereco) + "</tr>";
            var banco = b.Banco.Codigo.ToString("000") + "-" + b.Banco.Digito;
            var html = "<html><head><meta charset=\"utf-8\"></head><body>"
                       + (MostrarComprovanteEntrega ? "<h4>Comprovante de Entrega</h4><table border=\"1\">" + linhas + "</table><hr>" : "")
                       + "<h4>Recibo do Pagador</h4><p>" + banco + " | " + b.LinhaDigitavel + "</p><table border=\"1\">" + linhas + "</table>"
                       + "<p>Corte na linha pontilhada</p><hr style=\"border-style:dashed\">"
                       + "<p><b>" + banco + " | " + b.LinhaDigitavel + "</b></p><table border=\"1\">" + linhas + "</table>"
                       + "<div>" + CodigoBarrasHtml(b.CodigoBarras) + "</div><p>Autenticação mecânica</p></body></html>";
            File.WriteAllText(caminho, html, Encoding.UTF8);
        }

        static string Html(string s) => System.Net.WebUtility.HtmlEncode(s ?? "");

        /// <summary>Interleaved 2 of 5: digits in pairs, the first of each pair in the bars, the second in the spaces.</summary>
        static string CodigoBarrasHtml(string codigo)
        {
            var padroes = new[] { "nnwwn", "wnnnw", "nwnnw", "wwnnn", "nnwnw", "wnwnn", "nwwnn", "nnnww", "wnnwn", "nwnwn" };
            var sb = new StringBuilder();
            void Barra(bool preta, bool larga) =>
                sb.Append("<span style=\"display:inline-block;height:50px;width:" + (larga ? 3 : 1) + "px;background:" + (preta ? "#000" : "#fff") + "\"></span>");
            Barra(true, false); Barra(false, false); Barra(true, false); Barra(false, false);
            for (var i = 0; i + 1 < codigo.Length; i += 2)
            {
                string p1 = padroes[codigo[i] - '0'], p2 = padroes[codigo[i + 1] - '0'];
                for (var k = 0; k < 5; k++) { Barra(true, p1[k] == 'w'); Barra(false, p2[k] == 'w'); }
            }
            Barra(true, true); Barra(false, false); Barra(true, false);
            return sb.ToString();
        }
    }
}
