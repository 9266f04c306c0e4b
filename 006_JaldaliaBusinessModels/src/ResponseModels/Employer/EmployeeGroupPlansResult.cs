/*
 * Employee group plan row read from JSON, without an Id, plus a display label.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System.Text.Json.Serialization;

public class EmployeeGroupPlansResult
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

    /// <summary>
    /// Computed on each read as PlanDescription, " - " and ClassDescription; for example, "Basic
    /// Life" and "Salaried" give "Basic Life - Salaried". It is never read from JSON.
    /// </summary>
    public string DisplayText => this.PlanDescription + " - " + this.ClassDescription;
}
