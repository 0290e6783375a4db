/*
 * WPF value converters that turn a stored numeric key into display data read from the Cash
 * database. Each call opens a CashEntidades context with Titanium.Login.ConexaoStringCash. The
 * bank/cash converter maps both ways between an internal code and its reduced code. Every
 * receivable converter parses the bound value as an Int32 receivable code, loads the first
 * matching cash_conta_receber row and returns one of its columns. The receivable converters hand
 * the value back unchanged from ConvertBack, so they only work one way. Each conversion that gets
 * past the null and zero checks runs one query.
 */
using System;
using System.Windows.Data;
using System.Linq;
using Titanium.Utilitarios;
using Titanium;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Shows a bank/cash account by its reduced code instead of its internal Int16 code, and turns
    /// a typed reduced code back into the internal code.
    /// </summary>
    [ValueConversion(typeof(Int16), typeof(String))]
    public class ConversorBancoCaixaCodigoReduzido : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";
            // Int16.Parse throws on text that is not a number in the Int16 range, so the bound
            // value must already be a valid code; only null is handled before this point.
            Int16 codigo = Int16.Parse(value.ToString());
            cash_banco_caixa item;

            item = (from p in
                        new CashEntidades(Titanium.Login.ConexaoStringCash).cash_banco_caixa
                    where p.codi_banco_caixa == codigo
                    select p).FirstOrDefault<cash_banco_caixa>();

            // An unknown code falls back to the code itself, as an Int16 and not as text: code 7
            // with no matching row displays as 7.
            if (item != null)
                return item.nume_codigo_reduzido;
            else
                return codigo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return 0;
            string textoDigitado = value.ToString();
            cash_banco_caixa item;

            // The typed text is compared as a whole to the string column nume_codigo_reduzido,
            // with no trimming or padding.
            item = (from p in
                        new CashEntidades(Titanium.Login.ConexaoStringCash).cash_banco_caixa
                    where p.nume_codigo_reduzido == textoDigitado
                    select p).FirstOrDefault<cash_banco_caixa>();

            // No match yields 0 rather than an error, so an unknown reduced code is written back
            // to the source as 0.
            if (item != null)
                return item.codi_banco_caixa;
            else
                return 0;
        }
    }

    /// <summary>
    /// Shows nome_razao_social of the relationship linked to a receivable, found from the
    /// receivable's code.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(String))]
    public class ConversorNomeRelacionamentoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            // TryParse leaves 0 when it fails, so non-numeric text is treated like code 0 and
            // shown as empty text.
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            String nomeRelacionamento = "";

            using(var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if(contaReceber != null) {
                    // A receivable with no linked relationship shows as empty text; the related
                    // record is read here, before the using block disposes the context.
                    nomeRelacionamento = contaReceber.geral_relacionamento != null ? contaReceber.geral_relacionamento.nome_razao_social : "";
                }
            }

            return nomeRelacionamento;
        }

        /// <summary>
        /// Bindings that use this converter are in effect one-way: ConvertBack passes the edited
        /// value through without mapping it back to a code.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Looks up a receivable by its code and shows its issue date as short date text.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(String))]
    public class ConversorDataEmissaoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            String dataEmissaoContaReceber = "";

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if (contaReceber != null)
                {
                    // A receivable with no issue date shows as empty text.
                    dataEmissaoContaReceber = contaReceber.data_emissao.HasValue ? contaReceber.data_emissao.Value.ToShortDateString() : "";
                }
            }

            return dataEmissaoContaReceber;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Does the same lookup as the issue-date converter but returns the due date.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(String))]
    public class ConversorDataVencimentoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            String dataVencimentoContaReceber = "";

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if (contaReceber != null)
                {
                    // As with the issue date, a receivable with a null due date shows as empty
                    // text.
                    dataVencimentoContaReceber = contaReceber.data_vencimento.HasValue ? contaReceber.data_vencimento.Value.ToShortDateString() : "";
                }
            }

            return dataVencimentoContaReceber;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Returns the receivable's document value as a Decimal. A missing row or a null value gives 0,
    /// but a null or unparsable key gives empty text, so the result can be either type.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(Decimal))]
    public class ConversorValorDocumentoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            Decimal valorDocumentoContaReceber = 0;

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if (contaReceber != null)
                {
                    valorDocumentoContaReceber = contaReceber.valo_documento ?? 0;
                }
            }

            return valorDocumentoContaReceber;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Returns the stored nume_documento of the receivable, read inside the using block. A null,
    /// zero or unknown key gives empty text.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(Decimal))]
    public class ConversorNumeroDocumentoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if (contaReceber != null)
                {
                    return contaReceber.nume_documento;
                }
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Same lookup as the document-number converter, returning nume_boleto instead.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(Decimal))]
    public class ConversorNumeroBoletoContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            Int32 codigoContaReceber = 0;
            Int32.TryParse(value.ToString(), out codigoContaReceber);

            if (codigoContaReceber == 0)
                return "";

            using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                var contaReceber = (from p in
                                      contexto.cash_conta_receber
                                    where p.codi_conta_receber == codigoContaReceber
                                    select p).FirstOrDefault<cash_conta_receber>();

                if (contaReceber != null)
                {
                    return contaReceber.nume_boleto;
                }
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Returns the receivable's stat_marcada flag. A null, non-numeric, zero or negative key, or a
    /// missing row, gives false.
    /// </summary>
    [ValueConversion(typeof(Int32), typeof(Decimal))]
    public class ConversorStatusMarcadaContaReceber : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Int32 codigoContaReceber = 0;

            // Unlike the other receivable converters, this check also rejects negative codes
            // before any query. Because the && chain stops at the first failed test, TryParse runs
            // only on a non-null value.
            if (value != null && Int32.TryParse(value.ToString(), out codigoContaReceber) && codigoContaReceber > 0)
            {
                using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
                {
                    var contaReceber = (from p in
                                            contexto.cash_conta_receber
                                        where p.codi_conta_receber == codigoContaReceber
                                        select p).FirstOrDefault<cash_conta_receber>();

                    if (contaReceber != null)
                    {
                        return contaReceber.stat_marcada;
                    }
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

}
