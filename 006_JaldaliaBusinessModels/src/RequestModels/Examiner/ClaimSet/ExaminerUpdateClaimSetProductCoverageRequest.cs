/*
 * Updates a claim-set product as a whole: its ids, its status and a ProductCoverage list of
 * per-coverage entries that starts empty. It shares its name with the Examiner-namespace request,
 * so references must name the namespace.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet
{
    public class ExaminerUpdateClaimSetProductCoverageRequest
    {
        public int? ClaimSetProductId { get; set; }
        public int CarrierProductId { get; set; }
        public int ProductTypeId { get; set; }
        public int? StatusId { get; set; }
        public List<ClaimSetCoverageMinimal> ProductCoverage { get; set; } = new();
        public string? ReferenceNumber { get; set; }
    }
}
