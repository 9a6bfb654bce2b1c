// Stand-in for SQL Server, which these machines do not have: a SQLite database file opened so that
// the T-SQL the DAL sends runs on it. GETDATE() is registered as a function, and the same file is
// attached as PMS and as dbo so that [PMS].X and [dbo].[X] name the tables of the one file. Its
// connections are not pooled, so that EF Core's own connections to the file never carry the attachments.
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class StandInDatabase
    {
        public static SqliteConnection Open(string connectionString)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder(connectionString) { Pooling = false }.ToString());
            connection.CreateFunction("GETDATE", () => DateTime.Now);
            connection.Open();
            Execute(connection, $"ATTACH DATABASE '{connection.DataSource}' AS PMS; ATTACH DATABASE '{connection.DataSource}' AS dbo;");
            return connection;
        }

        public static void RunScript(string connectionString, string scriptPath)
        {
            using (var connection = Open(connectionString))
                Execute(connection, File.ReadAllText(scriptPath));
        }

        private static void Execute(SqliteConnection connection, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
    }
}
