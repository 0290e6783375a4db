/*
 * Collects static text helpers: checking dates, truncating, stripping non-digits and accents,
 * laying out fixed-width identifiers, phones and codes, switching word case, formatting decimals,
 * checking an EAN check digit and scoring string similarity. The only shared state is Sem_Acentos,
 * a 256-entry lookup table that TiraAcentos builds once when the class is first initialised and
 * that RemoveAcentos reads for most characters. FormataTelefone builds on RemoveNaoNumeros and
 * Trunca. ComparaSemelhanca splits each string into adjacent letter pairs through WordLetterPairs
 * and LetterPairs before counting the pairs they share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Classe de métodos de extensão para formatar dados
    /// </summary>
    public static class TrataString
    {

        /// <summary>
        /// Selects the output of ConverterCaixa: PascalCase capitalises every word, while CamelCase
        /// lowercases the whole first word and capitalises the rest.
        /// </summary>
        public enum Caixa { PascalCase, CamelCase }
        /// <summary>
        /// Indexed by character code 0 to 254 in RemoveAcentos. Being a static readonly
        /// initialiser, it is filled by TiraAcentos before any member of the class first runs, and
        /// it is never written afterwards.
        /// </summary>
        static readonly char[] Sem_Acentos = TiraAcentos();

        #region Métodos de extensão

        #region Formata data

        /// <summary>
        /// Verifica se o texto é uma data válida, opcionalmente aceitando vazio e recusando datas futuras.
        /// public static bool EhDataValida(this string value, bool aceitaVazio, bool aceitaDataFutura)
        /// </summary>
        public static bool EhDataValida(this string value, bool aceitaVazio = false, bool aceitaDataFutura = true)
        {
            // The mask text "__/__/____" counts as an acceptable empty value only when aceitaVazio
            // is true. TryParse uses the current culture, and a null value simply fails to parse.
            // When aceitaDataFutura is false the parsed value is compared with DateTime.Today,
            // which is midnight, so a parsed time later than midnight today is treated as future.
            DateTime data;
            return (aceitaVazio && value == "__/__/____") ||
                   (DateTime.TryParse(value, out data) && (aceitaDataFutura || data <= DateTime.Today));
        }

        #endregion

        /// <summary>
        /// public static string Trunca(this string value, int maxChars)
        /// </summary>
        public static string Trunca(this string value, int maxChars)
        {
            // Null and empty strings come back as given. Otherwise the first maxChars characters
            // are kept, e.g. "abcdef" with 3 gives "abc", and a string already short enough is
            // returned as it is.
            return string.IsNullOrEmpty(value) || value.Length <= maxChars ? value : value.Substring(0, maxChars);
        }
        /// <summary>
        /// public static string Chr(int CharCode)
        /// </summary>
        public static string Chr(int CharCode)
        {
            // Only codes above 255 are rejected. The code becomes a single byte decoded with
            // Encoding.Default, so the character returned depends on that encoding.
            if (CharCode > 255)
                throw new ArgumentOutOfRangeException("CharCode", CharCode, @"CharCode must be between 0 and 255.");
            return Encoding.Default.GetString(new byte[] { (byte)CharCode });
        }
        #region Formatos

        #region Caracteres

        /// <summary>
        /// Remove número sem ser dígito de um texto.
        /// public static string RemoveNaoNumeros(this string input)
        /// </summary>
        public static string RemoveNaoNumeros(this string input)
        {
            // Null and empty input both give an empty string, never null.
            if (string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            // cont tracks the index of t, so Substring(cont, 1) appends that same digit. For
            // example, " (65) 3322-1100 " gives "6533221100". char.IsDigit also accepts Unicode
            // decimal digits from other scripts.
            string digits = "";
            int cont = 0;
            foreach (char t in input)
            {
                if (char.IsDigit(t))
                    digits += input.Substring(cont, 1);

                cont++;
            }
            return digits;
        }

        /// <summary>
        /// Converte um texto em Hexadecimal.
        /// public static string ParaHexa(this string input)
        /// </summary>
        public static string ParaHexa(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            // Each UTF-16 code unit is written in uppercase hex with no padding and joined to the
            // rest, so "AB" gives "4142" but a code below 16, such as a line feed, adds the single
            // digit "A".
            char[] values = input.ToCharArray();
            string hexaStr = "";
            foreach (char letter in values)
            {
                int value = Convert.ToInt32(letter);
                string hex = $"{value:X}";

                hexaStr += hex;
            }

            return hexaStr;
        }
        /// <summary>
        /// Remove acentos de texto, com opção de conservar algum caracter específico.
        /// public static string RemoveAcentos(this string input)
        /// </summary>

        public static string RemoveAcentos(this string input, string caracterExcecao = null)
        {
            // Null and empty input give an empty string.
            if (string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            // FormD splits each accented letter into its base letter plus combining marks. The
            // loop then drops every NonSpacingMark, so "ção" becomes "cao" before the table lookup
            // runs.
            string comAcentos = input.Normalize(System.Text.NormalizationForm.FormD);
            int len = comAcentos.Length;
            var semAcentos = new System.Text.StringBuilder();
            for (int i = 0; i < len; i++)
            {
                System.Globalization.UnicodeCategory uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(comAcentos[i]);
                if (uc != System.Globalization.UnicodeCategory.NonSpacingMark)
                    semAcentos.Append(comAcentos[i]);
            }

            // The text is recomposed to FormC and trimmed. If nothing but marks or whitespace
            // remained, the empty result is returned at once.
            input = semAcentos.ToString().Normalize(System.Text.NormalizationForm.FormC).Trim();
            if (string.IsNullOrEmpty(input))
                return input;

            // NUL characters are removed before the per-character pass.
            input = input.Replace("\0", "");

            // caracterExcecao is only ever compared with a newline. Any other non-empty value
            // turns each newline into two spaces here, and a null or empty value leaves newlines
            // for the loop below.
            if (!string.IsNullOrEmpty(caracterExcecao) && caracterExcecao != "\n" /* quebra de linha*/)
                input = input.Replace("\n", "  ").Trim();

            var sb = new StringBuilder();
            for (int i = 0; i < input.Length; i++)
            {
                int value = Convert.ToInt32(input[i]);
                // In newline-keeping mode, every code below 36 except the line feed (10), plus
                // code 39, becomes a space.
                if (!string.IsNullOrEmpty(caracterExcecao) && caracterExcecao == "\n" /* quebra de linha*/ && value != 10 && (value < 36 || value == 39))
                    sb.Append(' ');
                else
                {
                    // Outside that mode the same codes become a space and a line feed is not kept.
                    // For example, a tab (code 9) turns into ' '.
                    if ((value < 36 || value == 39) && !(value == 10 && caracterExcecao == "\n"))
                        sb.Append(' ');
                    else
                    {
                        // Codes 127 to 160 produce no output at all, because appending "" adds
                        // nothing.
                        if (value > 126 && value < 161)
                            sb.Append("");
                        else
                        {
                            // Codes up to 254 are replaced through the Sem_Acentos table. Codes of
                            // 255 and above fall through to the fixed character sets below, and
                            // anything not in those sets becomes a space.
                            if (value < 255)
                            {
                                sb.Append(Sem_Acentos[input[i]]);
                            }
                            else
                            {
                                if (value > 254)
                                    if ("‡€".Contains(input[i].ToString()))
                                        sb.Append('C');
                                    else if ("ã".Contains(input[i].ToString()))
                                        sb.Append('A');
                                    else if ("".Contains(input[i].ToString()))
                                        sb.Append('a');
                                    else if ("å".Contains(input[i].ToString()))
                                        sb.Append('O');
                                    else if ("ø¢".Contains(input[i].ToString()))
                                        sb.Append('o');
                                    else
                                        sb.Append(' ');
                            }
                        }
                    }
                }
            }

            // The final Trim removes any spaces produced at either end, for example by control
            // characters.
            return sb.ToString().Trim();
        }

        #region TiraAcentos
        /// <summary>
        /// Mapeamento dos caracteres
        /// </summary>
        static char[] TiraAcentos()
        {
            // Starts as an identity map, so any code not reassigned below maps to itself. Chained
            // assignments give every listed index the same final character, and an index assigned
            // again later keeps the last value.
            var chars = new char[256];
            for (int ich = 0; ich < 256; ich++)
                chars[ich] = (char)ich;

            chars[231] = 'c';
            chars[199] = 'C';

            chars[225] = chars[224] = chars[227] = chars[226] = chars[228] = chars[97] = (char)97; //a
            chars[193] = chars[192] = chars[195] = chars[194] = chars[196] = chars[65] = (char)65; //A

            chars[233] = chars[232] = chars[234] = chars[235] = chars[38] = chars[101] = (char)101; //e
            chars[201] = chars[200] = chars[202] = chars[203] = chars[69] = (char)69; //E

            chars[237] = chars[236] = chars[238] = chars[239] = chars[105] = (char)105; //i
            chars[205] = chars[204] = chars[206] = chars[207] = chars[73] = (char)73; //I

            chars[243] = chars[242] = chars[244] = chars[245] = chars[246] = chars[111] = (char)111; //o
            chars[211] = chars[210] = chars[212] = chars[213] = chars[214] = chars[79] = (char)79; //O

            chars[250] = chars[249] = chars[251] = chars[252] = chars[117] = (char)117; //u
            chars[218] = chars[217] = chars[219] = chars[220] = chars[85] = (char)85; //U

            chars[241] = 'n';
            chars[209] = 'N';

            chars[255] = chars[253] = chars[121] = (char)121; //y
            chars[221] = 'Y';

            chars[38] = 'e';

            //Ordinais

            chars[186] = chars[176] = chars[248] = chars[111] = (char)111; //o
            chars[170] = chars[166] = chars[97] = (char)97; //a

            chars[185] = '1';
            chars[178] = '2';
            chars[179] = '3';

            #region Caracteres não aceitos
            // The codes assigned in this region map to a space, so RemoveAcentos writes a space in
            // their place.
            chars[62] = ' ';
            chars[60] = ' ';
            chars[93] = ' ';
            chars[91] = ' ';

            chars[95] = ' ';
            chars[39] = ' ';
            chars[180] = ' ';
            chars[96] = ' ';
            chars[126] = ' ';
            chars[94] = ' ';
            chars[63] = ' ';
            chars[167] = ' ';
            chars[163] = ' ';
            chars[162] = ' ';
            #endregion

            // The returned array is what Sem_Acentos holds for the life of the process.
            return chars;
        }

        #endregion
        /// <summary>
        /// Adiciona espaços em Strings formadas com PascalCase.
        /// public static string AdicionaEspacos(this string text, bool preserveAcronyms)
        /// </summary>
        public static string AdicionaEspacos(this string text, bool preserveAcronyms)
        {
            // Null and empty input give string.Empty.
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            // Doubling the length is enough capacity, because at most one space is added before
            // each character.
            var newText = new StringBuilder(text.Length * 2);
            // The first character is copied without a check, so the result never starts with an
            // added space.
            newText.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                // A space goes before an uppercase letter when the previous character is neither a
                // space nor uppercase. With preserveAcronyms, a space also goes before the last
                // capital of a run when a non-capital follows it. For example, "MeuHTMLTexto"
                // gives "Meu HTMLTexto" without the option and "Meu HTML Texto" with it.
                if (char.IsUpper(text[i]))
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) ||
                        (preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                        newText.Append(' ');
                newText.Append(text[i]);
            }
            return newText.ToString();
        }

        #endregion

        #region Formatar CNPJ/CPF/CNAE/Chave de acesso/Cep/Placa de veículos/Telefone/IE-MT

        /// <summary>
        /// Formata input para o padrão do CNPJ.
        /// Ex: 99.999.999/9999-99
        /// public static string FormataCnpj(this string input, bool validar)
        /// </summary>

        public static string FormataCnpj(this string input, bool validar = false)
        {
            // Null or empty input gives "" only when validar is false. When validating, the input
            // goes on to Trim, so it must not be null.
            if (!validar && string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            // Anything that is not exactly 14 characters after trimming is returned unchanged and
            // is not validated.
            if (input.Count() != 14)
                return input;

            if (validar)
            {
                // Validation runs with the current culture, and any result other than
                // ValidationResult.ValidResult raises a FormatException.
                var validacnpj = new ValidaCNPJ();

                ValidationResult validacao = validacnpj.Validate(input, CultureInfo.CurrentCulture);
                if (validacao != ValidationResult.ValidResult)
                    throw new FormatException("CNPJ Inválido.");
            }

            // The 14 characters are sliced 2.3.3/4-2, so "11222333000181" gives
            // "11.222.333/0001-81". The slicing does not check that the characters are digits.
            return input.Substring(0, 2) + "." + input.Substring(2, 3) + "." + input.Substring(5, 3) + "/" + input.Substring(8, 4) + "-" +
                   input.Substring(12, 2);
        }

        /// <summary>
        /// Formata input para o padrão da chave de acesso.
        /// Ex: 9999.9999.9999.9999.9999.9999.9999.9999.9999.9999.9999
        /// public static string FormataChaveDeAcesso(this string input)
        /// </summary>
        public static string FormataChaveDeAcesso(this string input)
        {
            // The length test runs before Trim, so surrounding whitespace counts toward the 44.
            // Characters after the 44th are dropped from the output.
            if (string.IsNullOrEmpty(input) || input.Length < 44)
                return input;


            input = input.Trim();


            // The result is eleven groups of four characters joined by dots, covering positions 0
            // to 43.
            return input.Substring(0, 4) + "." + input.Substring(4, 4) + "." + input.Substring(8, 4) + "." + input.Substring(12, 4) + "." +
                   input.Substring(16, 4) + "." + input.Substring(20, 4) + "." + input.Substring(24, 4) + "." + input.Substring(28, 4) + "." +
                   input.Substring(32, 4) + "." + input.Substring(36, 4) + "." + input.Substring(40, 4);
        }

        /// <summary>
        /// Formata input para o padrão do CPF.
        /// Ex: 999.999.999-99
        /// public static string FormataCpf(this string input, bool validar)
        /// </summary>
        public static string FormataCpf(this string input, bool validar = false)
        {
            // As in FormataCnpj, an early empty return happens only when not validating.
            if (!validar && string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            input = input.Trim();
            // Only exactly 11 characters are formatted or validated. Any other length comes back
            // trimmed but otherwise unchanged.
            if (input.Count() != 11)
                return input;

            if (validar)
            {
                var validacpf = new ValidaCPF();

                ValidationResult validacao = validacpf.Validate(input, CultureInfo.CurrentCulture);
                if (validacao != ValidationResult.ValidResult)
                    throw new FormatException("CPF Inválido.");
            }

            // The characters are sliced 3.3.3-2, so "12345678909" gives "123.456.789-09".
            return input.Substring(0, 3) + "." + input.Substring(3, 3) + "." + input.Substring(6, 3) + "-" + input.Substring(9, 2);
        }


        /// <summary>
        /// Formata input para o padrão de CNAE.
        /// Ex: 9999-9/99
        /// public static string FormataCnae(this string input)
        /// </summary>
        public static string FormataCnae(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            // Left-padding to seven characters lets shorter codes format. For example, "123456"
            // becomes "0123456" and then "0123-4/56". Input longer than seven characters keeps
            // only its first seven positions.
            input = input.Trim().PadLeft(7, '0');

            return input.Substring(0, 4) + "-" + input.Substring(4, 1) + "/" + input.Substring(5, 2);
        }

        /// <summary>
        /// Formata um CEP.
        /// Ex: 99.999-999
        /// public static string FormataCep(this string input)
        /// </summary>
        public static string FormataCep(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            // Partial input is formatted as far as it goes. "78000123" gives
            // "78.000-123".
            var output = input.Substring(0, Math.Min(2, input.Length)) + ".";

            // The middle group is added only when there are more than three characters, taking up
            // to three from index 2. For example, "7800" gives "78.00-".
            if (input.Length > 3)
                output = output + input.Substring(2, Math.Min(3, input.Length - 2)) + "-";
            // The last group needs more than seven characters, and anything past the eighth is
            // dropped.
            if (input.Length > 7)
                output += input.Substring(5, 3);

            return output;
        }

        /// <summary>
        /// Formata uma placa de veículo.
        /// Ex: aaa-9999
        /// public static string FormataPlacaVeiculo(this string input)
        /// </summary>
        public static string FormataPlacaVeiculo(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            input = input.Trim();

            // At least three characters must remain after Trim, or Substring throws
            // ArgumentOutOfRangeException. "ABC1234" gives "ABC-1234" and "ABC" gives "ABC-".
            var output = input.Substring(0, 3) + "-";

            if (input.Length > 3)
                output += input.Substring(3, input.Length - 3);

            return output;
        }
        /// <summary>
        /// Formata telefones e celulares para o padrão (99)9999-9999 ou (99)99999-9999.
        /// public static string FormataTelefone(this string input)
        /// </summary>
        public static string FormataTelefone(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            // The original, unformatted input is the default result, so any digit count not
            // matched below returns it unchanged.
            var output = input;
            string numeros = input.RemoveNaoNumeros();
            // Leading zeros are dropped before counting, so "065 3322-1100" is treated as the ten
            // digits "6533221100".
            while (numeros.StartsWith("0"))
                numeros = numeros.Remove(0, 1);

            // Only the first eleven digits are used.
            numeros = numeros.Trunca(11);

            if (numeros.Length < 8)
                return input;

            // Eight digits give "3322-1100". The chain below has no branch for length 8, so this
            // result stands.
            if (numeros.Length == 8)
                output = numeros.Substring(0, 4) + "-" + numeros.Substring(4, 4);
            // Nine digits are formatted only when the first one is 9, e.g. "99876-5432". Other
            // nine-digit inputs return the original text.
            if (numeros.Length == 9 && numeros.Substring(0, 1) == "9")
                output = numeros.Substring(0, 5) + "-" + numeros.Substring(5, 4);
            else if (numeros.Length == 10)
                output = "(" + numeros.Substring(0, 2) + ")" + numeros.Substring(2, 4) + "-" + numeros.Substring(6, 4);
            else if (numeros.Length == 11 && numeros.Substring(2, 1) == "9")
                output = "(" + numeros.Substring(0, 2) + ")" + numeros.Substring(2, 5) + "-" + numeros.Substring(7, 4);
            else if (numeros.Length == 11)
                output = "(" + numeros.Substring(0, 2) + ")" + numeros.Substring(2, 4) + "-" + numeros.Substring(6, 4);

            return output;
        }

        /// <summary>
        /// Formata o número da IE-MT para o padrão 99.999.999-9
        /// public static string FormataIeMt(this string input, bool validar)
        /// </summary>
        public static string FormataIeMt(this string input, bool validar)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            // Dots, commas, hyphens and spaces are removed before the length is checked.
            input = input.Replace(".", "").Replace(",", "").Replace("-", "").Replace(" ", "").Trim();

            if (validar)
            {
                throw new FormatException("IE-MT Inválida.");
            }

            // Nine characters become 2.3.3-1, so "131234567" gives "13.123.456-7". Ten characters
            // become 3.3.3-1, and any other length returns the stripped text.
            return input.Length == 9
                ? input.Substring(0, 2) + "." + input.Substring(2, 3) + "." + input.Substring(5, 3) + "-" + input.Substring(8, 1)
                : input.Length == 10
                    ? input.Substring(0, 3) + "." + input.Substring(3, 3) + "." + input.Substring(6, 3) + "-" + input.Substring(9, 1)
                    : input;
        }

        #endregion

        #region Convert para PascalCase e CamelCase

        /// <summary>
        /// public static string ConverterCaixa(string phrase, Caixa cases)
        /// </summary>
        public static string ConverterCaixa(string phrase, Caixa cases)
        {
            // The phrase is split on spaces, hyphens and dots, and these separators are not kept.
            // Empty pieces from adjacent separators add nothing.
            string[] splittedPhrase = phrase.Split(' ', '-', '.');
            var sb = new StringBuilder();

            // In CamelCase the whole first word is lowercased and its slot is blanked, so the loop
            // below skips it.
            if (cases == Caixa.CamelCase)
            {
                sb.Append(splittedPhrase[0].ToLower());
                splittedPhrase[0] = string.Empty;
            }
            else if (cases == Caixa.PascalCase)
                sb = new StringBuilder();

            foreach (string s in splittedPhrase)
            {
                var chars = s.ToCharArray();

                if (chars.Length > 0)
                {
                    // Only the first character of each piece is uppercased, and the rest keep
                    // their case. "nota fiscal-eletronica" gives "notaFiscalEletronica" or
                    // "NotaFiscalEletronica".
                    chars[0] = new string(chars[0], 1).ToUpper().ToCharArray()[0];
                }

                sb.Append(new string(chars));
            }

            return sb.ToString();
        }

        #endregion

        #region Formatar decimais

        /// <summary>
        /// Formata um valor decimal com o número de casas decimais máximo e mínimo informado.
        /// public static string FormataDecimais(this decimal valor, int casasMax, int casasMin)
        /// </summary>
        public static string FormataDecimais(this decimal valor, int casasMax = 9, int casasMin = 9)
        {
            // This is the zero-decimal result, grouped with the current culture's separators, and
            // it is used when casasMax is 0.
            string output = string.Format("{0:###,###,###,##0}", valor);

            if (casasMax == 0)
                return output;

            // Values above 9, and exactly 8, use the standard "n" format with that many places. In
            // the chain that follows, && binds before ||, so casasMax 1 to 7 forces exactly that
            // many places. The default 9 instead shows as many significant places as the value
            // has, up to seven. For example, 1.25 differs from Math.Round(1.25, 1) but not from
            // Math.Round(1.25, 2), so it shows "1.25".
            if (casasMax > 9 || casasMax == 8)
            {
                output = string.Format("{0:n" + casasMax + "}", valor);
            }
            else if ((valor - Math.Round(valor, 6)) != 0 && casasMax == 9 || casasMax == 7)
                output = string.Format("{0:###,###,###,##0.0000000}", valor);
            else if ((valor - Math.Round(valor, 5)) != 0 && casasMax == 9 || casasMax == 6)
                output = string.Format("{0:###,###,###,##0.000000}", valor);
            else if ((valor - Math.Round(valor, 4)) != 0 && casasMax == 9 || casasMax == 5)
                output = string.Format("{0:###,###,###,##0.00000}", valor);
            else if ((valor - Math.Round(valor, 3)) != 0 && casasMax == 9 || casasMax == 4)
                output = string.Format("{0:###,###,###,##0.0000}", valor);
            else if ((valor - Math.Round(valor, 2)) != 0 && casasMax == 9 || casasMax == 3)
                output = string.Format("{0:###,###,###,##0.000}", valor);
            else if ((valor - Math.Round(valor, 1)) != 0 && casasMax == 9 || casasMax == 2)
                output = string.Format("{0:###,###,###,##0.00}", valor);
            else if ((valor - Math.Round(valor, 0)) != 0 && casasMax == 9 || casasMax == 1)
            {
                // This branch shows one place. casasMin 2 widens it to two, so casasMax 1 with
                // casasMin 2 shows two places.
                output = string.Format("{0:###,###,###,##0.0}", valor);
                if (casasMin == 2)
                    output = string.Format("{0:###,###,###,##0.00}", valor);
            }
            else if ((valor - Math.Round(valor, 0)) == 0 && casasMax == 9)
            {
                // A whole value with casasMax 9 shows no decimals unless casasMin asks for one or
                // two zeros, e.g. 5 with casasMin 2 gives "5.00" in an invariant-style culture.
                output = string.Format("{0:###,###,###,##0}", valor);
                if (casasMin == 2)
                    output = string.Format("{0:###,###,###,##0.00}", valor);
                else if (casasMin == 1)
                    output = string.Format("{0:###,###,###,##0.0}", valor);
            }
            else if (casasMin != 9)
                if (casasMin == 7)
                    output = string.Format("{0:###,###,###,##0.0000000}", valor);
                else if (casasMin == 6)
                    output = string.Format("{0:###,###,###,##0.000000}", valor);
                else if (casasMin == 5)
                    output = string.Format("{0:###,###,###,##0.00000}", valor);
                else if (casasMin == 4)
                    output = string.Format("{0:###,###,###,##0.0000}", valor);
                else if (casasMin == 3)
                    output = string.Format("{0:###,###,###,##0.000}", valor);
                else if (casasMin == 2)
                    output = string.Format("{0:###,###,###,##0.00}", valor);
                else if (casasMin == 1)
                    output = string.Format("{0:###,###,###,##0.0}", valor);
                else if (casasMin == 0)
                    output = string.Format("{0:###,###,###,##0}", valor);

            // The separators come from the current culture, so the same value can read "1,234.50"
            // or "1.234,50".
            return output;
        }
        #endregion
        #endregion



        /// <summary>
        /// Algoritimo que testa se o dígito do código de barras é válido.
        /// public static bool VerificaDigitoEan(this string codigoBarras)
        /// </summary>
        public static bool VerificaDigitoEan(this string codigoBarras)
        {

            //CÁLCULO DO DÍGITO DE CONTROLE EAN-13:
            //1º PASSO - SOME TODOS OS ALGARISMOS COM POSIÇÕES ÍMPARES.
            //2º PASSO - MULTIPLIQUE O RESULTADO DO PASSO 1 POR 3.
            //3º PASSO - SOME TODOS OS ALGARISMOS COM POSIÇÕES PARES.
            //4º PASSO - SOME OS RESULTADOS DOS PASSOS 2 E 3.
            //5º PASSO - SUBTRAIA O RESULTADO DO PASSO 4 PARA O MÚLTIPLO DE 10 IMEDIATAMENTE SUPERIOR.

            if (string.IsNullOrEmpty(codigoBarras))
                return false;

            string input = codigoBarras;

            // Only lengths 8, 12 and 13 are checked, and any other length returns false. A
            // non-digit character in an accepted length makes int.Parse throw.
            bool testaComprimento = input.Count() == 8 || input.Count() == 12 || input.Count() == 13;

            var temDigitoCorreto = false;

            if (testaComprimento)
            {
                // Left-padding to 13 aligns shorter codes on the right, so the added zeros
                // contribute nothing to the sum.
                string newEan = input.PadLeft(13, '0');

                int soma = 0;

                // The first twelve positions get weights 1, 3, 1, 3… from the left. For
                // "4006381333931" the weighted sum is 4+0+0+18+3+24+1+9+3+9+9+9 = 89.
                for (int i = 1; i < 13; i++)
                {
                    int value = int.Parse(newEan.Substring(i - 1, 1))*(i == 1 ? 1 : (i%2 == 0 ? 3 : 1));
                    soma += value;
                }

                // Padding to five characters puts the units digit of the sum at index 4. The sum
                // of twelve weighted digits is at most 216, so it always fits. For 89 the units
                // digit is 9.
                string intermediaria = soma.ToString().PadLeft(5, '0');

                // 10 − 9 = 1. A units digit of 0 would give 10, which is reduced to 0 below.
                int digitoDezena = 10 - int.Parse(intermediaria.Substring(4, 1));

                if (digitoDezena == 10)
                    digitoDezena = 0;

                // The result is true only when the computed digit equals the 13th character, which
                // is "1" in the example.
                temDigitoCorreto = digitoDezena.ToString() == newEan.Substring(12, 1);
            }
            return temDigitoCorreto;
        }

        #region Compara String
        /// <summary>
        /// Comparação de duas strings.
        /// public static double ComparaSemelhanca(string str1, string str2)
        /// </summary>
        public static double ComparaSemelhanca(string str1, string str2)
        {
            // Null or empty on either side gives 0.
            if (string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str2))
                return 0;
            // Both strings are uppercased, so the score ignores case.
            var pairs1 = WordLetterPairs(str1.ToUpper());
            var pairs2 = WordLetterPairs(str2.ToUpper());
            int intersection = 0;
            // union is the total number of pairs counted before any are removed.
            int union = pairs1.Count + pairs2.Count;
            for (int i = 0; i < pairs1.Count; i++)
            {
                for (int j = 0; j < pairs2.Count; j++)
                {
                    if (pairs1[i] == pairs2[j])
                    {
                        intersection++;
                        // Removing each matched pair means that a pair repeated in one string
                        // matches at most as many times as it appears in the other.
                        pairs2.RemoveAt(j);
                        break;
                    }
                }
            }

            // This gives twice the shared pairs over the total, as a percentage. "FRANCE" and
            // "FRENCH" share FR and NC out of 5 + 5 pairs, giving 2 × 2 / 10 × 100 = 40. If
            // neither string has a word of two or more letters, both counts are zero and the
            // result is NaN.
            return 2.0 * intersection / union * 100;
        }

        static List<string> WordLetterPairs(string str)
        {
            var pairs = new List<string>();
            // The split is on each single whitespace character, so runs of whitespace leave empty
            // entries, which the next check skips.
            string[] words = Regex.Split(str, @"\s");
            for (int w = 0; w < words.Length; w++)
            {
                if (!string.IsNullOrEmpty(words[w]))
                {
                    string[] pairsInWord = LetterPairs(words[w]);
                    for (int p = 0; p < pairsInWord.Length; p++)
                    {
                        pairs.Add(pairsInWord[p]);
                    }
                }
            }

            return pairs;
        }

        static string[] LetterPairs(string str)
        {
            // A word of n characters gives n − 1 overlapping pairs, e.g. "ABC" gives "AB" and
            // "BC". A one-letter word gives none.
            int numPairs = str.Length - 1;
            var pairs = new string[numPairs];
            for (int i = 0; i < numPairs; i++)
            {
                pairs[i] = str.Substring(i, 2);
            }

            return pairs;
        }


        #endregion

        #endregion
    }
}
