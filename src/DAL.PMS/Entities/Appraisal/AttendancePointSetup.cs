/*
 * Setup entity with creation audit columns and five virtual child collections, each loaded lazily
 * from the child rows whose AttendancePointSetupCode equals this key.
 */
using System;
using System.Collections.Generic;

namespace DAL.PMS.Entities.Appraisal
{
    public class AttendancePointSetup
    {
        public int AttendancePointSetupCode { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string? CreationDateHijri { get; set; }

        #region Relations
        /// <summary>
        /// Every child type holds AttendancePointSetupCode, the property the context binds as the
        /// foreign key for these collections.
        /// </summary>
        public virtual ICollection<AttendancePointVacation> AttendancePointVacations { get; set; }
        public virtual ICollection<AttendancePointTimePermission> AttendancePointTimePermissions { get; set; }
        public virtual ICollection<AttendancePointPenalty> AttendancePointPenalties { get; set; }
        public virtual ICollection<AttendancePointMissingFingerprint> AttendancePointMissingFingerprints { get; set; }
        public virtual ICollection<AttendancePointShortAndLate> AttendancePointShortAndLate { get; set; }
        #endregion
    }
}
