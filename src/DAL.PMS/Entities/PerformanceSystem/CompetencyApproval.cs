/*
 * Approval record with audit data and an integer Status. It owns its signature rows, and each
 * CompetencyApprovalSignature points back through CompetencyApprovalCode.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyApproval : IAudit
    {
        public int CompetencyApprovalCode { get; set; }
        public int Status { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<CompetencyApprovalSignature> CompetencyApprovalSignatures { get; set; }
        #endregion
    }
}
