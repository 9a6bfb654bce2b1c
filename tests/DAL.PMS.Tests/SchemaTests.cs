/*
 * Checks that the database built from the context model accepts a graph insert, returns a loaded
 * navigation and the audit values through repositories, and maps entities to the expected schemas
 * and tables.
 */
using DAL.PMS.Entities;
using DAL.PMS.Entities.PerformanceSystem;
using Microsoft.EntityFrameworkCore;
using SharedKernel.Global.Entities;
using Xunit;

namespace DAL.PMS.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void CreatesSchemaAndReadsBackNavigationsAndOwnedAudit()
        {
            var db = new TestDatabase();
            db.Seed(new Division { DivisionCode = "V1", Name = "Division" },
                new Department { DepartmentCode = "D1", Name = "Sales", DivisionCode = "V1" },
                new Section { SectionCode = "S1", Name = "North", DepartmentCode = "D1" });

            using (var unitOfWork = db.NewUnitOfWork())
            {
                // The new HowToMeasure and TargetValueType are inserted together with the measure
                // type, so Commit reports 3 rows.
                unitOfWork.MeasureTypeRepository.Add(new MeasureType { Name = "Type", HowToMeasure = new HowToMeasure(), TargetValueType = new TargetValueType(), Audit = new CreateModify { CreatedBy = 7, CreationDate = new DateTime(2026, 1, 2) } });
                Assert.Equal(3, unitOfWork.Commit());
            }

            using (var unitOfWork = db.NewUnitOfWork())
            {
                // GetById returns the section with its Department already loaded, which this line
                // needs to read the name.
                Assert.Equal("Sales", unitOfWork.SectionRepository.GetById("S1").Department.Name);
                var measureType = Assert.Single(unitOfWork.MeasureTypeRepository.GetAll());
                Assert.Equal(7, measureType.Audit.CreatedBy);
                Assert.Equal(new DateTime(2026, 1, 2), measureType.Audit.CreationDate);
            }

            // SubEvaluation maps to the PMS schema, while Department and Position stay in dbo.
            using (var context = db.NewContext())
                Assert.Equal(new[] { "PMS.SubEvaluations", "dbo.Departments", "dbo.Positions" }, new[] { typeof(SubEvaluation), typeof(Department), typeof(Position) }
                    .Select(t => context.Model.FindEntityType(t)).Select(t => t.GetSchema() + "." + t.GetTableName()));
        }
    }
}
