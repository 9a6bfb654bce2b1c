/*
 * Objective linked to departments through ObjectiveDepartments, and each of those rows holds
 * ObjectiveCode. It carries an Audit record without implementing IAudit.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class Objective
    {
        public int ObjectiveCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<ObjectiveDepartment> ObjectiveDepartments { get; set; }
        #endregion
    }
}
