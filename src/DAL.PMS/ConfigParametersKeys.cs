/*
 * Supplies configuration key names and a SQL template that selects the ConfigValue stored for one
 * ConfigKey.
 */
namespace DAL.PMS;

public static class ConfigParametersKeys
{
    public static string QueryGetConfigParameterValueByKey => "SELECT ConfigValue FROM ConfigParameter WHERE ConfigKey='{0}'";

    /// <summary>
    /// Each key property returns its own name through nameof, so the string stays equal to the
    /// identifier even after a rename.
    /// </summary>
    public static string APPrCalcEvaluationByWeightElements => nameof(APPrCalcEvaluationByWeightElements);
    public static string APPEvaluationElementWeightDependOn => nameof(APPEvaluationElementWeightDependOn);
    public static string WFStartUserTypeIndex => nameof(WFStartUserTypeIndex);
    public static string WFMaxUserTypeIndex => nameof(WFMaxUserTypeIndex);
    public static string AddOrganizationStructureFrom => nameof(AddOrganizationStructureFrom);
    public static string EvaluatorNumStartCompetencySignature => nameof(EvaluatorNumStartCompetencySignature);
}
