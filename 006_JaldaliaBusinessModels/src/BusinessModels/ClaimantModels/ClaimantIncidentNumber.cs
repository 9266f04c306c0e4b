/*
 * Pairs an incident number string with its id and its parent claimant id.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantIncidentNumber
    {
        public int IncidentNumberId { get; set; }
        public string IncidentNumber { get; set; }
        public int ParentClaimantId { get; set; }
    }
}
