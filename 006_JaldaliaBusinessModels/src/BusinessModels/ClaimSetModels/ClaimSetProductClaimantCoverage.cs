/*
 * Carries one claimant's coverage row with its enabled flag and its status both as text and as id;
 * the Id and coverage id may be null.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
public class ClaimSetProductClaimantCoverage
{
    public int? Id { get; set; }
    public string? CoverageReferenceNumber{ get; set; }
    public string? ProductReferenceNumber { get; set; }
    public int? ClaimSetProductCoverageId { get; set; }
    public bool Enabled { get; set; }
    public string? ClaimSetProductClaimantProductCoverageStatus { get; set; }
    public int ClaimSetProductClaimantProductCoverageStatusId { get; set; }
}
