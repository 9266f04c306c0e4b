/*
 * Holds one quick search hit: the claimant's name and ids, claim, policy, incident and carrier
 * claim numbers, and the matched carrier product's id and name. Unlike in
 * ClaimantQuickSearchReportModel, these numbers are strings.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantQuickSearchResult
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public int ClaimantId { get; set; }

        public int LoginAccountId { get; set; }

        public string ClaimID { get; set; }

        public string PolicyNumber { get; set; }

        public string IncidentNumber { get; set; }

        public string CarrierClaimNumber { get; set; }

        public int ClaimantCarrierProductId { get; set; }
        public string CarrierProductName { get; set; }
    }
}
