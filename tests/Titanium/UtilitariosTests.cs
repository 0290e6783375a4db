using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.TitaniumBase
{
    // Titanium's validators and formatters that run without WPF (the ValidationRule/IValueConverter
    // classes need PresentationFramework, which Mono lacks).
    public class UtilitariosTests
    {
        public UtilitariosTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("529.982.247-35", false)]   // first check digit wrong
        [InlineData("111.111.111-11", false)]   // digits repeated, check digits "fit"
        [InlineData("", true)]                  // empty field is left to "required" checks
        public void Cpf(string cpf, bool valido)
        {
            Assert.Equal(valido, ValidaCPF.EhValido(cpf));
        }

        [Theory]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11.222.333/0001-91", false)]
        [InlineData("00.000.000/0000-00", false)]
        public void Cnpj(string cnpj, bool valido)
        {
            Assert.Equal(valido, ValidaCNPJ.EhValido(cnpj));
        }

        [Theory]
        [InlineData("65999998888", "(65)99999-8888")]   // mobile: 9 after the area code
        [InlineData("0653333-4444", "(65)3333-4444")]   // trunk zero dropped before counting
        [InlineData("33334444", "3333-4444")]           // no area code
        [InlineData("1234", "1234")]                    // too short: as typed
        public void Telefone(string entrada, string esperado)
        {
            Assert.Equal(esperado, entrada.FormataTelefone());
        }

        [Fact]
        public void CepEPlaca()
        {
            Assert.Equal("78.000-123", "78000123".FormataCep());
            Assert.Equal("ABC-1234", "ABC1234".FormataPlacaVeiculo());
        }

        [Fact]
        public void CepIncompleto()
        {
            Assert.Equal("78.00-", "7800".FormataCep());
        }

        [Fact]
        public void RemoveAcentosConservaQuebraDeLinha()
        {
            Assert.Equal("Acao\nlinha", "Ação\nlinha".RemoveAcentos("\n"));
        }

        [Fact]
        public void Datas()
        {
            Assert.True("31/12/2020".EhDataValida());
            Assert.False("31/02/2020".EhDataValida());
            Assert.False("__/__/____".EhDataValida());
            Assert.True("__/__/____".EhDataValida(aceitaVazio: true));
            var amanha = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
            Assert.True(amanha.EhDataValida());
            Assert.False(amanha.EhDataValida(aceitaDataFutura: false));
        }

        [Fact]
        public void Valores()
        {
            Assert.Equal("1.234,50", 1234.5m.FormataDecimais(2));
            Assert.Equal("1.234,5", 1234.5m.FormataDecimais());
            Assert.Equal("10,00", 10m.FormataDecimais(9, 2));
            Assert.Equal("1.235", 1234.5m.FormataDecimais(0));
        }

        [Fact]
        public void CodigoDeBarrasEan()
        {
            Assert.True("7891234567895".VerificaDigitoEan());
            Assert.False("7891234567890".VerificaDigitoEan());
        }
        [Theory]
        [InlineData("1234.56", "mil duzentos e trinta e quatro reais e cinquenta e seis centavos")]
        [InlineData("1", "um real")]
        [InlineData("0", "zero real")]
        [InlineData("100", "cem reais")]
        [InlineData("1200", "mil e duzentos reais")]
        [InlineData("2000000", "dois milhões de reais")]
        public void ValorPorExtenso(string valor, string esperado)
        {
            Assert.Equal(esperado, ConverteValorPorExtenso.MoedaPorExtenso(decimal.Parse(valor, CultureInfo.InvariantCulture)));
        }
    }
}
