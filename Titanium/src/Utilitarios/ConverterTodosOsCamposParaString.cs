/*
 * Holds WPF value converters that turn stored codes into display text. One maps a numeric system
 * code to a fixed product label. One numbers DataGrid rows starting at 1. Three look up a name
 * through a new TitaniumEntidades context built from Login.ConexaoStringTitanium, with a separate
 * fallback string for null input and for a missing record. No converter here builds a source value
 * from text: each ConvertBack returns its input unchanged.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Bindings through this converter run every value through Int16 parsing, so a null, text such
    /// as "abc", or a number out of Int16 range all end up as an empty string.
    /// </summary>
    [ValueConversion(typeof(Int16), typeof(String))]
    public class ConversorNomeSoftware : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return "";

            Int16 nomeSistema = 0;
            if (!Int16.TryParse(value.ToString(), out nomeSistema)) return "";

            // Codes 1 to 16 and 18 have labels; 17, zero, negatives and anything above 18 fall to
            // the default empty string. The order of cases 12 and 13 has no effect on a switch.
            switch (nomeSistema)
            {
                //TITANIUM
                case 1: return "Supra Titanium";
                case 2: return "Supra PDV Titanium";
                case 3: return "Sawer Titanium";
                case 4: return "G-Doc Titanium";
                case 5: return "Cash Titanium";
                case 6: return "Gourmet Titanium";
                case 7: return "Farm-S Titanium";
                case 8: return "Personal Titanium";
                case 9: return "MultiTaxi Titanium";
                case 10: return "Frota Titanium";
                case 11: return "Supra Plus";
                case 13: return "Sawer DOS";
                case 12: return "Cash DOS";
                case 14: return "Personal DOS";
                case 15: return "e-Park Titanium";
                case 16: return "ContaCerta Titanium";
                case 18: return "GpsFacil";
                default: return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Deriving from MarkupExtension lets XAML use this class inline as a converter, without
    /// declaring it as a resource first.
    /// </summary>
    public class ConversorIndiceLinha : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Shared by every XAML use and created on first use by ProvideValue.
        /// </summary>
        static ConversorIndiceLinha converter;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // Expects the DataGridRow itself as the bound value, not the row's data item.
            var dataGridRow = value as DataGridRow;
            // GetIndex is zero-based, so the first row shows 1. Any value that is not a
            // DataGridRow gives -1.
            if (dataGridRow != null)
                return (dataGridRow.GetIndex() + 1);
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;

        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Every XAML use gets the same instance, which is created the first time ProvideValue
            // runs.
            return converter ?? (converter = new ConversorIndiceLinha());
        }
    }




    [ValueConversion(typeof(Int16), typeof(string))]
    public class ConversorFuncionarioCodigoNome : IValueConverter
    {
        //Recebe um Objeto e Converte em para cada Tipo de Dado
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives "????", while a code with no matching employee gives "???", so
            // the two cases can be told apart on screen.
            if (value == null) return "????";
            // A new context is opened and disposed for each conversion, so every binding update
            // costs one database query.
            using (var entidades = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                Int16 codigo = 0;
                // The TryParse result is ignored: text that does not parse leaves codigo at 0. It
                // therefore gets the same fixed support label as a real code of 0.
                Int16.TryParse(value.ToString(), out codigo);
                if (codigo == 0)
                    return "SUPORTE VETRA INFORMATICA";
                geral_funcionario funcionario = entidades.geral_funcionario.FirstOrDefault(p => p.codi_funcionario == codigo);
                return funcionario != null ? funcionario.nome_funcionario : "???";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    [ValueConversion(typeof(Int16), typeof(string))]
    public class ConversorFuncionarioAtivoNomeRfid : IValueConverter
    {
        //Recebe um Objeto e Converte em para cada Tipo de Dado
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "???";
            using (var entidades = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var rfidCartao = value.ToString();
                // The status test passes when stat_funcionario is a substring of "AEV", so any one
                // of those three letters matches.
                geral_funcionario funcionario = entidades.geral_funcionario.FirstOrDefault(p => p.nume_rfid_funcionario == rfidCartao && "AEV".Contains(p.stat_funcionario));
                // When no employee matches, the card number itself is shown instead of a
                // placeholder.
                return funcionario == null ? rfidCartao : funcionario.nome_funcionario;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    [ValueConversion(typeof(Int16), typeof(string))]
    public class ConversorCategoriaImobilizado : IValueConverter
    {
        //Recebe um Objeto e Converte em para cada Tipo de Dado
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "???";
            using (var entidades = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // int.Parse throws FormatException on non-numeric text, so a bad value raises an
                // exception rather than producing a placeholder.
                var codigoCategoria = int.Parse(value.ToString());
                geral_categoria_imobilizado categoria = entidades.geral_categoria_imobilizado.FirstOrDefault(p => p.codi_categoria_imobilizado == codigoCategoria);
                // A missing category shows "????", while a null value shows "???".
                return categoria == null ? "????" : categoria.nome_categoria_imobilizado;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }





}
