namespace DAL.PMS.Entities.Appraisal
{
    /// <summary>
    /// Entity with only its key, EvaluationTypeElementCategoryDetailCode, named by the
    /// class-plus-Code rule.
    /// </summary>
    public class EvaluationTypeElementCategoryDetail
    {
        public int EvaluationTypeElementCategoryDetailCode { get; set; }
    }
}
