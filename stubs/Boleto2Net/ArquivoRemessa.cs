// Stands in for Boleto2Net's remittance file (arquivo de remessa): the slips of a Boletos list written as a CNAB240 file
// (FEBRABAN: file header, batch header, segments P and Q per slip, batch and file trailers) or a CNAB400 file (header,
// one type-1 detail per slip, trailer), fixed-width records of 240 / 400 characters.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Boleto2Net
{
    public enum TipoArquivo { CNAB240, CNAB400 }

    public class ArquivoRemessa
    {
        readonly IBanco banco;
        readonly TipoArquivo tipo;
        readonly int numeroRemessa;

        public ArquivoRemessa(IBanco banco, TipoArquivo tipoArquivo, int numeroArquivoRemessa)
        {
            this.banco = banco;
            tipo = tipoArquivo;
            numeroRemessa = numeroArquivoRemessa;
        }

        /// <summary>The bank's own file name where it sets one (748: cedente, month code, day, .CRM); else empty.</summary>
        public string NomeArquivo =>
            banco.Codigo == 748 ? Banco.Direita(banco.Cedente.Codigo, 5) + "123456789OND"[DateTime.Today.Month - 1] + DateTime.Today.ToString("dd") + ".CRM" : "";

        static string N(object valor, int tamanho) => Banco.Direita(Convert.ToString(valor), tamanho);
        static string A(string texto, int tamanho) => (texto ?? "").ToUpperInvariant().PadRight(tamanho).Substring(0, tamanho);
        static string V(decimal valor, int tamanho) => N(((long)Math.Round(valor * 100)).ToString(), tamanho);
        static string D(DateTime data, string formato) => data == DateTime.MinValue ? new string('0', formato.Length) : data.ToString(formato);

        public void GerarArquivoRemessa(Boletos boletos, Stream arquivo)
        {
            var ced = banco.Cedente;
            var conta = ced.ContaBancaria;
            var tipoInscricao = Banco.Numeros(ced.CPFCNPJ).Length == 14 ? "2" : "1";
            var linhas = new System.Collections.Generic.List<string>();
            var hoje = DateTime.Now;
            if (tipo == TipoArquivo.CNAB240)
            {
                var b = N(banco.Codigo, 3);
                var contaCompleta = N(conta.Agencia, 5) + A(conta.DigitoAgencia, 1) + N(conta.Conta, 12) + A(conta.DigitoConta, 1) + " ";
                linhas.Add(b + "0000" + "0" + A("", 9) + tipoInscricao + N(ced.CPFCNPJ, 14) + A(ced.Codigo, 20) + contaCompleta + A(ced.Nome, 30)
                           + A("", 30) + A("", 10) + "1" + hoje.ToString("ddMMyyyyHHmmss") + N(numeroRemessa, 6) + "084" + "00000" + A("", 69));
                linhas.Add(b + "0001" + "1" + "R" + "01" + "  " + "042" + " " + tipoInscricao + "0" + N(ced.CPFCNPJ, 14) + A(ced.Codigo, 20) + contaCompleta
                           + A(ced.Nome, 30) + A("", 80) + N(numeroRemessa, 8) + hoje.ToString("ddMMyyyy") + "00000000" + A("", 33));
                var registro = 0;
                foreach (var bol in boletos)
                {
                    linhas.Add(b + "0001" + "3" + N(++registro, 5) + "P" + " " + "01" + contaCompleta + A(bol.NossoNumero + bol.NossoNumeroDV, 20)
                               + A(conta.CarteiraPadrao, 1) + "1" + "1" + "2" + "2" + A(bol.NumeroDocumento, 15) + D(bol.DataVencimento, "ddMMyyyy") + V(bol.ValorTitulo, 15)
                               + "00000" + " " + "02" + A(bol.Aceite, 1) + D(bol.DataEmissao, "ddMMyyyy") + (bol.ValorJurosDia > 0 ? "1" : "3") + D(bol.DataJuros, "ddMMyyyy")
                               + V(bol.ValorJurosDia, 15) + (bol.ValorDesconto > 0 ? "1" : "0") + D(bol.ValorDesconto > 0 ? bol.DataDesconto : DateTime.MinValue, "ddMMyyyy")
                               + V(bol.ValorDesconto, 15) + V(0, 15) + V(0, 15) + A(bol.NumeroControleParticipante, 25) + "3" + "00" + "0" + "000" + "09" + N(0, 10) + " ");
                    var sac = bol.Sacado;
                    linhas.Add(b + "0001" + "3" + N(++registro, 5) + "Q" + " " + "01" + (Banco.Numeros(sac.CPFCNPJ).Length == 14 ? "2" : "1") + N(sac.CPFCNPJ, 15)
                               + A(sac.Nome, 40) + A(sac.Endereco?.LogradouroEndereco + " " + sac.Endereco?.LogradouroNumero, 40) + A(sac.Endereco?.Bairro, 15)
                               + N(sac.Endereco?.CEP, 8) + A(sac.Endereco?.Cidade, 15) + A(sac.Endereco?.UF, 2) + "0" + N(0, 15) + A("", 40) + "000" + A("", 20) + A("", 8));
                }
                linhas.Add(b + "0001" + "5" + A("", 9) + N(registro + 2, 6) + A("", 217));
                linhas.Add(b + "9999" + "9" + A("", 9) + "000001" + N(registro + 4, 6) + "000000" + A("", 205));
            }
            else
            {
                linhas.Add("0" + "1" + "REMESSA" + "01" + A("COBRANCA", 15) + N(ced.Codigo, 20) + A(ced.Nome, 30) + N(banco.Codigo, 3) + A("", 15)
                           + hoje.ToString("ddMMyy") + A("", 8) + "MX" + N(numeroRemessa, 7) + A("", 277) + "000001");
                var sequencia = 1;
                foreach (var bol in boletos)
                {
                    var sac = bol.Sacado;
                    linhas.Add("1" + N(0, 5) + " " + N(0, 5) + N(0, 7) + " " + "0" + N(conta.CarteiraPadrao, 3) + N(conta.Agencia, 5) + N(conta.Conta, 7) + A(conta.DigitoConta, 1)
                               + A(bol.NumeroControleParticipante, 25) + "000" + (bol.PercentualMulta > 0 ? "2" : "0") + V(bol.PercentualMulta, 4)
                               + N(bol.NossoNumero, 11) + A(bol.NossoNumeroDV, 1) + N(0, 10) + "2" + "N" + A("", 10) + " " + "0" + "  " + "01"
                               + A(bol.NumeroDocumento, 10) + D(bol.DataVencimento, "ddMMyy") + V(bol.ValorTitulo, 13) + "000" + "00000" + "01" + A(bol.Aceite, 1)
                               + D(bol.DataEmissao, "ddMMyy") + "00" + "00" + V(bol.ValorJurosDia, 13) + D(bol.ValorDesconto > 0 ? bol.DataDesconto : DateTime.MinValue, "ddMMyy")
                               + V(bol.ValorDesconto, 13) + V(0, 13) + V(0, 13) + (Banco.Numeros(sac.CPFCNPJ).Length == 14 ? "02" : "01") + N(sac.CPFCNPJ, 14)
                               + A(sac.Nome, 40) + A(sac.Endereco?.LogradouroEndereco + " " + sac.Endereco?.LogradouroNumero, 40) + A("", 12) + N(sac.Endereco?.CEP, 8)
                               + A("", 60) + N(++sequencia, 6));
                }
                linhas.Add("9" + A("", 393) + N(++sequencia, 6));
            }
            var bytes = Encoding.ASCII.GetBytes(string.Concat(linhas.Select(l => l + "\r\n")));
            arquivo.Write(bytes, 0, bytes.Length);
        }
    }
}
