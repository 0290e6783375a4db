namespace Titanium
{
    /// <summary>
    /// Uma coluna de uma Tabela da Estrutura: o nome e o tipo em texto SQL do MySQL, tal como
    /// escrito (com NOT NULL, DEFAULT e AUTO_INCREMENT quando houver). ChavePrimaria marca a
    /// coluna que é a chave primária da tabela.
    /// </summary>
    public class Campo
    {
        public string Nome;
        public string Tipo;
        public bool ChavePrimaria;

        public Campo(string nome, string tipo, bool chavePrimaria = false)
        {
            Nome = nome;
            Tipo = tipo;
            ChavePrimaria = chavePrimaria;
        }
    }
}
