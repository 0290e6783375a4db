using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using MySql.Data.MySqlClient;
using Titanium;
using Xunit;

namespace Enterprise.Tests.EF
{
    [CollectionDefinition("EF", DisableParallelization = true)] // EstruturaBase.ConexaoString is static, as tests/Estrutura sets it too
    public class ColecaoEF { }

    /// <summary>
    /// A database of its own for each test (TITANIUM_TEST_DB or the local test user), built by EstruturaBase from
    /// Titanium's and Cash's Estrutura as tests/Estrutura does, and the entity connections of the two models on it.
    /// </summary>
    [Collection("EF")]
    public abstract class BancoTeste : IDisposable
    {
        static readonly MySqlConnectionStringBuilder Servidor = new MySqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("TITANIUM_TEST_DB") ?? "server=127.0.0.1;port=3306;uid=titanium;password=titanium");
        protected readonly string banco = "titanium_teste_ef_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static BancoTeste() => SemWpf.Instala();

        protected BancoTeste()
        {
            Executa("CREATE DATABASE " + banco);
            EstruturaBase.ConexaoString = Conexao(banco);
            new EstruturaBase(Enterprise.Tests.Estrutura.EstruturaBaseTests.TabelasCashTitanium()).VerificaEstruturaAsync(true, new List<Type>());
        }

        public void Dispose() => Executa("DROP DATABASE IF EXISTS " + banco);

        protected static string Conexao(string banco) => new MySqlConnectionStringBuilder(Servidor.ConnectionString) { Database = banco }.ConnectionString;

        static void Executa(string sql)
        {
            using (var conexao = new MySqlConnection(Conexao("")))
            {
                conexao.Open();
                new MySqlCommand(sql, conexao).ExecuteNonQuery();
            }
        }

        string Entidades(string metadados) => new EntityConnectionStringBuilder
        {
            Metadata = metadados, Provider = "MySql.Data.MySqlClient", ProviderConnectionString = Conexao(banco)
        }.ConnectionString;

        protected string ConexaoCash => Entidades("res://Titanium/TitaniumModelo.csdl|res://Cash/CashModelo.csdl|res://Cash/CashModelo.ssdl|res://Cash/CashModelo.msl");
        protected string ConexaoTitanium => Entidades("res://Titanium/TitaniumModelo.csdl|res://Titanium/TitaniumModelo.ssdl|res://Titanium/TitaniumModelo.msl");

        protected global::Cash.CashEntidades Contexto() => new global::Cash.CashEntidades(ConexaoCash);
    }
}
