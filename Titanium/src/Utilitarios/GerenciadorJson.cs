namespace Titanium.Utilitarios
{
    public class GerenciadorJson
    {
        /// <summary>
        /// This matches plain text and does not parse. With json {"a":1,"b":2}, chave "\"a\":" and
        /// delimiter ",", it returns "1".
        /// </summary>
        public static string ExtrairValor(string json, string chave, string delimitadorFinal)
        {
            // Procura pelo valor da chave informada
            int indexInicio = json.IndexOf(chave);
            if (indexInicio == -1) return "";

            // Move o índice para o começo do valor após a chave
            indexInicio += chave.Length;

            // Encontra o final do valor
            int indexFim = json.IndexOf(delimitadorFinal, indexInicio);
            // The value runs to the end when no delimiter follows, which is why '}' is stripped.
            if (indexFim == -1) indexFim = json.Length;

            // Extrai apenas o valor da chave
            return json.Substring(indexInicio, indexFim - indexInicio).Trim().Replace("}", "");
        }
    }
}
