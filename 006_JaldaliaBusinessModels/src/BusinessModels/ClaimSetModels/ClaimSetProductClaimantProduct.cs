/*
 * Joins a claimant's carrier product to a claim set product, holding its status, enabled flag and
 * per-coverage rows.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public class ClaimSetProductClaimantProduct
{
    public int Id { get; set; }
    public int? ClaimantId { get; set; }
    public int ClaimSetId { get; set; }
    public int ClaimSetProductId { get; set; }
    public int ClaimantCarrierProductId { get; set; }
    public int ProductTypeId { get; set; }

    /// <summary>
    /// Casts StatusId straight to the enum: null stays null, and any other int converts even when
    /// it matches no defined member. Being JsonIgnore, only StatusId is serialized.
    /// </summary>
    [JsonIgnore]
    public LifeWaiverClaimStatusIds? ClaimStatus => (LifeWaiverClaimStatusIds?)StatusId;

    /// <summary>
    /// Status Id, for the Life Waiver Claim - e.g. Deferred, Active, On Hold, Closed
    /// </summary>
    public int? StatusId { get; set; }

    public bool? Enabled { get; set; }
    public List<ClaimSetProductClaimantProductCoverage>? ClaimSetProductClaimantProductCoverages { get; set; }
    public ClaimantCarrierProduct? ClaimantCarrierProduct { get; set; }
}
