/*
 * Models one coverage on a claim set product, adding display fields over a shared base and a
 * formatted type description.
 */
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;


public class ClaimSetProductCoverageBase
{
    public int Id { get; set; }
    public int ClaimSetProductId { get; set; }
    public int ClaimantCoverageTypeId { get; set; }
    public int? StatusId { get; set; }
    public bool Enabled { get; set; }
    public string? ReferenceNumber { get; set; }
}

public class ClaimSetProductCoverage : ClaimSetProductCoverageBase, IClaimSetProductCoverage
{
    public int ClaimSetProductCoverageId
    {
        get => Id;
        set => Id = value;
    }

    public string? ProductType { get; set; }
    public string? CoverageName { get; set; }
    /// <summary>
    /// ReferenceNumber, ClaimSetProductId, ClaimantCoverageTypeId and Enabled are redeclared here
    /// and hide the base ones, so code holding a ClaimSetProductCoverageBase reference reads the
    /// base's separate values.
    /// </summary>
    public string? ReferenceNumber { get; set; }
    public int ClaimSetProductId { get; set; }
    public int ClaimantCoverageTypeId { get; set; }
    public bool Enabled { get; set; }
    public ClaimantCoverageType? Type { get; set; }
    public bool? IsVariablePolicy { get; set; }

    /// <summary>
    /// For DisplayText "Primary" and CoverageName "Basic" this gives "Primary (Basic)"; it is null
    /// when no Type is set.
    /// </summary>
    public string? TypeDescription => Type == null ? null : $"{Type.DisplayText} ({Type.CoverageName})";
}
