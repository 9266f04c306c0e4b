/*
 * Describes one coverage entry within an examiner's product update. Only ClaimantCoverageTypeId is
 * non-nullable, so an unset id, Enabled flag, plan or reference can be told apart from zero, false
 * or empty.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet
{
    public class ClaimSetCoverageMinimal
    {
        public int? ClaimSetProductId { get; set; }
        public int? ClaimSetProductCoverageId { get; set; }
        public int ClaimantCoverageTypeId { get; set; }
        public bool? Enabled { get; set; }
        public int? EmployeeGroupPlanId { get; set; }
        public string? ReferenceNumber { get; set; }
    }
}
