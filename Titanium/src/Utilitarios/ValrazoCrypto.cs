using System.Text;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Cifra reversível das senhas, matrizes de permissões e validades de licença gravadas no banco.
    /// As duas chaves (ex.: usuário e empresa) mudam o deslocamento de cada caractere, de modo que o
    /// mesmo texto cifrado para outro usuário/empresa não se decifra igual. Os caracteres imprimíveis
    /// (32 a 126) continuam imprimíveis. O texto cifrado tem ao menos 16 caracteres (o primeiro diz quantos espaços
    /// completaram o texto curto), de modo que um valor mais curto guardado no banco é texto aberto, como a tela de
    /// usuários o trata.
    /// </summary>
    public class ValrazoCrypto
    {
        private const int Primeiro = 32;
        private const int Faixa = 95;
        private const int TamanhoMinimo = 16;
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
            if (string.IsNullOrEmpty(texto)) return texto;
            int enchimento = System.Math.Max(0, TamanhoMinimo - 1 - texto.Length);
            return (char)(Primeiro + enchimento) + Aplica(texto + new string(' ', enchimento), 1);
        }

        public string Descriptografa(string texto)
        {
            if (string.IsNullOrEmpty(texto)) return texto;
            string aberto = Aplica(texto.Substring(1), -1);
            int enchimento = System.Math.Min(System.Math.Max(0, texto[0] - Primeiro), aberto.Length);
            return aberto.Substring(0, aberto.Length - enchimento);
        }
    }
}
