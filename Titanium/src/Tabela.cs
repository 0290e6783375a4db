using System.Collections.Generic;

namespace Titanium
{
    /// <summary>
    /// Uma tabela do banco de dados, com as suas colunas em Campos na ordem em que são criadas.
    /// Uma tabela Obsoleta não é criada nem alterada pela verificação da estrutura.
    /// </summary>
    public class Tabela
    {
        public string Nome;
        public string Descricao;
        public bool Obsoleta;
        public List<Campo> Campos = new List<Campo>();

        public Tabela(string nome, string descricao, bool obsoleta = false)
        {
            Nome = nome;
            Descricao = descricao;
            Obsoleta = obsoleta;
        }
    }
}
