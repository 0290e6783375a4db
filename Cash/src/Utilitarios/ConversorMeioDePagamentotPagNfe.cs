/*
 * Two one-way converters map the application's payment-method codes to the NF-e tPag field. The
 * first yields the two-digit tPag code and the second yields a readable description. Both parse
 * the value as a short and run parallel switches that group several methods under one tPag entry.
 * A new method must therefore be added to both switches to keep code and description in step.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorMeioDePagamentotPagNfe : IValueConverter
    {
        public object Convert(object value, Type targetType,
                object parameter, CultureInfo culture)
        {
            // Null yields an empty string, which differs from the "??" given to unmapped codes.
            if (value == null) return "";

            string meioPagamento = "??";

            short codigoMeioPagamento = 0;
            // Text that does not parse leaves 0. Zero then runs through the switch like any code
            // and keeps "??" unless a case matches it.
            short.TryParse(value.ToString(), out codigoMeioPagamento);

            switch (codigoMeioPagamento)
            {
                // Vale haver and prepaid card are reported as cash, "01", together with plain
                // cash.
                case (short)TipoMeioDePagamento.Dinheiro:
                case (short)TipoMeioDePagamento.ValeHaver:
                case (short)TipoMeioDePagamento.CartaoPrePago:
                    meioPagamento = "01"; // Dinheiro
                    break;

                case (short)TipoMeioDePagamento.ChequeAVista:
                case (short)TipoMeioDePagamento.ChequeAPrazo:
                    meioPagamento = "02"; // Cheque
                    break;

                case (short)TipoMeioDePagamento.CartaoCreditoMaq:
                case (short)TipoMeioDePagamento.CartaoCreditoTef:
                    meioPagamento = "03"; // CARTAO DE CREDITO
                    break;

                case (short)TipoMeioDePagamento.CartaoDebitoMaq:
                case (short)TipoMeioDePagamento.CartaoDebitoTef:
                    meioPagamento = "04"; // CARTAO DE DEBITO
                    break;

                case (short)TipoMeioDePagamento.PrazoCrediario:
                    meioPagamento = "05"; // Crediário Loja
                    break;

                case (short)TipoMeioDePagamento.BoletoBancario:
                    meioPagamento = "15"; // Boleto Bancario
                    break;

                case (short)TipoMeioDePagamento.CreditoBancoCaixa:
                    meioPagamento = "16"; // Depósito Bancário
                    break;

                // Example: PixQrCode gives "17", while PixManual, handled next, gives "20".
                case (short)TipoMeioDePagamento.PixQrCode: // PIX QRCODE
                    meioPagamento = "17"; // Pix Dinâmico
                    break;

                case (short)TipoMeioDePagamento.PixManual:
                    meioPagamento = "20"; // Pix Estático
                    break;

                case (short)TipoMeioDePagamento.CarteiraDigital:
                    meioPagamento = "18"; // Carteira digital
                    break;

                case (short)TipoMeioDePagamento.CashBack:
                    meioPagamento = "19"; // CashBack, Programa de Fidelidade
                    break;

                // Returns and customer credit share "21".
                case (short)TipoMeioDePagamento.Devolucao:
                case (short)TipoMeioDePagamento.CreditoCliente:
                    meioPagamento = "21"; // Crédito na Nota(Devolução)
                    break;

                case (short)TipoMeioDePagamento.MeioEletrônicoNaointegrado:
                    meioPagamento = "22"; // Pgto.eletrônico não integrado ao PDV
                    break;

                case (short)TipoMeioDePagamento.SemPagamento:
                    meioPagamento = "90"; // Sem Pagamento
                    break;

                case (short)TipoMeioDePagamento.Outros:
                    meioPagamento = "99"; // Outros
                    break;

                // These methods, plus the bare numbers 18 and 23, are listed explicitly but leave
                // "??" unchanged, just like any unlisted code.
                case (short)TipoMeioDePagamento.ValeAlimentacao:
                case (short)TipoMeioDePagamento.ValePresente:
                case (short)TipoMeioDePagamento.ValeCombustivel:
                case (short)TipoMeioDePagamento.CreditoRecorrente:
                case 18:
                case 23:
                    break;

            }
            return meioPagamento;

        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Throwing here means these converters suit only one-way bindings.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Mirrors the grouping of the converter above, but returns labels instead of codes.
    /// </summary>
    [ValueConversion(typeof(string), typeof(short))]
    public class ConversorMeioDePagamentoDescricaotPagNfe : IValueConverter
    {
        public object Convert(object value, Type targetType,
                object parameter, CultureInfo culture)
        {
            // As above, null gives "" and any unmapped code gives "??".
            if (value == null) return "";

            string descricao = "??";

            short codigoMeioPagamento = 0;
            // As above, text that does not parse falls back to 0.
            short.TryParse(value.ToString(), out codigoMeioPagamento);

            switch (codigoMeioPagamento)
            {
                // Same grouping as code "01": cash, vale haver and prepaid card all read
                // "Dinheiro".
                case (short)TipoMeioDePagamento.Dinheiro:
                case (short)TipoMeioDePagamento.ValeHaver:
                case (short)TipoMeioDePagamento.CartaoPrePago:
                    descricao = "Dinheiro"; // Dinheiro
                    break;

                case (short)TipoMeioDePagamento.ChequeAVista:
                case (short)TipoMeioDePagamento.ChequeAPrazo:
                    descricao = "Cheque"; // Cheque
                    break;

                case (short)TipoMeioDePagamento.CartaoCreditoMaq:
                case (short)TipoMeioDePagamento.CartaoCreditoTef:
                    descricao = "Cartão de Crédito"; // CARTAO CREDITO
                    break;

                case (short)TipoMeioDePagamento.CartaoDebitoMaq:
                case (short)TipoMeioDePagamento.CartaoDebitoTef:
                    descricao = "Cartão de Débito"; // CARTAO DEBITO
                    break;

                case (short)TipoMeioDePagamento.PrazoCrediario:
                    descricao = "Crediário Loja"; // Crediário Loja
                    break;

                case (short)TipoMeioDePagamento.BoletoBancario:
                    descricao = "Boleto Bancario"; // Boleto Bancario
                    break;

                case (short)TipoMeioDePagamento.CreditoBancoCaixa:
                    descricao = "Depósito Bancário"; // Depósito Bancário
                    break;

                // Example: PixQrCode reads "Pix QrCode, Dinâmico", matching tPag "17" above.
                case (short)TipoMeioDePagamento.PixQrCode: // PIX QRCODE
                    descricao = "Pix QrCode, Dinâmico"; // Pix Dinâmico
                    break;

                case (short)TipoMeioDePagamento.PixManual:
                    descricao = "Pix Manual, Estático"; // Pix Estático
                    break;

                case (short)TipoMeioDePagamento.CarteiraDigital:
                    descricao = "Carteira digital"; // Carteira digital
                    break;

                case (short)TipoMeioDePagamento.CashBack:
                    descricao = "CashBack, Programa de Fidelidade"; // CashBack, Programa de Fidelidade
                    break;

                // Both cases read "Credito Anterior, Devolução", matching "21" above.
                case (short)TipoMeioDePagamento.Devolucao:
                case (short)TipoMeioDePagamento.CreditoCliente:
                    descricao = "Credito Anterior, Devolução"; // Crédito na Nota(Devolução)
                    break;

                case (short)TipoMeioDePagamento.MeioEletrônicoNaointegrado:
                    descricao = "Pgto.Eletrônico não integrado(Falha de Hardware)"; // Pgto.eletrônico não integrado ao PDV
                    break;

                case (short)TipoMeioDePagamento.SemPagamento:
                    descricao = "Sem Pagamento"; // Sem Pagamento
                    break;

                case (short)TipoMeioDePagamento.Outros:
                    descricao = "Outros"; // Outros
                    break;

                // This group matches the one above that keeps "??", so these codes show "??" here
                // as well.
                case (short)TipoMeioDePagamento.ValeAlimentacao:
                case (short)TipoMeioDePagamento.ValePresente:
                case (short)TipoMeioDePagamento.ValeCombustivel:
                case (short)TipoMeioDePagamento.CreditoRecorrente:
                case 18:
                case 23:
                    break;

            }
            return descricao;

        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // As above, only one-way bindings can use this converter.
            throw new NotSupportedException();
        }
    }



}
