using System;
using System.Windows.Data;
using System.Globalization;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorMeioDePagamentotPagNfe : IValueConverter
    {
        /// <summary>
        /// Maps an internal payment-method code to the NF-e tPag code. Null gives "", text that
        /// does not parse becomes 0, and unlisted codes give "??".
        /// </summary>
        public object Convert(object value, Type targetType,
                object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            string meioPagamento = "??";

            short codigoVenda = 0;
            short.TryParse(value.ToString(), out codigoVenda);

            // Several internal codes can share one tPag, for example 1, 7 and 12 all give "01".
            // The numbers are fiscal codes and do not follow the internal numbering, for example
            // 21 gives "17" and 15 gives "20".
            switch (codigoVenda)
            {
                case 1:
                case 7:
                case 12:
                    meioPagamento = "01"; // Dinheiro
                    break;

                case 4:
                case 5:
                    meioPagamento = "02"; // Cheque
                    break;

                case 3:
                case 20:
                    meioPagamento = "03"; // CARTAO DE CREDITO
                    break;

                case 2:
                case 19:
                    meioPagamento = "04"; // CARTAO DE DEBITO
                    break;

                case 6:
                    meioPagamento = "05"; // Crediário Loja
                    break;

                case 17:
                    meioPagamento = "15"; // Boleto Bancario
                    break;

                case 13:
                    meioPagamento = "16"; // Depósito Bancário
                    break;

                case 21: // PIX QRCODE
                    meioPagamento = "17"; // Pix Dinâmico
                    break;

                case 15:
                    meioPagamento = "20"; // Pix Estático
                    break;

                case 24:
                    meioPagamento = "18"; // Carteira digital
                    break;

                case 25:
                    meioPagamento = "19"; // CashBack, Programa de Fidelidade
                    break;

                case 9:
                case 14:
                    meioPagamento = "21"; // Crédito na Nota(Devolução)
                    break;

                case 22:
                    meioPagamento = "22"; // Pgto.eletrônico não integrado ao PDV
                    break;

                case 90:
                    meioPagamento = "90"; // Sem Pagamento
                    break;

                case 99:
                    meioPagamento = "99"; // Outros
                    break;

                // These codes are listed on purpose but produce no tPag, so they keep "??".
                case 8:
                case 10:
                case 11:
                case 16:
                case 18:
                case 23:
                    break;

            }
            return meioPagamento;

        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorMeioDePagamentoDescricaotPagNfe : IValueConverter
    {
        /// <summary>
        /// Gives a readable label for the same grouping that the tPag converter uses. Both switches
        /// must change together, or the label will stop matching the code that is emitted.
        /// </summary>
        public object Convert(object value, Type targetType,
                object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            string descricao = "??";

            short codigoVenda = 0;
            short.TryParse(value.ToString(), out codigoVenda);

            switch (codigoVenda)
            {
                case 1:
                case 7:
                case 12:
                    descricao = "Dinheiro"; // Dinheiro
                    break;

                case 4:
                case 5:
                    descricao = "Cheque"; // Cheque
                    break;

                case 3:
                case 20:
                    descricao = "Cartão de Crédito"; // CARTAO CREDITO
                    break;

                case 2:
                case 19:
                    descricao = "Cartão de Débito"; // CARTAO DEBITO
                    break;

                case 6:
                    descricao = "Crediário Loja"; // Crediário Loja
                    break;

                case 17:
                    descricao = "Boleto Bancario"; // Boleto Bancario
                    break;

                case 13:
                    descricao = "Depósito Bancário"; // Depósito Bancário
                    break;

                case 21: // PIX QRCODE
                    descricao = "Pix QrCode, Dinâmico"; // Pix Dinâmico
                    break;

                case 15:
                    descricao = "Pix Manual, Estático"; // Pix Estático
                    break;

                case 24:
                    descricao = "Carteira digital"; // Carteira digital
                    break;

                case 25:
                    descricao = "CashBack, Programa de Fidelidade"; // CashBack, Programa de Fidelidade
                    break;

                case 9:
                case 14:
                    descricao = "Credito Anterior, Devolução"; // Crédito na Nota(Devolução)
                    break;

                case 22:
                    descricao = "Pgto.Eletrônico não integrado(Falha de Hardware)"; // Pgto.eletrônico não integrado ao PDV
                    break;

                case 90:
                    descricao = "Sem Pagamento"; // Sem Pagamento
                    break;

                case 99:
                    descricao = "Outros"; // Outros
                    break;

                case 8:
                case 10:
                case 11:
                case 16:
                case 18:
                case 23:
                    break;

            }
            return descricao;

        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }



}
