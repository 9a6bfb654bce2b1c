/*
 * Every context from NewContext opens the same file, so rows saved by Seed or by a unit of work
 * are visible to any later context or unit of work.
 */
using DAL.PMS;
using DAL.PMS.ApplicationContext;
using DALTATO.Dapper;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global;
using SqlServerStandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DAL.PMS.Tests
{
    // A fresh stand-in database file with the whole schema, and the library pointed at it.
    public class TestDatabase
    {
        /// <summary>
        /// A new GUID file name per instance keeps each test's data apart.
        /// </summary>
        public string ConnectionString { get; } = $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")}";

        public TestDatabase()
        {
            DapperDataLayer.ConnectionFactory = StandInDatabase.Open;
            ConnectionManager.BranchConnectionString = ConnectionString;
            // EnsureCreated first builds the tables of the context model; the script then runs on
            // the same file once that schema exists.
            using (var context = NewContext())
                context.Database.EnsureCreated();
            StandInDatabase.RunScript(ConnectionString, Path.Combine(AppContext.BaseDirectory, "DAL.PMS", "Scripts", "RawSqlTables.sql"));
        }

        public PMSContext NewContext()
        {
            return new PMSContext(new DbContextOptionsBuilder<PMSContext>().UseSqlite(ConnectionString).Options);
        }

        public UnitOfWork NewUnitOfWork()
        {
            return new UnitOfWork(NewContext());
        }

        /// <summary>
        /// Seeds through its own context and saves at once, so the rows are committed before any
        /// unit of work starts and are not tracked by it.
        /// </summary>
        public void Seed(params object[] rows)
        {
            using (var context = NewContext())
            {
                context.AddRange(rows);
                context.SaveChanges();
            }
        }
    }
}
