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

        // Mono's System.Data.Entity comes without the XSDs EF validates csdl/ssdl/msl and provider manifests against;
        // when it asks for one, it gets an empty schema from this assembly (on .NET Framework this never fires).
        static MySqlEntityProviderFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
                e.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal) && e.Name.EndsWith(".xsd", StringComparison.Ordinal)
                    ? typeof(MySqlEntityProviderFactory).Assembly : null;
        }

        public override DbCommand CreateCommand() => MySqlClientFactory.Instance.CreateCommand();
        public override DbConnection CreateConnection() => MySqlClientFactory.Instance.CreateConnection();

        public object GetService(Type serviceType) =>
            serviceType == typeof(DbProviderServices) ? MySqlEntityProviderServices.Instance : null;
    }
}
