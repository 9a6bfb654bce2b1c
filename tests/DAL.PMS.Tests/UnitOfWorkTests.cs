/*
 * Tests how UnitOfWork.Commit saves changes from several repositories and writes audit rows to a
 * separate log database. The constructor points the static log connection string at a new file and
 * creates its AuditData table from a script. It then seeds a user and a menu whose names the audit
 * rows pick up, plus two HowToMeasure rows to edit and delete. AuditRows reads the log back
 * through Dapper.
 */
using DAL.PMS.Entities;
using DALTATO.Dapper;
using SharedKernel.Global;
using SharedKernel.Global.Entities;
using SqlServerStandIn;
using Xunit;

namespace DAL.PMS.Tests
{
    public class UnitOfWorkTests
    {
        private readonly TestDatabase db = new TestDatabase();

        public UnitOfWorkTests()
        {
            // The log connection string is static and shared, so each test instance sets it again
            // here, and a test can overwrite it for its own run.
            ConnectionManager.BranchLogConnectionString = $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")}";
            StandInDatabase.RunScript(ConnectionManager.BranchLogConnectionString, Path.Combine(AppContext.BaseDirectory, "LoggingDB", "AuditData.sql"));
            db.Seed(new SecurityUser { SecurityUserCode = 5, Name = "Sara", Arabic_Name = "سارة" },
                new SystemMenu { SystemMenuCode = 9, Name = "Measures", Arabic_Name = "المقاييس" },
                new HowToMeasure { HowToMeasureCode = 1, Name = "Old" },
                new HowToMeasure { HowToMeasureCode = 2, Name = "Gone" });
        }

        /// <summary>
        /// Ordering by Action sorts the rows alphabetically as Added, Deleted, Modified, and the
        /// assertions rely on that order.
        /// </summary>
        private static List<dynamic> AuditRows()
        {
            return DapperDataLayer.Query<dynamic>(ConnectionManager.BranchLogConnectionString,
                "SELECT TableName, Action, KeyValues, NewValues, UserCode, UserDescription, UserDescriptionAr, MenuDescription, MenuDescriptionAr FROM AuditData ORDER BY Action").ToList();
        }

        [Fact]
        public void CommitSavesRowsAddedThroughTwoRepositories()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.HowToMeasureRepository.Add(new HowToMeasure { Name = "Count" });
                unitOfWork.TargetValueTypeRepository.Add(new TargetValueType { Name = "Number" });
                // Both adds go through one context, so a single Commit saves them and returns 2.
                Assert.Equal(2, unitOfWork.Commit());
            }

            using (var context = db.NewContext())
            {
                Assert.Contains(context.Set<HowToMeasure>(), p => p.Name == "Count");
                Assert.Equal("Number", Assert.Single(context.Set<TargetValueType>()).Name);
            }
        }

        [Fact]
        public void AuditedCommitLogsOneRowPerAddedModifiedAndDeletedEntity()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The second argument ends up as the logged user code, the third selects the menu
                // whose names are logged, and the last one turns logging on.
                unitOfWork.LogData = LogData.CreateLogData("127.0.0.1", 5, 9, "sara", true);
                var repository = unitOfWork.HowToMeasureRepository;
                repository.Add(new HowToMeasure { Name = "New" });
                repository.Edit(new HowToMeasure { HowToMeasureCode = 1, Name = "Edited" });
                repository.Remove(repository.GetById(2));
                Assert.Equal(3, unitOfWork.Commit());
                // With nothing pending, a second Commit saves nothing and returns 0.
                Assert.Equal(0, unitOfWork.Commit());
            }

            var rows = AuditRows();
            Assert.Equal(new[] { "Added", "Deleted", "Modified" }, rows.Select(p => (string)p.Action));
            // The added row got key 3 after the seeded codes 1 and 2, the deleted row is 2 and the
            // edited row is 1.
            Assert.Equal(new[] { "3", "2", "1" }, rows.Select(p => (string)p.KeyValues));
            // The added row's new values already hold its generated key, so they are captured
            // after the insert.
            Assert.Contains("\"HowToMeasureCode\":3,", (string)rows[0].NewValues);
            Assert.All(rows, p => Assert.Equal("HowToMeasure", (string)p.TableName));
            // UserCode comes back from SQLite as a 64-bit integer, hence the long cast.
            Assert.All(rows, p => Assert.Equal(5L, (long)p.UserCode));
            Assert.All(rows, p => Assert.Equal("Sara|سارة|Measures|المقاييس", $"{p.UserDescription}|{p.UserDescriptionAr}|{p.MenuDescription}|{p.MenuDescriptionAr}"));
        }

        [Fact]
        public void AuditedCommitByAnUnknownUserAndMenuStillLogs()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // User 6 and menu 8 were never seeded, yet one audit row is still written with
                // user code 6.
                unitOfWork.LogData = LogData.CreateLogData("127.0.0.1", 6, 8, "sara", true);
                unitOfWork.HowToMeasureRepository.Add(new HowToMeasure { Name = "New" });
                Assert.Equal(1, unitOfWork.Commit());
            }

            Assert.Equal(6L, (long)Assert.Single(AuditRows()).UserCode);
        }

        [Fact]
        public void FailingAuditLogDoesNotFailTheCommit()
        {
            // This log file never gets the AuditData script, so writing the audit fails, while the
            // business row must still be saved.
            ConnectionManager.BranchLogConnectionString = $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")}";
            using (var unitOfWork = db.NewUnitOfWork())
            {
                unitOfWork.LogData = LogData.CreateLogData("127.0.0.1", 5, 9, "sara", true);
                unitOfWork.HowToMeasureRepository.Add(new HowToMeasure { Name = "New" });
                Assert.Equal(1, unitOfWork.Commit());
            }

            using (var context = db.NewContext())
                Assert.Contains(context.Set<HowToMeasure>(), p => p.Name == "New");
        }

        [Fact]
        public void UnauditedCommitLogsNothing()
        {
            using (var unitOfWork = db.NewUnitOfWork())
            {
                // With the last argument false, Commit saves the row and writes no audit row.
                unitOfWork.LogData = LogData.CreateLogData("127.0.0.1", 5, 9, "sara", false);
                unitOfWork.HowToMeasureRepository.Add(new HowToMeasure { Name = "New" });
                Assert.Equal(1, unitOfWork.Commit());
            }

            Assert.Empty(AuditRows());
        }
    }
}
