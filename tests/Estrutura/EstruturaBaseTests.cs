using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Titanium;
using Xunit;

namespace Enterprise.Tests.Estrutura
{
    /// <summary>
    /// The structure check as LoginCashTitanium runs it, against an empty MariaDB database made
    /// for each test. The server comes from TITANIUM_TEST_DB (a MySQL connection string without a
    /// database; default: the test user that .ci/mariadb.sh makes on 127.0.0.1).
    /// </summary>
    public class EstruturaBaseTests : IDisposable
    {
        static readonly MySqlConnectionStringBuilder Servidor = new MySqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("TITANIUM_TEST_DB") ?? "server=127.0.0.1;port=3306;uid=titanium;password=titanium");
        readonly string banco = "titanium_teste_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public EstruturaBaseTests()
        {
            Executa("CREATE DATABASE " + banco, false);
            EstruturaBase.ConexaoString = Conexao(banco);
        }

        public void Dispose() => Executa("DROP DATABASE IF EXISTS " + banco, false);

        static string Conexao(string banco) => new MySqlConnectionStringBuilder(Servidor.ConnectionString) { Database = banco }.ConnectionString;

        object Executa(string sql, bool noBanco = true, string nome = null)
        {
            using (var conexao = new MySqlConnection(Conexao(noBanco ? banco : "")))
            {
                conexao.Open();
                var comando = new MySqlCommand(sql, conexao);
                comando.Parameters.AddWithValue("@banco", banco);
                comando.Parameters.AddWithValue("@nome", nome);
                return comando.ExecuteScalar();
            }
        }

        // Every column of the database: table.column type null default key extra
        List<string> Colunas() {
            var lista = new List<string>();
            using (var conexao = new MySqlConnection(Conexao(banco)))
            {
                conexao.Open();
                var comando = new MySqlCommand("SELECT CONVERT(CONCAT_WS(' ', TABLE_NAME, COLUMN_NAME, COLUMN_TYPE, IS_NULLABLE, IFNULL(COLUMN_DEFAULT, '-'), COLUMN_KEY, EXTRA) USING utf8mb4) " +
                    "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @banco ORDER BY TABLE_NAME, ORDINAL_POSITION", conexao);
                comando.Parameters.AddWithValue("@banco", banco);
                using (var leitor = comando.ExecuteReader())
                    while (leitor.Read()) lista.Add(leitor.GetString(0));
            }
            return lista;
        }

        internal static List<Tabela> TabelasCashTitanium()
        {
            var tabelas = new List<Tabela>();
            tabelas.AddRange(new global::Titanium.Estrutura().Tabelas);
            tabelas.AddRange(new global::Cash.Estrutura().Tabelas);
            return tabelas;
        }

        static void Verifica(List<Tabela> tabelas) =>
            new EstruturaBase(tabelas).VerificaEstruturaAsync(true, new List<Type> { typeof(global::Titanium.Dados) });

        [Fact]
        public void CriaTodasAsTabelasEColunas_ESegundaVerificacaoNaoMudaNada()
        {
            var tabelas = TabelasCashTitanium();
            Verifica(tabelas);

            var colunas = Colunas();
            Assert.Equal(tabelas.Sum(t => t.Campos.Count), colunas.Count);
            Assert.Contains("cash_banco_caixa codi_banco_caixa smallint(6) NO - PRI auto_increment", colunas);
            Assert.Contains("cash_banco_caixa stat_caixa_diario tinyint(1) NO 0  ", colunas);
            Assert.Contains("cash_cheque_proprio_layout codi_cheque_proprio_layout smallint(2) NO - PRI ", colunas);
            Assert.Contains("sistema_empresa nume_ultNSU varchar(15) NO ''  ", colunas);

            Verifica(TabelasCashTitanium());
            Assert.Equal(colunas, Colunas());
        }

        [Fact]
        public void AcrescentaAColunaQueFalta_SemPerderAsLinhas()
        {
            Verifica(TabelasCashTitanium());
            Executa("ALTER TABLE cash_banco_caixa DROP COLUMN stat_caixa_diario, DROP COLUMN nome_titular");
            Executa("INSERT INTO cash_banco_caixa (nome_banco_caixa) VALUES (@nome)", nome: "CAIXA");

            Verifica(TabelasCashTitanium());

            Assert.Equal(1L, Convert.ToInt64(Executa("SELECT COUNT(*) FROM cash_banco_caixa WHERE nome_banco_caixa = @nome AND stat_caixa_diario = 0 AND nome_titular IS NULL", nome: "CAIXA")));
            Assert.Contains("cash_banco_caixa stat_caixa_diario tinyint(1) NO 0  ", Colunas());
        }

        // A receivable from a recurring contract, with a 12-character invoice number, and its card receipt, archived column by column
        [Fact]
        public void ContaReceberArquivadaColunaAColuna_GuardaTodasAsColunas()
        {
            var tabelas = TabelasCashTitanium();
            Verifica(tabelas);
            Executa("INSERT INTO cash_conta_receber (codi_contrato_recorrencia, nume_fatura) VALUES (7, @nome)", nome: "FAT-12345678");
            Executa("INSERT INTO cash_conta_receber_recebimento (codi_instituicao_financeira, nume_nsu_meio_eletronico) VALUES (3, @nome)", nome: "NSU-123");

            foreach (var tabela in new[] { "cash_conta_receber", "cash_conta_receber_recebimento" })
            {
                var colunas = string.Join(", ", tabelas.Single(t => t.Nome == tabela).Campos.Select(c => "`" + c.Nome + "`"));
                Executa("INSERT INTO " + tabela + "_arquivo (" + colunas + ") SELECT " + colunas + " FROM " + tabela);
            }

            Assert.Equal("7 FAT-12345678", Executa("SELECT CONCAT_WS(' ', codi_contrato_recorrencia, nume_fatura) FROM cash_conta_receber_arquivo"));
            Assert.Equal("3 NSU-123", Executa("SELECT CONCAT_WS(' ', codi_instituicao_financeira, nume_nsu_meio_eletronico) FROM cash_conta_receber_recebimento_arquivo"));
        }
    }
}
