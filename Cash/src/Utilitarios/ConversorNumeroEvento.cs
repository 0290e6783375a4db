/*
 * Converts between a payroll event's internal code (codi_evento) and its event number
 * (nume_evento) in cash_evento_folha_pagamento, so a field can show and accept the number while
 * the bound source holds the code. Convert finds the code and returns the number. ConvertBack
 * finds the number and returns the code, or null when the text is empty, not numeric or matches no
 * event.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(String), typeof(Int16))]
    public class ConversorNumeroEvento : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || String.IsNullOrEmpty(value.ToString()))
                return "";

            Int16 codigoEvento = 0;
            Int16.TryParse(value.ToString(), out codigoEvento);

            Int16 numeroEvento = 0;

            // Zero, negative or non-numeric input skips the query and returns 0. For example, "15"
            // finds event code 15 and returns its nume_evento, and a code with no event also
            // returns 0.
            if (codigoEvento > 0)
            {
                using (var contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
                {
                    var evento = (from p in
                                contexto.cash_evento_folha_pagamento
                                  where p.codi_evento == codigoEvento
                                  select p).FirstOrDefault<cash_evento_folha_pagamento>();

                    // The result is cast to Int16, so every non-empty input returns the same type.
                    numeroEvento = (Int16)(evento == null ? 0 : evento.nume_evento);
                }
            }

            return numeroEvento;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (String.IsNullOrEmpty(value.ToString()))
                return null;

            // Text that is not a number in the Int16 range gives null. The first event with a matching number
            // wins.
            Int16 numeroEventos;
            if (!Int16.TryParse(value.ToString(), out numeroEventos))
                return null;
            
			CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash);
            {
                var evento = (from p in contexto.cash_evento_folha_pagamento where p.nume_evento == numeroEventos select p).FirstOrDefault<cash_evento_folha_pagamento>();

                if (evento == null)
                    return null;

                return evento.codi_evento;
            }
        }
    }
}
