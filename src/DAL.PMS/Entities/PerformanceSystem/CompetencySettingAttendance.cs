/*
 * Attendance row with audit data, tied to its parent competency setting by CompetencySettingCode.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencySettingAttendance : IAudit
    {
        public int CompetencySettingAttendanceCode { get; set; }
        public int CompetencySettingCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
