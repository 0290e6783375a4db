using System.Text.RegularExpressions;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Conferência do preenchimento de campos de texto.
    /// </summary>
    public static class Preenchimento
    {
        /// <summary>Um endereço de e-mail na forma nome@dominio.ext, sem espaços.</summary>
        public static bool ValidaEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
