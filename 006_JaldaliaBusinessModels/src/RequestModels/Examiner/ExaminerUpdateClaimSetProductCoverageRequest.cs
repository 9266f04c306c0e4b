/*
 * Updates a single coverage by id. It has the same fields as the employer update request plus a
 * ReferenceNumber string.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner
{
    public class ExaminerUpdateClaimSetProductCoverageRequest
    {
        public int ClaimSetProductCoverageId { get; set; }
        public int EmployeeGroupPlanId{ get; set; }
        public bool Enabled { get; set; }
        public decimal AmountClaimed { get; set; }
        public string ReferenceNumber { get; set; }
    }

}
