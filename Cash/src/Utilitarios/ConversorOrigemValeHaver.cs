using System;
using System.Globalization;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Origin of an issued vale-haver (tipo_origem_vale_haver, OrigemValeHaverEmitidoEnum) -> its description.
    /// </summary>
    public class ConversorOrigemValeHaver : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (System.Convert.ToInt32(value))
            {
                case (int)OrigemValeHaverEmitidoEnum.TrocoDeVenda: return "Troco de Venda";
                case (int)OrigemValeHaverEmitidoEnum.CreditoBancoCaixa: return "Crédito em Banco/Caixa";
                case (int)OrigemValeHaverEmitidoEnum.TrocoRecebimentoConta: return "Troco de Recebimento de Conta";
                case (int)OrigemValeHaverEmitidoEnum.ChequeRecebido: return "Cheque Recebido";
                case (int)OrigemValeHaverEmitidoEnum.EntradaDinheiroCaixaDiario: return "Caixa Diário";
                case (int)OrigemValeHaverEmitidoEnum.CartaoDebito: return "Cartão de Débito";
                case (int)OrigemValeHaverEmitidoEnum.CartaoCredito: return "Cartão de Crédito";
                case (int)OrigemValeHaverEmitidoEnum.RequisicaoCrediario: return "Requisição / Crediário";
                default: return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
