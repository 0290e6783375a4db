/*
 * A WPF ValidationRule that checks a typed state registration number against the check-digit rules
 * of the UF in AbreviacaoUf. Setting CodigoMunicipio looks the municipality up in the database and
 * copies its UF into AbreviacaoUf, so that property (or AbreviacaoUf itself) must be set before
 * Validate runs. Validate cuts the input down to digits, picks a branch by UF, rebuilds the
 * expected number from its leading digits plus freshly computed check digits, and accepts the
 * entry only when that rebuilt key equals the cleaned input. Empty input and input containing
 * ISENT are accepted at once, and a UF that no branch handles is rejected.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Binding rule whose outcome depends on the UF held in AbreviacaoUf when Validate is called,
    /// not only on the value being checked.
    /// </summary>
    public class ValidaInscricaoEstadual : ValidationRule
    {
        /// <summary>
        /// Backing value for CodigoMunicipio. It changes only when the database lookup in the
        /// setter finds a matching municipality.
        /// </summary>
        private short codigoMunicipio;

        /// <summary>
        /// Besides storing the code, the setter has a side effect: it switches AbreviacaoUf to the
        /// UF of that municipality, which changes the rule Validate applies.
        /// </summary>
        public short CodigoMunicipio
        {
            get { return codigoMunicipio; }
            set
            {
                // Each assignment opens a new TitaniumEntidades context with
                // Login.ConexaoStringTitanium and takes the first sistema_municipio row whose
                // codi_municipio equals the new value, so every set costs a database query.
                var municipio = new TitaniumEntidades(Login.ConexaoStringTitanium).sistema_municipio.FirstOrDefault(p => p.codi_municipio == value);
                // When no row matches, neither codigoMunicipio nor AbreviacaoUf is touched, so
                // both keep whatever they held before and the new code is silently not stored.
                if (municipio != null)
                {
                    AbreviacaoUf = municipio.esta_municipio;
                    codigoMunicipio = value;
                }
            }
        }
        /// <summary>
        /// Selects the branch in Validate after being upper-cased, and is echoed in the rejection
        /// message. It can also be set directly, bypassing the municipality lookup.
        /// </summary>
        public string AbreviacaoUf { get; set; }

        /// <summary>
        /// Returns a valid result when the cleaned digits match the key rebuilt by the UF branch,
        /// or when the entry is empty or marked ISENT; otherwise returns an invalid result with a
        /// message naming the UF.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Starts false and is set true only by a branch whose rebuilt key matches, so any path
            // that exits a case without a match ends in rejection.
            var validaInscricaoEstadual = false;
            string sCpo;
            string sAux;
            string sChave;
            string sInscricao;
            string sCampo;
            int iSoma = 0;
            int iDigito = 0;
            int iIndice;

            // sCpo starts empty on purpose: the BA and RN branches assign it only for certain
            // lengths and rely on the empty value to skip checking for every other length.
            sCpo = "";
            sChave = "";
            sInscricao = "";

            // A null value or one whose text is empty becomes an empty string, so the ISENT test
            // and the cleaning loop below never work on null.
            var valor = value != null && !string.IsNullOrEmpty(value.ToString()) ? value.ToString() : "";

            //Remove os caracteres inválidos
            if (valor.Contains("ISENT") || string.IsNullOrEmpty(valor)) return new ValidationResult(true, null);
            // Only digits and, for SP, a leading letter P are kept; punctuation such as dots, dashes
            // and slashes is dropped. The loop runs to the trimmed length but reads from the
            // untrimmed start, so leading spaces shorten the span that is scanned.
            for (iIndice = 1; iIndice <= valor.Trim().Length; iIndice++)
            {
                // IndexOf returns -1 when the character is absent, so adding 1 makes the test
                // "greater than zero" mean "found". A lowercase p also passes because of
                // OrdinalIgnoreCase and is stored in upper case.
                if (("0123456789P".IndexOf(valor.Substring(iIndice - 1, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0
                    && (!valor.Substring(iIndice - 1, 1).Equals("P", StringComparison.OrdinalIgnoreCase)
                        || (sInscricao.Length == 0 && string.Equals(AbreviacaoUf, "SP", StringComparison.OrdinalIgnoreCase))))
                    sInscricao += valor.Substring(iIndice - 1, 1).ToUpperInvariant();
            }

            // The switch uses the upper-case UF, so lower-case values set on AbreviacaoUf select
            // the same branch. Most branches pad the cleaned digits on the left with zeros to the
            // UF's length, take that many characters into sCpo, and compare the rebuilt key with
            // the padded sInscricao. PadLeft never shortens, so an entry with too many digits
            // keeps its full length and cannot equal the fixed-length key.
            switch (AbreviacaoUf.ToUpper())
            {
                // AC: only numbers whose first two digits are 01 are checked; any other prefix
                // leaves the flag false.
                case "AC":
                    {
                        // Padding to 11 digits means a short entry gains leading zeros, which for
                        // AC also changes whether the 01 prefix test passes.
                        sInscricao = sInscricao.PadLeft(11, '0');
                        sCpo = (sInscricao.Trim() + "00000000000").Substring(0, 11);
                        if (sCpo.Substring(0, 2) == "01")
                        {
                            iSoma = 0;
                            iDigito = 4;
                            // First pass: weights run 4, 3, 2 and then restart at 9 down to 2
                            // across all eleven digits, because the weight wraps from 1 back to 9.
                            for (iIndice = 1; iIndice <= 11; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                if (iDigito == 1) iDigito = 9;
                                iSoma += iPeso * iDigito;
                                iDigito -= 1;
                            }

                            // A remainder of 0 or 1 gives digit 0; any other remainder r gives 11
                            // - r. Only the last character of the result string is kept, which
                            // matters for no value here since 11 - r is at most 9.
                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            iSoma = 0;
                            // Second pass over twelve digits with weights 5, 4, 3, 2 and then 9
                            // down to 2. The key is the first twelve digits plus this digit,
                            // thirteen characters, so only a thirteen-digit entry can match it.
                            sCpo = (sInscricao.Trim() + "000000000000").Substring(0, 12);
                            iDigito = 5;
                            for (iIndice = 1; iIndice <= 12; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                if (iDigito == 1) iDigito = 9;
                                iSoma += iPeso * iDigito;
                                iDigito -= 1;
                            }

                            int iSub2 = iSoma % 11;
                            sCampo = (iSub2 < 2 ? "0" : Convert.ToString(11 - iSub2)).Substring(
                                (iSub2 < 2 ? "0" : Convert.ToString(11 - iSub2)).Length - 1);
                            // The comparison uses the input's own twelfth digit inside the key,
                            // and only the thirteenth character comes from the calculation above.
                            sChave = sCpo.Substring(0, 12) + sCampo;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // AL: nine digits, checked only when they start with 24.
                case "AL":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (sCpo.Substring(0, 2) == "24")
                        {
                            iSoma = 0;
                            iDigito = 9;
                            // Weights 9 down to 2 over the first eight digits.
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iSoma += iPeso * iDigito;
                                iDigito -= 1;
                            }

                            // The sum is multiplied by 10 before taking the remainder, and a
                            // remainder of 10 becomes digit 0. Example: 24000004 gives 2*9 + 4*8 +
                            // 4*2 = 58, times 10 is 580, 580 mod 11 is 8, so 240000048 passes.
                            iSoma *= 10;
                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 == 10 ? "0" : Convert.ToString(iSub1)).Substring(
                                (iSub1 == 10 ? "0" : Convert.ToString(iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // AM: nine digits with no prefix test; weights 9 down to 2 over the first eight.
                case "AM":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        iDigito = 9;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iSoma += iPeso * iDigito;
                            iDigito -= 1;
                        }

                        int iSub1 = iSoma % 11;
                        // A sum below 11 uses 11 minus the sum directly instead of the remainder
                        // rule. Example: 00000001 has sum 1*2 = 2, so the digit is 9 and 000000019
                        // passes.
                        if (iSoma < 11)
                            sAux = (11 - iSoma).ToString();
                        else
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                case "AP":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iDigito = 9;
                        // Only numbers starting with 03 are checked. The weights run 9 down to 2
                        // over the first eight digits, and the sum starts at 5 up to 03017000, at
                        // 9 up to 03019022 and at 0 above.
                        if (sCpo.Substring(0, 2) == "03")
                        {
                            sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                            // The first eight digits read as a number choose the starting sum; for
                            // example 03012345 becomes 3012345, which is at most 3017000, so the
                            // sum starts at 5.
                            int iFaixa = int.Parse(sCpo.Substring(0, 8));
                            iSoma = iFaixa <= 3017000 ? 5 : iFaixa <= 3019022 ? 9 : 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iSoma += iPeso * iDigito;
                                iDigito -= 1;
                            }

                            int iSub1 = iSoma % 11;
                            int iSub2 = 11 - iSub1;
                            // Only the last character of 11 - remainder is kept, so a remainder of
                            // 1 gives 10 and the digit 0. A remainder of 0 gives 1 in the middle
                            // range and 0 elsewhere.
                            sAux = iSub1 == 0 ? (iFaixa > 3017000 && iFaixa <= 3019022 ? "1" : "0") : Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                            // The key is the first eight digits of the input plus the computed
                            // digit, so the ninth digit of the entry is the only one actually
                            // tested.
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // BA: no padding is done. Eight-digit and nine-digit numbers follow different
                // rules, and any other length leaves sCpo empty so the entry is rejected.
                case "BA":
                    {
                        if (sInscricao.Length == 8)
                            sCpo = (sInscricao.Trim() + "00000000").Substring(0, 8);
                        else if (sInscricao.Length == 9)
                            sCpo = (sInscricao.Trim() + "00000000").Substring(0, 9);
                        if (!string.IsNullOrEmpty(sCpo))
                        {
                            // Eight digits starting with 0-5 or 8 use modulus 10. The last digit
                            // is checked first, from the first six digits; only if it matches is
                            // the seventh digit checked.
                            if (("0123458".IndexOf(sCpo.Substring(0, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0 && sCpo.Length == 8)
                            {
                                iSoma = 0;
                                for (iIndice = 1; iIndice <= 6; iIndice++)
                                {
                                    int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                    // The weight is set to 7 on the first pass only and then
                                    // counts down, so the first six digits get weights 7, 6, 5, 4,
                                    // 3, 2.
                                    if (iIndice == 1) iDigito = 7;
                                    iSoma += iPeso * iDigito;
                                    iDigito -= 1;
                                }

                                int iSub1 = iSoma % 10;
                                sCampo = (iSub1 == 0 ? "0" : Convert.ToString(10 - iSub1)).Substring(
                                    (iSub1 == 0 ? "0" : Convert.ToString(10 - iSub1)).Length - 1);
                                // The key is the first seven input digits plus the computed digit,
                                // so this step compares only the eighth digit. Example: 123456
                                // gives 7+12+15+16+15+12 = 77, remainder 7, digit 3.
                                sChave = sCpo.Substring(0, 7) + sCampo;
                                if (sChave == sInscricao) validaInscricaoEstadual = true;
                                if (validaInscricaoEstadual)
                                {
                                    iSoma = 0;
                                    iDigito = 0;
                                    for (iIndice = 1; iIndice <= 7; iIndice++)
                                    {
                                        int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                        // On the seventh step the weight of 2 is applied to the
                                        // eighth digit instead of the seventh, so the seventh
                                        // digit (the one being checked) is never part of its own
                                        // sum.
                                        if (iIndice == 7) iPeso = int.Parse(sCpo.Substring(iIndice, 1));
                                        if (iIndice == 1) iDigito = 8;
                                        iSoma += iPeso * iDigito;
                                        iDigito -= 1;
                                    }

                                    iSub1 = iSoma % 10;
                                    sAux = (iSub1 == 0 ? "0" : Convert.ToString(10 - iSub1)).Substring(
                                        (iSub1 == 0 ? "0" : Convert.ToString(10 - iSub1)).Length - 1);
                                    // The final key places the computed seventh digit between the
                                    // first six digits and the already checked eighth. Continuing
                                    // 123456 with last digit 3: 8+14+18+20+20+18 + 3*2 = 104,
                                    // remainder 4, digit 6, so 12345663 passes.
                                    sChave = sCpo.Substring(0, 6) + sAux + sCampo;
                                    validaInscricaoEstadual = sChave == sInscricao;
                                }
                            }
                            else if (("679".IndexOf(sCpo.Substring(0, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0 && sCpo.Length == 8)
                            {
                                iSoma = 0;
                                for (iIndice = 1; iIndice <= 6; iIndice++)
                                {
                                    int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                    if (iIndice == 1) iDigito = 7;
                                    iSoma += iPeso * iDigito;
                                    iDigito -= 1;
                                }

                                int iSub1 = iSoma % 11;
                                sCampo = (iSub1 == 0 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                    (iSub1 == 0 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                                sChave = sCpo.Substring(0, 7) + sCampo;
                                if (sChave == sInscricao) validaInscricaoEstadual = true;
                                if (validaInscricaoEstadual)
                                {
                                    iSoma = 0;
                                    iDigito = 0;
                                    for (iIndice = 1; iIndice <= 7; iIndice++)
                                    {
                                        int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                        if (iIndice == 7) iPeso = int.Parse(sCpo.Substring(iIndice, 1));
                                        if (iIndice == 1) iDigito = 8;
                                        iSoma += iPeso * iDigito;
                                        iDigito -= 1;
                                    }

                                    iSub1 = iSoma % 11;
                                    sAux = (iSub1 == 0 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                        (iSub1 == 0 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                                    sChave = sCpo.Substring(0, 6) + sAux + sCampo;
                                    validaInscricaoEstadual = sChave == sInscricao;
                                }
                            }
                            else if (("0123456789".IndexOf(sCpo.Substring(1, 1), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0 && sCpo.Length == 9)
                            {
                                // The second digit selects the modulus: 6, 7 or 9 use 11, the rest use 10.
                                int iModulo = ("679".IndexOf(sCpo.Substring(1, 1), StringComparison.Ordinal) + 1) > 0 ? 11 : 10;
                                iSoma = 0;
                                // The ninth digit is checked first, from digits one to seven with
                                // weights 8 down to 2, and the key compared is the first eight
                                // input digits plus this digit.
                                for (iIndice = 1; iIndice <= 7; iIndice++)
                                {
                                    int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                    if (iIndice == 1) iDigito = 8;
                                    iSoma += iPeso * iDigito;
                                    iDigito -= 1;
                                }

                                int iSub1 = iSoma % iModulo;
                                sCampo = (iSub1 == 0 ? "0" : Convert.ToString(iModulo - iSub1)).Substring(
                                    (iSub1 == 0 ? "0" : Convert.ToString(iModulo - iSub1)).Length - 1);
                                sChave = sCpo.Substring(0, 8) + sCampo;
                                if (sChave == sInscricao) validaInscricaoEstadual = true;
                                if (validaInscricaoEstadual)
                                {
                                    iSoma = 0;
                                    iDigito = 0;
                                    // Then the eighth digit is checked from digits one to seven
                                    // with weights 9 down to 3, with weight 2 applied to the ninth
                                    // digit in place of the eighth.
                                    for (iIndice = 1; iIndice <= 8; iIndice++)
                                    {
                                        int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                        if (iIndice == 8) iPeso = int.Parse(sCpo.Substring(iIndice, 1));
                                        if (iIndice == 1) iDigito = 9;
                                        iSoma += iPeso * iDigito;
                                        iDigito -= 1;
                                    }

                                    iSub1 = iSoma % iModulo;
                                    // The same modulus is used for the subtraction. Only the last
                                    // character is kept, so 11 minus a remainder of 1 gives "10"
                                    // and then "0".
                                    sAux = (iSub1 == 0 ? "0" : Convert.ToString(iModulo - iSub1)).Substring(
                                        (iSub1 == 0 ? "0" : Convert.ToString(iModulo - iSub1)).Length - 1);
                                    sChave = sCpo.Substring(0, 7) + sAux + sCampo;
                                    validaInscricaoEstadual = sChave == sInscricao;
                                }
                            }
                        }
                    }
                    break;
                // CE: nine digits, no prefix test; weights 9 down to 2 are computed as 10 minus
                // the position.
                case "CE":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        int iSub2 = 11 - iSub1;
                        // A result of 10 or 11 becomes 0. Example: 06000001 gives 6*8 + 1*2 = 50,
                        // 50 mod 11 is 6, 11 - 6 is 5, so 060000015 passes.
                        if (iSub2 > 9) iSub2 = 0;
                        sAux = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // DF: thirteen digits, checked only when they start with 073.
                case "DF":
                    {
                        sInscricao = sInscricao.PadLeft(13, '0');
                        sCpo = (sInscricao.Trim() + "0000000000000").Substring(0, 13);
                        if (sCpo.Substring(0, 3) == "073")
                        {
                            iSoma = 0;
                            iDigito = 2;
                            // Weights start at 2 on the eleventh digit and rise toward the first,
                            // going back to 2 after 9.
                            for (iIndice = 11; iIndice >= 1; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito > 9) iDigito = 2;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            // This key holds the first computed digit, but it is replaced below;
                            // the final comparison is built from the input's twelve digits plus
                            // the second digit.
                            sChave = sCpo.Substring(0, 11) + sAux;
                            iSoma = 0;
                            iDigito = 2;
                            // The second pass runs the same cycling weights over the first twelve
                            // digits of the input, starting with weight 2 on the twelfth.
                            for (iIndice = 12; iIndice >= 1; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito > 9) iDigito = 2;
                            }

                            int iSub2 = iSoma % 11;
                            sCampo = (iSub2 < 2 ? "0" : Convert.ToString(11 - iSub2)).Substring(
                                (iSub2 < 2 ? "0" : Convert.ToString(11 - iSub2)).Length - 1);
                            sChave = sCpo.Substring(0, 12) + sCampo;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // ES: nine digits, no prefix test; weights 9 down to 2, remainder 0 or 1 gives 0,
                // otherwise 11 minus the remainder.
                case "ES":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // GO: the first two digits must be 10, 11 or 15. The test looks them up in the
                // comma-separated text, and since only digits reach here, no other pair appears in
                // it.
                case "GO":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (("10,11,15".IndexOf(sCpo.Substring(0, 2), 0, StringComparison.OrdinalIgnoreCase) + 1) > 0)
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 11;
                            string sAux1;
                            // Remainder 0 gives 0, remainder r above 1 gives 11 - r, and remainder
                            // 1 depends on the number itself.
                            if (iSub1 == 0)
                                sAux1 = "0";
                            else if (iSub1 == 1)
                            {
                                // With remainder 1, the digit is 1 when the first eight digits as
                                // a number lie from 10103105 to 10119997 inclusive, and 0
                                // otherwise; for example 10110000 is in that span and gets 1.
                                int iNumIns = int.Parse(sCpo.Substring(0, 8));
                                sAux1 = (iNumIns >= 10103105 && iNumIns <= 10119997 ? "1" : "0").Substring(
                                    (iNumIns >= 10103105 && iNumIns <= 10119997 ? "1" : "0").Length - 1);
                            }
                            else
                                sAux1 = Convert.ToString(11 - iSub1).Substring(Convert.ToString(11 - iSub1).Length - 1);

                            sChave = sCpo.Substring(0, 8) + sAux1;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // MA: nine digits, checked only when they start with 12; weights 9 down to 2,
                // remainder 0 or 1 gives 0.
                case "MA":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (sCpo.Substring(0, 2) == "12")
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // MT: entries shorter than nine digits are rejected before padding; the rest are
                // padded to eleven digits.
                case "MT":
                    {
                        if (sInscricao.Length < 9) break;
                        sInscricao = sInscricao.PadLeft(11, '0');
                        sCpo = (sInscricao.Trim() + "0000000000").Substring(0, 10);
                        iSoma = 0;
                        iDigito = 2;
                        // Weights start at 2 on the tenth digit and rise toward the first, going
                        // back to 2 after 9; the key is those ten digits plus the computed digit.
                        for (iIndice = 10; iIndice >= 1; iIndice--)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= iDigito;
                            iSoma += iPeso;
                            iDigito++;
                            if (iDigito > 9) iDigito = 2;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 10) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // MS: nine digits, checked only when they start with 28; same weights and
                // remainder rule as MA.
                case "MS":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (sCpo.Substring(0, 2) == "28")
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // MG: thirteen digits with two check digits. The first is found by a digit-sum
                // rule, the second by a weighted modulus 11.
                case "MG":
                    {
                        sInscricao = sInscricao.PadLeft(13, '0');
                        sCpo = (sInscricao.Trim() + "0000000000000").Substring(0, 13);
                        // A working key is built by putting a 0 after the first three digits and
                        // keeping the next eight, giving twelve digits; the last two input digits
                        // are left out.
                        sChave = sCpo.Substring(0, 3) + "0" + sCpo.Substring(3, 8);
                        string sRetorno = "";
                        int iNum1;
                        int iNum2;
                        iIndice = 1;
                        // Digits in odd positions are multiplied by 1 and even positions by 2, and
                        // the products are joined as text so that a product such as 16 later
                        // counts as 1 + 6.
                        while (iIndice <= 12)
                        {
                            iNum1 = int.Parse(sChave.Substring(iIndice - 1, 1));
                            iNum2 = (iIndice == 1 || iIndice == 3 || iIndice == 5 || iIndice == 7 || iIndice == 9 ||
                                     iIndice == 11
                                ? 1
                                : 2);
                            iNum1 *= iNum2;
                            sRetorno += iNum1.ToString();
                            iIndice++;
                        }

                        iSoma = 0;
                        for (int i = 0; i < sRetorno.Length; i++)
                        {
                            iSoma += int.Parse(sRetorno.Substring(i, 1));
                        }

                        string sRes = iSoma.ToString();
                        // The digit is the distance from the digit-sum up to the next multiple of
                        // ten. Example: a sum of 27 gives 30, so the digit is 3; a sum of 40 gives
                        // 50, a distance of 10, which becomes 0.
                        int iSub1 = iSoma + (10 - int.Parse(sRes.Substring(sRes.Length - 1, 1)));
                        sAux = (iSub1 - iSoma > 9) ? "0" : (iSub1 - iSoma).ToString();
                        string sIns = sCpo.Substring(0, 11) + sAux;
                        // The rebuilt first eleven digits plus this digit are compared with the
                        // first twelve digits of the input, and only a match allows the second
                        // check.
                        if (sIns == sInscricao.Substring(0, 12))
                            validaInscricaoEstadual = true;
                        if (validaInscricaoEstadual)
                        {
                            iSoma = 0;
                            iDigito = 2;
                            // The first twelve digits get weights 2 to 11 from the right, and the
                            // weight returns to 2 after 11, so the first two digits get 2 and 3.
                            for (iIndice = 11; iIndice >= 0; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice, 1));
                                if (iDigito > 11) iDigito = 2;
                                iSoma += iPeso * iDigito;
                                iDigito++;
                            }

                            int iSub2 = iSoma % 11;
                            // Remainders of 0 and 1 are forced to 11, so the digit is 0.
                            if (iSub2 < 2) iSub2 = 11;
                            sCampo = (11 - iSub2).ToString();
                            sChave = sCpo.Substring(0, 12) + sCampo;
                            validaInscricaoEstadual = sChave == sInscricao;
                        }
                    }
                    break;
                // PA: nine digits, checked only when they start with 15; same weights and
                // remainder rule as MA.
                case "PA":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (sCpo.Substring(0, 2) == "15")
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // PB: nine digits, no prefix test; same rule as CE, where 10 or 11 becomes 0.
                case "PB":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        int iSub2 = 11 - iSub1;
                        if (iSub2 > 9) iSub2 = 0;
                        sAux = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // PE: padded to nine digits, then extended with zeros to fourteen characters, so
                // the positions read below always exist.
                case "PE":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "00000000000000").Substring(0, 14);
                        iSoma = 0;
                        iDigito = 2;
                        // The eighth digit is checked first from the first seven, with weights 2
                        // to 8 from the right, and only the first eight input digits are compared.
                        for (iIndice = 7; iIndice >= 1; iIndice--)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= iDigito;
                            iSoma += iPeso;
                            iDigito++;
                            if (iDigito > 9) iDigito = 2;
                        }

                        int iSub1 = iSoma % 11;
                        int iSub2 = 11 - iSub1;
                        // A result of 10 or 11 becomes digit 0.
                        if (iSub2 > 9) iSub2 = 0;
                        sAux = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                        sChave = sCpo.Substring(0, 7) + sAux;
                        if (sChave == sInscricao.Substring(0, 8)) validaInscricaoEstadual = true;
                        if (validaInscricaoEstadual)
                        {
                            iSoma = 0;
                            iDigito = 2;
                            // The ninth digit is then computed from the first eight digits, with
                            // weights 2 to 9 from the right, and the nine-digit key must equal the
                            // whole input.
                            for (iIndice = 8; iIndice >= 1; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito > 9) iDigito = 2;
                            }

                            iSub1 = iSoma % 11;
                            iSub2 = 11 - iSub1;
                            if (iSub2 > 9) iSub2 = 0;
                            sCampo = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sCampo;
                            validaInscricaoEstadual = sChave == sInscricao;
                        }
                    }
                    break;
                case "PI":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // PR: ten digits. Weights cycle 2 to 7 from the right, going back to 2 after 7,
                // and remainder 0 or 1 gives 0.
                case "PR":
                    {
                        sInscricao = sInscricao.PadLeft(10, '0');
                        sCpo = (sInscricao.Trim() + "0000000000").Substring(0, 10);
                        iSoma = 0;
                        iDigito = 2;
                        for (iIndice = 8; iIndice >= 1; iIndice--)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= iDigito;
                            iSoma += iPeso;
                            iDigito++;
                            if (iDigito > 7) iDigito = 2;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        // The computed ninth digit is joined to the first eight, and the next pass
                        // reads this key, not the input, so the second digit depends on the first
                        // computed one.
                        sChave = sCpo.Substring(0, 8) + sAux;
                        iSoma = 0;
                        iDigito = 2;
                        // Example: 12345678 gives sum 138, remainder 6, digit 5; then 123456785
                        // gives sum 166, remainder 1, digit 0, so 1234567850 passes.
                        for (iIndice = 9; iIndice >= 1; iIndice--)
                        {
                            int iPeso = int.Parse(sChave.Substring(iIndice - 1, 1));
                            iPeso *= iDigito;
                            iSoma += iPeso;
                            iDigito++;
                            if (iDigito > 7) iDigito = 2;
                        }

                        iSub1 = iSoma % 11;
                        sCampo = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sChave + sCampo;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // RJ: eight digits, no prefix test. The first seven get weights 2 to 7 from the
                // right and then 2 again for the first digit; remainder 0 or 1 gives 0.
                case "RJ":
                    {
                        sInscricao = sInscricao.PadLeft(8, '0');
                        sCpo = (sInscricao.Trim() + "00000000").Substring(0, 8);
                        iSoma = 0;
                        iDigito = 2;
                        for (iIndice = 7; iIndice >= 1; iIndice--)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= iDigito;
                            iSoma += iPeso;
                            iDigito++;
                            if (iDigito > 7) iDigito = 2;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 7) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                case "RN":
                    {
                        // Only 9 or 10 digits are handled. Any other length leaves sCpo empty, and
                        // the entry is rejected.
                        if (sInscricao.Length == 9)
                            sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        else if (sInscricao.Length == 10)
                            sCpo = (sInscricao.Trim() + "000000000").Substring(0, 10);

                        // A nine-digit RN number is checked only when it starts with 20; any other
                        // nine-digit number goes to the else branch, fails its length test and is
                        // rejected.
                        if (sCpo.Length == 9 && sCpo.Substring(0, 2) == "20")
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            // As in AL, the sum is multiplied by 10 before the remainder, and a
                            // remainder of 10 becomes 0.
                            iSoma *= 10;
                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 > 9 ? "0" : Convert.ToString(iSub1)).Substring(
                                (iSub1 > 9 ? "0" : Convert.ToString(iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                        else
                        {
                            // Ten-digit numbers have no prefix test; weights 10 down to 2 cover
                            // the first nine digits.
                            if (sCpo.Length == 10)
                            {
                                iSoma = 0;
                                for (iIndice = 1; iIndice <= 9; iIndice++)
                                {
                                    int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                    iPeso *= (11 - iIndice);
                                    iSoma += iPeso;
                                }

                                iSoma *= 10;
                                int iSub1 = iSoma % 11;
                                // The remainder never exceeds 10, so the condition here keeps the
                                // remainder's text, and a remainder of 10 gives "10", trimmed to
                                // its last character 0.
                                sAux = (iSub1 > 10 ? "0" : Convert.ToString(iSub1)).Substring(
                                    (iSub1 > 10 ? "0" : Convert.ToString(iSub1)).Length - 1);
                                sChave = sCpo.Substring(0, 9) + sAux;
                                if (sChave == sInscricao) validaInscricaoEstadual = true;
                            }
                        }
                    }
                    break;
                // RO: padded to fourteen digits, and only the last digit is compared, not a
                // rebuilt key.
                case "RO":
                    {
                        int iPeso;
                        // Weights start at 6 and count down to 2, then restart at 9, giving 6, 5,
                        // 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 over the first thirteen digits.
                        int iIncremento = 6;
                        sInscricao = sInscricao.PadLeft(14, '0');
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 13; iIndice++)
                        {
                            iPeso = int.Parse(sInscricao.Substring(iIndice - 1, 1)) * iIncremento;
                            iSoma += iPeso;
                            iIncremento--;
                            if (iIncremento < 2) iIncremento = 9;
                        }

                        int iSub1 = iSoma % 11;
                        int iSub2 = 11 - iSub1;
                        // Results of 10 or 11 drop by 10, so remainder 1 gives 0 and remainder 0
                        // gives 1.
                        if (iSub2 > 9) iSub2 -= 10;
                        sAux = iSub2.ToString();
                        if (sAux == sInscricao.Substring(13, 1)) validaInscricaoEstadual = true;
                    }
                    break;
                // RR: nine digits, checked only when they start with 24.
                case "RR":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        if (sCpo.Substring(0, 2) == "24")
                        {
                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                // Each digit is weighted by its own position, 1 to 8, and the
                                // check digit is the sum mod 9. Example: 24000000 gives 2*1 + 4*2
                                // = 10, 10 mod 9 is 1, so 240000001 passes.
                                iPeso *= iIndice;
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 9;
                            sCampo = Convert.ToString(iSub1).Substring(Convert.ToString(iSub1).Length - 1);
                            sChave = sCpo.Substring(0, 8) + sCampo;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // RS: ten digits; the first three digits as a number must be from 1 to 467, so a
                // prefix of 000 or above 467 is rejected.
                case "RS":
                    {
                        sInscricao = sInscricao.PadLeft(10, '0');
                        sCpo = (sInscricao.Trim() + "0000000000").Substring(0, 10);
                        int iNum1 = int.Parse(sCpo.Substring(0, 3));
                        if (iNum1 > 0 && iNum1 < 468)
                        {
                            iSoma = 0;
                            iDigito = 2;
                            // Weights start at 2 on the ninth digit and rise toward the first,
                            // going back to 2 after 9; 10 or 11 becomes 0.
                            for (iIndice = 9; iIndice >= 1; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito > 9) iDigito = 2;
                            }

                            int iSub1 = iSoma % 11;
                            int iSub2 = 11 - iSub1;
                            if (iSub2 > 9) iSub2 = 0;
                            sAux = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                            sChave = sCpo.Substring(0, 9) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // SC: nine digits, no prefix test; same weights and remainder rule as MA.
                case "SC":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                            (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // SE: nine digits, no prefix test; same rule as CE, where 10 or 11 becomes 0.
                case "SE":
                    {
                        sInscricao = sInscricao.PadLeft(9, '0');
                        sCpo = (sInscricao.Trim() + "000000000").Substring(0, 9);
                        iSoma = 0;
                        for (iIndice = 1; iIndice <= 8; iIndice++)
                        {
                            int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                            iPeso *= (10 - iIndice);
                            iSoma += iPeso;
                        }

                        int iSub1 = iSoma % 11;
                        int iSub2 = 11 - iSub1;
                        if (iSub2 > 9) iSub2 = 0;
                        sAux = Convert.ToString(iSub2).Substring(Convert.ToString(iSub2).Length - 1);
                        sChave = sCpo.Substring(0, 8) + sAux;
                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // SP has two forms and neither is padded: one starts with the letter P kept by the
                // cleaning loop, and the other is plain digits.
                case "SP":
                    {
                        if (sInscricao.StartsWith("P", StringComparison.Ordinal))
                        {
                            // For the P form, the eight digits after the P get weights 1, 3, 4, 5,
                            // 6, 7, 8, 10; the check digit is the remainder mod 11, with 10 kept
                            // as its last character 0.
                            sCpo = (sInscricao.Trim() + "0000000000000").Substring(0, 13);
                            sChave = sCpo.Substring(1, 8);
                            iSoma = 0;
                            iDigito = 1;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito == 2) iDigito = 3;
                                if (iDigito == 9) iDigito = 10;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = Convert.ToString(iSub1).Substring(Convert.ToString(iSub1).Length - 1);
                            // The key is P and eight digits, the computed digit, then three more
                            // characters from the input. Its thirteen characters can only match an
                            // entry of exactly that length.
                            sChave = sCpo.Substring(0, 9) + sAux + sCpo.Substring(10, 3);
                        }
                        else
                        {
                            // The plain form has twelve digits. The ninth is computed from the
                            // first eight with the same weights, and the twelfth from the first
                            // eleven.
                            sCpo = (sInscricao.Trim() + "000000000000").Substring(0, 12);
                            iSoma = 0;
                            iDigito = 1;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito == 2) iDigito = 3;
                                if (iDigito == 9) iDigito = 10;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = Convert.ToString(iSub1).Substring(Convert.ToString(iSub1).Length - 1);
                            // The key keeps input digits ten and eleven around the computed ninth
                            // digit. Example: 11004249 gives sum 164, remainder 10, digit 0.
                            sChave = sCpo.Substring(0, 8) + sAux + sCpo.Substring(9, 2);
                            iSoma = 0;
                            iDigito = 2;
                            // Weights run from 2 on the eleventh digit up to 10 and then back to
                            // 2. Continuing 110042490 followed by 11, the sum is 125, remainder 4,
                            // so 110042490114 passes.
                            for (iIndice = 11; iIndice >= 1; iIndice--)
                            {
                                int iPeso = int.Parse(sCpo.Substring(iIndice - 1, 1));
                                iPeso *= iDigito;
                                iSoma += iPeso;
                                iDigito++;
                                if (iDigito > 10) iDigito = 2;
                            }

                            iSub1 = iSoma % 11;
                            sCampo = Convert.ToString(iSub1).Substring(Convert.ToString(iSub1).Length - 1);
                            sChave = sChave + sCampo;
                        }

                        if (sChave == sInscricao) validaInscricaoEstadual = true;
                    }
                    break;
                // TO: eleven digits; the third and fourth digits must be 01, 02, 03 or 99, and
                // only digits reach this test, so no other pair matches the text.
                case "TO":
                    {
                        sInscricao = sInscricao.PadLeft(11, '0');
                        sCpo = (sInscricao.Trim() + "00000000000").Substring(0, 11);
                        if (("01,02,03,99".IndexOf(sCpo.Substring(2, 2), 0, StringComparison.OrdinalIgnoreCase) + 1) >
                            0)
                        {
                            // The weighted sum leaves out the third and fourth digits and uses
                            // digits 1-2 and 5-10, with weights 9 down to 2 in that order;
                            // remainder 0 or 1 gives 0.
                            sChave = sCpo.Substring(0, 2) + sCpo.Substring(4, 6);

                            iSoma = 0;
                            for (iIndice = 1; iIndice <= 8; iIndice++)
                            {
                                int iPeso = int.Parse(sChave.Substring(iIndice - 1, 1));
                                iPeso *= (10 - iIndice);
                                iSoma += iPeso;
                            }

                            int iSub1 = iSoma % 11;
                            sAux = (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Substring(
                                (iSub1 < 2 ? "0" : Convert.ToString(11 - iSub1)).Length - 1);
                            sChave = sCpo.Substring(0, 10) + sAux;
                            if (sChave == sInscricao) validaInscricaoEstadual = true;
                        }
                    }
                    break;
                // A UF that has no case here, including an empty one, reaches this point with the
                // flag still false, so every entry is rejected for it.
                default:
                    break;
            }

            // The rejection message ends with AbreviacaoUf as stored, without upper-casing.
            return validaInscricaoEstadual ? new ValidationResult(true, null) : new ValidationResult(false, "INSCRIÇÃO ESTADUAL INVÁLIDA PARA UF " + AbreviacaoUf);
        }
    }
}
