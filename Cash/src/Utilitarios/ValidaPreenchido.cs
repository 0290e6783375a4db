using System.Globalization;
using System.Windows.Controls;

namespace Cash.Utilitarios
{
    /// <summary>
    /// Regra de validação de campo obrigatório: valor nulo ou texto em branco é inválido.
    /// </summary>
    public class ValidaPreenchido : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return value == null || string.IsNullOrWhiteSpace(value.ToString())
                ? new ValidationResult(false, "O campo deve ser preenchido")
                : ValidationResult.ValidResult;
        }
    }
}
