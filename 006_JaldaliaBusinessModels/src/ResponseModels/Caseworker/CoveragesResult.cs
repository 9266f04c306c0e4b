/*
 * Coverage row read from JSON, with the same fields and key names as CaseCoverageResult.
 * JsonPropertyName keeps each key in Pascal case whatever naming policy the serializer uses.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Text.Json.Serialization;

public class CoveragesResult
{
    [JsonPropertyName("ClaimantCoverageTypeId")]
    public int ClaimantCoverageTypeId { get; set; }

    [JsonPropertyName("CoverageName")]
    public string CoverageName { get; set; }

    [JsonPropertyName("CoverageCode")]
    public string CoverageCode { get; set; }

    [JsonPropertyName("CoverageDescription")]
    public string CoverageDescription { get; set; }

    /// <summary>
    /// DisplayText is a stored value read from JSON; it is not built from the other fields.
    /// </summary>
    [JsonPropertyName("DisplayText")]
    public string DisplayText { get; set; }

    /// <summary>
    /// ProductTypeId and ClaimantCoverageTypeId are plain ints, so a missing key leaves 0.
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
