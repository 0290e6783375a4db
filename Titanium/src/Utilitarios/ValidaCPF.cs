using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Validação do CPF: 11 dígitos (a máscara é ignorada) cujos dois dígitos verificadores
    /// conferem. Vazio é válido; números de um só dígito repetido não.
    /// </summary>
    public class ValidaCPF
    {
        /// <summary>Resultado da regra no formato das validações WPF, como os chamadores comparam com ValidationResult.ValidResult.</summary>
        public ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return EhValido(value == null ? "" : value.ToString()) ? ValidationResult.ValidResult : new ValidationResult(false, "CPF inválido.");
        }

        public static bool EhValido(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto)) return true;
            var digitos = new string(texto.Where(char.IsDigit).ToArray());
            if (digitos.Length != 11 || digitos.Distinct().Count() == 1)
                return false;
            if (Digito(digitos, 9) != digitos[9] - '0' || Digito(digitos, 10) != digitos[10] - '0')
                return false;
            return true;
        }

        // Dígito verificador sobre os primeiros "tamanho" dígitos, pesos de tamanho+1 até 2.
        private static int Digito(string digitos, int tamanho)
        {
            int soma = 0;
            for (int i = 0; i < tamanho; i++) soma += (digitos[i] - '0') * (tamanho + 1 - i);
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
