/*
 * Child row of AttendancePointSetup, linked by its AttendancePointSetupCode foreign key.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointMissingFingerprint
    {
        public int AttendancePointMissingFingerprintCode { get; set; }
        public int AttendancePointSetupCode { get; set; }
    }
}
