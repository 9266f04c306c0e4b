using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// Per-coverage row under a claimant product, linking it to a claim set product coverage.
/// </summary>
public class ClaimSetProductClaimantProductCoverage
{
    public int Id { get; set; }
    public int ClaimSetProductClaimantProductId { get; set; }
    public int ClaimSetProductCoverageId { get; set; }
    public bool Enabled { get; set; }

    /// <summary>
    ///     Used by the UI only, to track if the record has been modified or not.
    ///     Super auto-save saves the new status(es), which updates this flag accordingly.
    ///     If the Enabled toggle is changed, we want to auto-save it, and ignore the status.
    /// </summary>
    [JsonIgnore]
    public bool Modified { get; set; }

    /// <summary>
    /// Status id and display name are carried separately. Nothing here keeps them in step.
    /// </summary>
    public int? StatusId { get; set; }
    public string? StatusDisplayName { get; set; }
}
