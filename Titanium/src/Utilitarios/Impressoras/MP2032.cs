using System.Runtime.InteropServices;

namespace Titanium.Utilitarios.Impressoras
{
    /// <summary>
    /// Funções da DLL das impressoras Bematech (MP2032.dll) usadas pelo WPF e Windows Forms.
    /// </summary>
    public class MP2032
    {
        /// <summary>
        /// The DLL is loaded on the first call; if Windows cannot find it, that call throws
        /// DllNotFoundException.
        /// </summary>
        [DllImport("MP2032.dll")]
        public static extern int ConfiguraModeloImpressora(int modelo);

        [DllImport("MP2032.dll")]
        public static extern int IniciaPorta(string porta);

        [DllImport("MP2032.dll")]
        public static extern int FechaPorta();

        [DllImport("MP2032.dll")]
        public static extern int FormataTX(string texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado);

        [DllImport("MP2032.dll")]
        public static extern int ComandoTX(string comando, int tamanho);

        [DllImport("MP2032.dll")]
        public static extern int AcionaGuilhotina(int modo);

        [DllImport("MP2032.dll")]
        public static extern int ImprimeBmpEspecial(string arquivo, int x, int y, int angulo = 0);
    }
}
