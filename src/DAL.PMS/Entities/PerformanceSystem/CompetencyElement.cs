/*
 * Competency element linked to competencies, sections, positions and levels through four child
 * collections, and each child holds CompetencyElementCode as its key back. It carries an Audit
 * record but does not implement IAudit.
 */
using SharedKernel.Global.Entities;
using System.Collections.Generic;

namespace DAL.PMS.Entities.PerformanceSystem
{
    public class CompetencyElement
    {
        public int CompetencyElementCode { get; set; }

        #region Relations
        public virtual CreateModify Audit { get; set; }
        public virtual ICollection<CompetencyElementCompetency> CompetencyElementCompetencies { get; set; }
        public virtual ICollection<CompetencyElementSection> CompetencyElementSections { get; set; }
        public virtual ICollection<CompetencyElementPosition> CompetencyElementPositions { get; set; }
        public virtual ICollection<CompetencyElementLevel> CompetencyElementLevels { get; set; }
        #endregion
    }
}
