/*
 * Child row of AttendancePointSetup, linked by its AttendancePointSetupCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointPenalty
    {
        public int AttendancePointPenaltyCode { get; set; }
        public int AttendancePointSetupCode { get; set; }
    }
}
