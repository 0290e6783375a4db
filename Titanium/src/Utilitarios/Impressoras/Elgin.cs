/*
 * Declares native entry points from one printer DLL, each returning an int status, plus a helper
 * that prints text with its accents removed. The DLL is loaded and each function resolved by name
 * on its first call, so a missing DLL fails only when a method is used.
 */
using System.Runtime.InteropServices;

namespace Titanium.Utilitarios.Impressoras
{
    /// <summary>
    /// Representa as funções da impressora para uso no WPF e Windows Forms
    /// </summary>
    public class Elgin
    {
        [DllImport("E1_Impressora01.dll")]
        public static extern int AbreConexaoImpressora(int tipo, string modelo, string conexao, int parametro);

        [DllImport("E1_Impressora01.dll")]
        public static extern int InicializaImpressora();

        [DllImport("E1_Impressora01.dll")]
        public static extern int FechaConexaoImpressora();

        [DllImport("E1_Impressora01.dll")]
        public static extern int Corte(int avanco);

        [DllImport("E1_Impressora01.dll")]
        public static extern int AvancaPapel(int linhas);

        [DllImport("E1_Impressora01.dll")]
        public static extern int ImpressaoTexto(string dados, int posicao, int stilo, int tamanho);

        [DllImport("E1_Impressora01.dll")]
        public static extern int AbreGavetaElgin();

        [DllImport("E1_Impressora01.dll")]
        public static extern int ImprimeImagem(string path);

        [DllImport("E1_Impressora01.dll")]
        public static extern int ImpressaoQRCode(string dados, int tamanho, int nivelCorrecao);

        /// <summary>
        /// Strips accents through TrataString.RemoveAcentos with "\n" as its second argument, then
        /// appends a newline so each call ends its own line. The int status from ImpressaoTexto is
        /// discarded.
        /// </summary>
        public static void ImpressaoSemAcentos(string dados, int posicao, int stilo, int tamanho)
        {
            ImpressaoTexto(TrataString.RemoveAcentos(dados, "\n") + "\n", posicao, stilo, tamanho);
        }

    }
}
