// Stand-in for the MySQL provider of System.Data.Entity (EF4): the provider factory registered under the invariant
// name MySql.Data.MySqlClient. It hands every ADO.NET object on to MySql.Data and gives EF its provider services.
using System;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace MySql.Data.Entity
{
    public sealed class MySqlEntityProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly MySqlEntityProviderFactory Instance = new MySqlEntityProviderFactory();

        public override bool CanCreateDataSourceEnumerator => false;
        public override DbCommand CreateCommand() => MySqlClientFactory.Instance.CreateCommand();
        public override DbCommandBuilder CreateCommandBuilder() => MySqlClientFactory.Instance.CreateCommandBuilder();
        public override DbConnection CreateConnection() => MySqlClientFactory.Instance.CreateConnection();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => MySqlClientFactory.Instance.CreateConnectionStringBuilder();
        public override DbDataAdapter CreateDataAdapter() => MySqlClientFactory.Instance.CreateDataAdapter();
        public override DbParameter CreateParameter() => MySqlClientFactory.Instance.CreateParameter();

        public object GetService(Type serviceType) =>
            serviceType == typeof(DbProviderServices) ? MySqlEntityProviderServices.Instance : null;
    }
}
