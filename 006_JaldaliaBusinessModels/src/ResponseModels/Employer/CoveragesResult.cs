/*
 * Coverage row for employer views, with the same fields and JSON key names as the caseworker
 * CoveragesResult. JsonPropertyName keeps the keys in Pascal case under any naming policy.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System.Text.Json.Serialization;

public class CoveragesResult
{
    /// <summary>
    /// The id fields are ints that cannot be null, so a missing key leaves 0.
    /// </summary>
    [JsonPropertyName("ClaimantCoverageTypeId")]
    public int ClaimantCoverageTypeId { get; set; }

    [JsonPropertyName("CoverageName")]
    public string CoverageName { get; set; }

    [JsonPropertyName("CoverageCode")]
    public string CoverageCode { get; set; }

    [JsonPropertyName("CoverageDescription")]
    public string CoverageDescription { get; set; }

    /// <summary>
    /// DisplayText is read from JSON; it is not built from the other fields.
    /// </summary>
    [JsonPropertyName("DisplayText")]
    public string DisplayText { get; set; }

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
