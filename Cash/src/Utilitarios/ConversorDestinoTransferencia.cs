using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Destination of a financial transfer: a received cheque (tipo_destino "H") by its number, otherwise the
    /// bank or cash account it credits (tipo_destino "C" current account, "D" cash book).
    /// </summary>
    [ValueConversion(typeof(cash_conta_corrente_transferencia), typeof(string))]
    public class ConversorDestinoTransferencia : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var transferencia = value as cash_conta_corrente_transferencia;
            if (transferencia == null) return "";
            if (transferencia.tipo_destino == "H")
                return "CHEQUE RECEBIDO " + transferencia.codi_cheque_recebido_destino;
            return new ConversorBancoCaixaNome().Convert(transferencia.cash_banco_caixa_destino, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
