/*
 * KPI element linked to departments and user types through two child collections, and each child
 * holds KPIElementCode. It carries an Audit record without implementing IAudit.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class KPIElement
    {
        public int KPIElementCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<KPIElementDepartment> KPIElementDepartments { get; set; }
        public virtual ICollection<KPIElementUserType> KPIElementUserType { get; set; }
        #endregion
    }
}
