/*
 * Child row of AttendancePointSetup, linked by its AttendancePointSetupCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointTimePermission
    {
        public int AttendancePointTimePermissionCode { get; set; }
        public int AttendancePointSetupCode { get; set; }
    }
}
