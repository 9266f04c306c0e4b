/*
 * Targets an existing coverage by id. Every field is non-nullable, so any omitted value
 * deserializes as 0 or false.
 */
namespace Jaldalia.Business.Models.RequestModels.Employer
{
    public class EmployeeUpdateClaimSetProductCoverageRequest
    {
        public int ClaimSetProductCoverageId { get; set; }
        public int EmployeeGroupPlanId{ get; set; }
        public bool Enabled { get; set; }
        public decimal AmountClaimed { get; set; }
    }

}
