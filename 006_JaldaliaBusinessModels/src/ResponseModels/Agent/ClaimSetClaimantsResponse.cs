/*
 * Wraps the claimant details of a claim set, reusing the ClaimSetClaimantDetail type from the
 * Examiner response models.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using Jaldalia.Business.Models.ResponseModels.Examiner;

public class ClaimSetClaimantsResponse
{
    public IEnumerable<ClaimSetClaimantDetail> ClaimSetClaimantDetails { get; set; }
}
