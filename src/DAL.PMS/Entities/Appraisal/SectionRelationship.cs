/*
 * Entity with only its key, SectionRelationshipCode, named by the class-plus-Code rule.
 */
namespace DAL.PMS.Entities.Appraisal
{
    public class SectionRelationship
    {
        public int SectionRelationshipCode { get; set; }
    }
}
