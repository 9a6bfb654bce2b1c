/*
 * Child row of AttendancePointSetup, linked by its AttendancePointSetupCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointVacation
    {
        public int AttendancePointVacationCode { get; set; }
        public int AttendancePointSetupCode { get; set; }
    }
}
