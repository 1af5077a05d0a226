// Stand-in for SQL Server, which does not run here: a DbProviderFactory whose connection hands
// LINQ to SQL's T-SQL on to SQLite, rewriting only the forms that SQLite lacks.
using Microsoft.Data.Sqlite;
using System.Data.Common;

namespace SqlServerStandIn
{
    public class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() => new StandInConnection();
    }

    public class StandInConnection : SqliteConnection
    {
        public override SqliteCommand CreateCommand() => new StandInCommand { Connection = this, Transaction = Transaction };
    }

    public class StandInCommand : SqliteCommand
    {
        public override string CommandText
        {
            get => base.CommandText;
            set => base.CommandText = (value.StartsWith("SELECT TOP (1) ") ? "SELECT " + value.Substring(15) + " LIMIT 1" : value)
                .Replace("SELECT SCOPE_IDENTITY()", ";SELECT last_insert_rowid()").Replace("NUMERIC(18,0) IDENTITY(1,1)", "INTEGER");
        }
    }
}
