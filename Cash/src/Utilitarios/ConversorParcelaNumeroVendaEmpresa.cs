/*
 * One-way converter that shows, for an installment key, the company-level number of the sale it
 * belongs to. It uses two lookups in one disposed context: first the installment by its key, then
 * the sale by the installment's sale key. Any miss along the way yields an empty string.
 * ConvertBack throws, so bindings using it must be one-way.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    public class ConversorParcelaNumeroVendaEmpresa: IValueConverter
    {
        public object Convert(object value, Type targetType,
                object parameter, CultureInfo culture)
        {
            // VALOR INVÁLIDO
            if (value == null || string.IsNullOrEmpty(value.ToString()))
                return "";
 
            // CONVERTE O VALOR
            int codigoVendaParcela = 0;
            // Text that does not parse leaves 0, which skips the database entirely.
            int.TryParse(value.ToString(), out codigoVendaParcela);

            if (codigoVendaParcela > 0)
            {
                using (CashEntidades contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    // An installment key with no matching row ends at the empty result below.
                    supra_venda_parcela parcelaExistente = contexto.supra_venda_parcela.FirstOrDefault(p => p.codi_venda_parcela == codigoVendaParcela);
                    if (parcelaExistente != null)
                    {
                        // Example: installment 57 points to sale 9, and if that sale's
                        // nume_venda_empresa is 1204, the result is "1204".
                        supra_venda vendaExistente = contexto.supra_venda.FirstOrDefault(p => p.codi_venda == parcelaExistente.codi_venda);
                        if (vendaExistente != null)
                        {
                            return vendaExistente.nume_venda_empresa.ToString();
                        }
                    }
                }
            }

            return ""; 
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Throwing here keeps this converter for one-way bindings only.
            throw new NotSupportedException();
        }
    }
}
