namespace Titanium.Utilitarios
{
    /// <summary>
    /// Extensões para valores booleanos.
    /// </summary>
    public static class TrataBooleano
    {
        /// <summary>
        /// public static bool EhVerdadeiro(this bool? valor)
        /// </summary>
        /// retorna valor true se informado true
        public static bool EhVerdadeiro(this bool? valor)
        {
            // Null gives false. Only an actual true gives true.
            return valor.HasValue && valor == true;
        }
    }
}
