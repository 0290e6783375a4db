/*
 * Two WPF binding converters over the CNAE table, each opening its own database context per call.
 * Forward, both take the numeric CNAE key: one shows the formatted CNAE number and the other its
 * description. Back, both work the same way, finding the row whose CNAE number equals the typed
 * text and returning its key, or 0 when none matches.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Titanium.Utilitarios
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorNumeroCnae : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The key is read through its text form, so a boxed short, an int or a numeric
                // string all work as long as the value fits a short.
                short codigo = short.Parse(value.ToString());
                fiscal_cnae objeto = contexto.fiscal_cnae.FirstOrDefault(p => p.codi_cnae == codigo);
                if (objeto != null)
                    return TrataString.FormataCnae(objeto.nume_cnae);
                return "";
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string codigo = value.ToString();
                // The match is exact on the stored number text, with no trimming or reformatting
                // of what was typed.
                fiscal_cnae objeto = contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == codigo);
                if (objeto != null)
                    return objeto.codi_cnae;
                // An unmatched entry yields 0 rather than null, so the bound key is set to 0.
                return 0;
            }
        }

    }


    [ValueConversion(typeof(int), typeof(string))]
    public class ConversorDescricaoCnae : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                short codigo = short.Parse(value.ToString());
                fiscal_cnae objeto = contexto.fiscal_cnae.FirstOrDefault(p => p.codi_cnae == codigo);
                if (objeto != null)
                    return objeto.desc_cnae;
                return "";
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            using (TitaniumEntidades contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Same reverse lookup as ConversorNumeroCnae: the typed text is matched exactly
                // against the stored CNAE number.
                string codigo = value.ToString();
                fiscal_cnae objeto = contexto.fiscal_cnae.FirstOrDefault(p => p.nume_cnae == codigo);
                if (objeto != null)
                    return objeto.codi_cnae;
                return 0;
            }

        }
    }

}
