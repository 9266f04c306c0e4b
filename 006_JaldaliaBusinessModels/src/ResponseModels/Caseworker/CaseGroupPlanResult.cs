/*
 * Pairs a plan with an employee class for a case, read from JSON with keys fixed to the property
 * names. It has the fields of EmployeeGroupPlansResult except the Id and the computed DisplayText.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Text.Json.Serialization;

public class CaseGroupPlanResult
{
    [JsonPropertyName("EmployeeGroupId")]
    public int EmployeeGroupId { get; set; }

    [JsonPropertyName("ClassDescription")]
    public string ClassDescription { get; set; }

    [JsonPropertyName("FundingMethodPlanId")]
    public int FundingMethodPlanId { get; set; }

    [JsonPropertyName("ClassCode")]
    public string ClassCode { get; set; }

    [JsonPropertyName("LossUnitId")]
    public int LossUnitId { get; set; }

    [JsonPropertyName("PlanNumber")]
    public string PlanNumber { get; set; }

    [JsonPropertyName("PlanDescription")]
    public string PlanDescription { get; set; }
}
