/*
 * Formats elapsed time as short Portuguese text: a clock between two instants, and an approximate
 * age up to today.
 */
using System;

namespace Titanium.Utilitarios {
    public static class GerenciadorTempo {
        public static String TempoDecorridoHhMmSs(DateTime horaInicio, DateTime horaFim) {
            double decorridoTotalSegundos = (horaFim - horaInicio).TotalSeconds;
            // For 3725 s, segundos is 5, decorridoMinutos 62, minutos 2 and horas 1, giving
            // "01h:02m:05s". Under a minute, the current culture's two-decimal form is used, e.g.
            // "42,50s".
            double segundos = decorridoTotalSegundos % 60;
            double decorridoMinutos = Math.Truncate(decorridoTotalSegundos / 60);
            double minutos = decorridoMinutos % 60;
            double horas = Math.Truncate(decorridoMinutos / 60);
            if (horas != 0) {
                return $"{horas:00h}:{minutos:00m}:{segundos:00s}";
            }

            if (minutos == 0)
                return $"{segundos:n2}" + "s";
            return $"{minutos:00m}:{segundos:00s}";

        }

        public static String TempoDecorridoAnosMesesDias(DateTime dataInicio) {
            int decorridoTotalDias = (DateTime.Today - dataInicio).Days;
            // A year is 365 days and a month 30 days. Integer division happens before the
            // conversion, so anos is already whole.
            decimal anos = Math.Truncate(Convert.ToDecimal(decorridoTotalDias / 365));


            int meses = 0;
            int dias;
            int resto = 0;
            int diasTotal = Math.DivRem(decorridoTotalDias, 365, out resto);
            // For example, 400 days leaves resto 35, so meses is 1 and dias is 5. A remainder of
            // 30 or less stays as days.
            if (resto > 30) {
                meses = (int)Math.Truncate(Convert.ToDecimal(resto / 30));
                Math.DivRem(resto - (meses * 30), 365, out dias);
            } else {
                dias = resto;
            }
            

            String retorno = "";
            retorno += anos > 1 ? anos.ToString() + " Anos" : anos == 1 ? "1 Ano " : "";
            if (anos > 0 && (meses == 0 && dias > 0))
                retorno += " e ";
            retorno += meses > 1 ? " " + meses.ToString() + " Meses " : meses == 1 ? " 1 Mês " : "";
            if (dias > 0 && meses > 0)
                retorno += " e ";
            retorno += dias > 1 ? dias.ToString() + " Dias " : dias == 1 ? "1 Dia " : "";
            // A start of today gives zero in all parts.
            if (anos + meses + dias == 0)
                retorno = "Menos de 1 dia de Vida";

            return retorno;
        }

    }
}
