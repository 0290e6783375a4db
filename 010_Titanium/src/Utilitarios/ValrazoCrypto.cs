using System.Text;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Cifra reversível das senhas, matrizes de permissões e validades de licença gravadas no banco.
    /// As duas chaves (ex.: usuário e empresa) mudam o deslocamento de cada caractere, de modo que o
    /// mesmo texto cifrado para outro usuário/empresa não se decifra igual. Os caracteres imprimíveis
    /// (32 a 126) continuam imprimíveis e o tamanho do texto não muda.
    /// </summary>
    public class ValrazoCrypto
    {
        private const int Primeiro = 32;
        private const int Faixa = 95;
        private readonly int chave1;
        private readonly int chave2;

        public ValrazoCrypto(int chave1 = 0, int chave2 = 0)
        {
            this.chave1 = chave1;
            this.chave2 = chave2;
        }

        private int Deslocamento(int posicao)
        {
            int d = (chave1 + 7) * (posicao + 3) + (chave2 + 11) * (posicao + 1) * (posicao + 1);
            d %= Faixa;
            return d < 0 ? d + Faixa : d;
        }

        private string Aplica(string texto, int sentido)
        {
            if (string.IsNullOrEmpty(texto)) return texto;
            var sb = new StringBuilder(texto.Length);
            for (int i = 0; i < texto.Length; i++)
            {
                int c = texto[i];
                if (c < Primeiro || c >= Primeiro + Faixa) { sb.Append(texto[i]); continue; }
                int v = (c - Primeiro + sentido * Deslocamento(i)) % Faixa;
                if (v < 0) v += Faixa;
                sb.Append((char)(Primeiro + v));
            }
            return sb.ToString();
        }

        public string Criptografa(string texto)
        {
            return Aplica(texto, 1);
        }

        public string Descriptografa(string texto)
        {
            return Aplica(texto, -1);
        }
    }
}
