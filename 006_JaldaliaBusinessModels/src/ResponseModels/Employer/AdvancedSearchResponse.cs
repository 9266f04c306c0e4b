/*
 * One row of an employer claim search, joining the claimant, product claim and claim set
 * identifiers with the claim status and the event date.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using Jaldalia.Business.Global.Enumerators;

public class AdvancedSearchResponse
{
    public int ClaimantId { get; set; }

    public string ClaimantFullName { get; set; }

    public int ClaimantCarrierProductId { get; set; }

    public string ProductClaimNumber { get; set; }

    public string ClaimId { get; set; }

    public int CarrierProductId { get; set; }

    public int ClaimSetId { get; set; }

    public string ReferenceNumber { get; set; }

    public string ClaimSetPerson { get; set; }

    /// <summary>
    /// Typed as the LifeWaiverClaimStatusIds enum, not as a plain int.
    /// </summary>
    public LifeWaiverClaimStatusIds ClaimantProductClaimStatusId { get; set; }

    public DateTime? DateOfEvent { get; set; }
}
