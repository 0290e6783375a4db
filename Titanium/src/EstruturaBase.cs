using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;

namespace Titanium
{
    /// <summary>
    /// Verifica o banco de dados contra as tabelas da Estrutura: cria as tabelas que faltam e
    /// acrescenta as colunas que faltam. Nada que já existe é alterado ou removido. Depois carrega
    /// os dados fixos, criando uma instância de cada classe Dados informada (o construtor faz o
    /// trabalho e grava em ErroDadosFixos a etapa que falhar).
    /// </summary>
    public class EstruturaBase
    {
        /// <summary>
        /// A mensagem da etapa de dados fixos que falhou na última verificação, ou "" se nenhuma.
        /// </summary>
        public static string ErroDadosFixos = "";

        /// <summary>
        /// A conexão usada pela verificação. Vazia, é montada das configurações (enderecoBanco,
        /// nomeBanco) e do usuário, senha e porta do Login, como as demais conexões diretas.
        /// </summary>
        public static string ConexaoString = "";

        List<Tabela> Tabelas;

        public EstruturaBase(List<Tabela> tabelas)
        {
            Tabelas = tabelas;
        }

        /// <summary>
        /// Faz a verificação numa tarefa em segundo plano. Com aguardaConclusao, só retorna quando
        /// ela termina, e uma falha na estrutura é lançada para quem chamou.
        /// </summary>
        public Task VerificaEstruturaAsync(bool aguardaConclusao, List<Type> dadosParaAtualizar)
        {
            Task tarefa = Task.Run(() =>
            {
                VerificaEstrutura();
                AtualizaDadosFixos(dadosParaAtualizar);
            });
            if (aguardaConclusao)
                tarefa.GetAwaiter().GetResult();
            return tarefa;
        }

        void VerificaEstrutura()
        {
            using (MySqlConnection conexao = new MySqlConnection(string.IsNullOrEmpty(ConexaoString) ? ConexaoDoLogin() : ConexaoString))
            {
                conexao.Open();

                // Colunas que cada tabela já tem no banco (convertidas a utf8mb4: o conector não lê
                // o utf8mb3 que o MariaDB e o MySQL 8 dão aos nomes do information_schema)
                var colunasExistentes = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
                using (MySqlCommand comando = new MySqlCommand("SELECT CONVERT(TABLE_NAME USING utf8mb4), CONVERT(COLUMN_NAME USING utf8mb4) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()", conexao))
                using (MySqlDataReader leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        HashSet<string> colunas;
                        if (!colunasExistentes.TryGetValue(leitor.GetString(0), out colunas))
                            colunasExistentes.Add(leitor.GetString(0), colunas = new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                        colunas.Add(leitor.GetString(1));
                    }
                }

                foreach (Tabela tabela in Tabelas.Where(t => !t.Obsoleta))
                {
                    string sql;
                    HashSet<string> colunas;
                    if (!colunasExistentes.TryGetValue(tabela.Nome, out colunas))
                    {
                        List<string> definicoes = tabela.Campos.Select(c => "`" + c.Nome + "` " + c.Tipo).ToList();
                        List<string> chave = tabela.Campos.Where(c => c.ChavePrimaria).Select(c => "`" + c.Nome + "`").ToList();
                        if (chave.Any())
                            definicoes.Add("PRIMARY KEY (" + string.Join(", ", chave) + ")");
                        sql = "CREATE TABLE `" + tabela.Nome + "` (" + string.Join(", ", definicoes) + ")";
                    }
                    else
                    {
                        List<Campo> faltantes = tabela.Campos.Where(c => !colunas.Contains(c.Nome)).ToList();
                        if (!faltantes.Any())
                            continue;
                        sql = "ALTER TABLE `" + tabela.Nome + "` " + string.Join(", ", faltantes.Select(c => "ADD COLUMN `" + c.Nome + "` " + c.Tipo +
                            (c.ChavePrimaria ? ", ADD PRIMARY KEY (`" + c.Nome + "`)" : "")));
                    }
                    using (MySqlCommand comando = new MySqlCommand(sql, conexao))
                        comando.ExecuteNonQuery();
                }
            }
        }

        // Fora de linha: o Login é uma Window, e só carregá-lo já exige o WPF
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string ConexaoDoLogin()
        {
            return "server=" + Settings.Default.enderecoBanco + "; database=" + Settings.Default.nomeBanco + "; uid=" + Login.UserBanco + "; password=" + Login.PasswordBanco + "; port=" + Login.PortaMySqlServer;
        }

        static void AtualizaDadosFixos(List<Type> dadosParaAtualizar)
        {
            ErroDadosFixos = "";
            foreach (Type dados in dadosParaAtualizar)
            {
                try
                {
                    Activator.CreateInstance(dados);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }
}
