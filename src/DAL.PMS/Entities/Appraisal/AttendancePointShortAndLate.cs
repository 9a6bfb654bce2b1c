/*
 * Child row of AttendancePointSetup, linked by its AttendancePointSetupCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointShortAndLate
    {
        public int AttendancePointShortAndLateCode { get; set; }
        public int AttendancePointSetupCode { get; set; }
    }
}
