/*
 * Builds the DataContext's connection from the Questionnaire connection string. The string's
 * provider name selects a registered DbProviderFactory, which creates the connection, and then the
 * string is assigned to it.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;

namespace Questionnaire.DataProvider
{
    public class RepositoryContext : DataContext
    {
        public RepositoryContext() : base(CreateConnection())
        {
        }

        private static DbConnection CreateConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Questionnaire"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }
}
