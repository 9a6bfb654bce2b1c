/*
 * Adds optional measure type and category filters to QuickSearchDto.
 */
using SharedKernel.Global.Dto;

namespace DAL.PMS.Model
{
    public class SearchMeasureSettingDto : QuickSearchDto
    {
        public int? SrchMeasureTypeCode { get; set; }
        public int? SrchMeasureCategoryCode { get; set; }
    }
}
