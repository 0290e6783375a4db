using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Validação do CNPJ: 14 dígitos (a máscara é ignorada) cujos dois dígitos verificadores
    /// conferem. Vazio é válido; números de um só dígito repetido não.
    /// </summary>
    public class ValidaCNPJ
    {
        /// <summary>Resultado da regra no formato das validações WPF, como os chamadores comparam com ValidationResult.ValidResult.</summary>
        public ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return EhValido(value == null ? "" : value.ToString()) ? ValidationResult.ValidResult : new ValidationResult(false, "CNPJ inválido.");
        }

        public static bool EhValido(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto)) return true;
            var digitos = new string(texto.Where(char.IsDigit).ToArray());
            if (digitos.Length != 14 || digitos.Distinct().Count() == 1)
                return false;
            if (Digito(digitos, 12) != digitos[12] - '0' || Digito(digitos, 13) != digitos[13] - '0')
                return false;
            return true;
        }

        // Dígito verificador sobre os primeiros "tamanho" dígitos, pesos 2 a 9 da direita para a esquerda.
        private static int Digito(string digitos, int tamanho)
        {
            int soma = 0, peso = 2;
            for (int i = tamanho - 1; i >= 0; i--)
            {
                soma += (digitos[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
