/*
 * Pairs a life waiver claim status name with its id.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantLifeWaiverClaimStatus
    {
        public string StatusName { get; set; }
        public int ClaimantLifeWaiverClaimStatusId { get; set; }
    }
}
