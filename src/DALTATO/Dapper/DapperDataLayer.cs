/*
 * Runs raw SQL through Dapper on a connection created for each call and disposed when the call
 * returns. The connection comes from a settable factory that, by default, builds a SqlConnection
 * from the connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using Microsoft.Data.SqlClient;

namespace DALTATO.Dapper
{
    public static class DapperDataLayer
    {
        public static Func<string, IDbConnection> ConnectionFactory { get; set; } = connectionString => new SqlConnection(connectionString);

        /// <summary>
        /// ToList materializes the rows before the using block disposes the connection; a null
        /// parameter dictionary sends no parameters.
        /// </summary>
        public static IEnumerable<T> Query<T>(string connectionString, string sql, IDictionary<string, object> parameters = null)
        {
            using (IDbConnection connection = ConnectionFactory(connectionString))
            {
                return connection.Query<T>(sql, parameters == null ? null : new DynamicParameters(parameters)).ToList();
            }
        }

        /// <summary>
        /// Returns Dapper's count of affected rows; this overload takes no parameters, so the SQL
        /// must be complete as given.
        /// </summary>
        public static int Execute(string connectionString, string sql)
        {
            using (IDbConnection connection = ConnectionFactory(connectionString))
            {
                return connection.Execute(sql);
            }
        }
    }
}
