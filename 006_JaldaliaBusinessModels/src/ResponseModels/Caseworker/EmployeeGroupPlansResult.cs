/*
 * Employee group plan row read from JSON, with a label built for display.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Text.Json.Serialization;

public class EmployeeGroupPlansResult
{
    [JsonPropertyName("Id")]
    public int Id { get; set; }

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

    /// <summary>
    /// Built on each read from the two descriptions; for example, "Plan A" and "Hourly" give "Plan
    /// A - Hourly", and a null part becomes empty, giving " - Hourly". It has only a getter, so it
    /// is written to JSON but never set from it.
    /// </summary>
    public string DisplayText => this.PlanDescription + " - " + this.ClassDescription;
}
