/*
 * Requests a new claim-set product coverage that links a group plan and a coverage type to a
 * decimal claimed amount.
 */
namespace Jaldalia.Business.Models.RequestModels.Employer
{
    public class EmployeeCreateClaimSetProductCoverageRequest
    {
        public int EmployeeGroupPlanId { get; set; }
        public int ClaimantCoverageTypeId { get; set; }
        public decimal AmountClaimed { get; set; }
    }
}
