/*
 * Result of creating a claimant: the new claimant, login account and agency ids, plus an optional
 * creation time, extending ResponseResult.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

public class CreateClaimantResponse : ResponseResult
{
    public int ClaimantId { get; set; }

    public int LoginAccountId { get; set; }

    public int InsuranceAgencyId { get; set; }

    public DateTime? CreatedDate { get; set; }
}
