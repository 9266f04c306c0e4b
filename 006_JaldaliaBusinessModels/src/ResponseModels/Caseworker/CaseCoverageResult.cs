/*
 * Coverage row for a case, read from JSON: coverage name, code and text, product type, group, plan
 * and policy. Each JsonPropertyName repeats its property name, so the JSON keys keep this exact
 * casing even when a naming policy such as camelCase is set.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Text.Json.Serialization;

public class CaseCoverageResult
{
    [JsonPropertyName("ClaimantCoverageTypeId")]
    public int ClaimantCoverageTypeId { get; set; }

    [JsonPropertyName("CoverageName")]
    public string CoverageName { get; set; }

    [JsonPropertyName("CoverageCode")]
    public string CoverageCode { get; set; }

    [JsonPropertyName("CoverageDescription")]
    public string CoverageDescription { get; set; }

    [JsonPropertyName("DisplayText")]
    public string DisplayText { get; set; }

    /// <summary>
    /// The numeric ids are not nullable, so a missing key leaves them at 0.
    /// </summary>
    [JsonPropertyName("ProductTypeId")]
    public int ProductTypeId { get; set; }

    [JsonPropertyName("GroupName")]
    public string GroupName { get; set; }

    [JsonPropertyName("GroupNumber")]
    public string GroupNumber { get; set; }

    [JsonPropertyName("PlanNumber")]
    public string PlanNumber { get; set; }

    [JsonPropertyName("PolicyNumber")]
    public string PolicyNumber { get; set; }

    [JsonPropertyName("PolicySymbol")]
    public string PolicySymbol { get; set; }
}
