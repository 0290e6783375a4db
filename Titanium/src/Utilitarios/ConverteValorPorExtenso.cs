using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Valores em reais escritos por extenso, como nos recibos, duplicatas e cartas-frete.
    /// Ex.: 1.234,56 dá "mil duzentos e trinta e quatro reais e cinquenta e seis centavos".
    /// </summary>
    public static class ConverteValorPorExtenso
    {
        private static readonly string[] Unidades = { "", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove",
            "dez", "onze", "doze", "treze", "quatorze", "quinze", "dezesseis", "dezessete", "dezoito", "dezenove" };
        private static readonly string[] Dezenas = { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
        private static readonly string[] Centenas = { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos", "setecentos", "oitocentos", "novecentos" };
        private static readonly string[] EscalaSingular = { "", "mil", "milhão", "bilhão", "trilhão" };
        private static readonly string[] EscalaPlural = { "", "mil", "milhões", "bilhões", "trilhões" };

        /// <summary>
        /// O valor (o sinal é ignorado) arredondado aos centavos, por extenso. Zero dá "zero real".
        /// </summary>
        public static string MoedaPorExtenso(decimal valor)
        {
            valor = Math.Round(Math.Abs(valor), 2, MidpointRounding.AwayFromZero);
            var inteiro = (long)Math.Truncate(valor);
            var centavos = (int)((valor - inteiro) * 100);

            if (inteiro == 0 && centavos == 0)
                return "zero real";

            var partes = new List<string>();
            if (inteiro > 0)
            {
                var reais = Inteiro(inteiro);
                // Milhões redondos levam "de": "um milhão de reais".
                bool milhaoRedondo = inteiro >= 1000000 && inteiro % 1000000 == 0;
                partes.Add(reais + (milhaoRedondo ? " de" : "") + (inteiro == 1 ? " real" : " reais"));
            }
            if (centavos > 0)
                partes.Add(Centena(centavos) + (centavos == 1 ? " centavo" : " centavos"));
            return string.Join(" e ", partes);
        }

        // Número inteiro por extenso, em grupos de três algarismos.
        private static string Inteiro(long numero)
        {
            var grupos = new List<int>();
            for (; numero > 0; numero /= 1000) grupos.Add((int)(numero % 1000));

            // Os grupos seguem um após o outro; o último liga-se com "e" quando é menor que cem ou uma
            // centena redonda: "mil e duzentos", "um milhão e quinhentos mil", mas "mil duzentos e trinta".
            string resultado = "";
            for (int escala = grupos.Count - 1; escala >= 0; escala--)
            {
                int grupo = grupos[escala];
                if (grupo == 0) continue;
                string texto = escala == 1 && grupo == 1 ? "mil"
                    : Centena(grupo) + (escala == 0 ? "" : " " + (grupo == 1 ? EscalaSingular[escala] : EscalaPlural[escala]));
                bool ultimoGrupo = true;
                for (int menor = escala - 1; menor >= 0; menor--) if (grupos[menor] != 0) ultimoGrupo = false;
                if (resultado.Length > 0)
                    resultado += ultimoGrupo && (grupo < 100 || grupo % 100 == 0) ? " e " : " ";
                resultado += texto;
            }
            return resultado;
        }

        // 1 a 999 por extenso.
        private static string Centena(int numero)
        {
            if (numero == 100) return "cem";
            var partes = new List<string>();
            if (numero >= 100) partes.Add(Centenas[numero / 100]);
            int resto = numero % 100;
            if (resto >= 20)
            {
                partes.Add(Dezenas[resto / 10]);
                if (resto % 10 > 0) partes.Add(Unidades[resto % 10]);
            }
            else if (resto > 0)
                partes.Add(Unidades[resto]);
            return string.Join(" e ", partes);
        }
    }
}
