/*
 * Assigns a measure setting to one employee with a sequence, a contribution rate, and target,
 * lower and upper bounds held either as numbers or as dates. ConvertToHistory copies the row into
 * a MeasureSettingAssignationHistory snapshot.
 */
using SharedKernel.Global.Entities;
using System;

namespace DAL.PMS.Entities
{
    public class MeasureSettingAssignation
    {
        public int MeasureSettingAssignationCode { get; set; }
        public int MeasureSettingCode { get; set; }
        public int EmployeeCode { get; set; }
        public int Sequence { get; set; }     
        public double ContributionRate { get; set; }
        public double? NumericTargetValue { get; set; }
        public double? NumericLowerValue { get; set; }
        public double? NumericUpperValue { get; set; }
        public DateTime? DateTargetValue { get; set; }
        public DateTime? DateLowerValue { get; set; }
        public DateTime? DateUpperValue { get; set; }

        #region Relations
        public virtual Creation Audit { get; set; }
        public virtual MeasureSetting MeasureSetting { get; set; }
        #endregion

        /// <summary>
        /// Builds a history row from this assignation's values and takes ActionDate and ActionBy
        /// from Audit.CreationDate and Audit.CreatedBy. Audit must be loaded, because reading a
        /// member of a null Audit throws a NullReferenceException. The assignation's own key and
        /// its MeasureSetting navigation are not copied.
        /// </summary>
        public MeasureSettingAssignationHistory ConvertToHistory()
        {
            return new MeasureSettingAssignationHistory
            {
                ActionDate = Audit.CreationDate,
                ActionBy = Audit.CreatedBy,                
                ContributionRate = ContributionRate,
                DateLowerValue = DateLowerValue,
                DateTargetValue = DateTargetValue,
                DateUpperValue = DateUpperValue,
                EmployeeCode = EmployeeCode,
                MeasureSettingCode = MeasureSettingCode,
                NumericLowerValue = NumericLowerValue,
                NumericTargetValue = NumericTargetValue,
                NumericUpperValue = NumericUpperValue,
                Sequence = Sequence               
            };
        }
    }
}
