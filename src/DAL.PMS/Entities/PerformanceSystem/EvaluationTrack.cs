/*
 * Holds only an integer key and its CreateModify audit record.
 */
using SharedKernel.Global.Entities;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class EvaluationTrack : IAudit
    {
        public int EvaluationTrackCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        #endregion
    }
}
