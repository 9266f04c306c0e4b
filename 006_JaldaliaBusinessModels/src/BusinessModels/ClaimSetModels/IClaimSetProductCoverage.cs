/*
 * Contract for one coverage under a claim set product, with coverage type, optional status and
 * reference number, an enabled flag and display names.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public interface IClaimSetProductCoverage
{
    public int Id { get; set; }
    public int ClaimSetProductId { get; set; }
    public int ClaimantCoverageTypeId { get; set; }
    public int? StatusId { get; set; }
    public bool Enabled { get; set; }
    public string? ReferenceNumber { get; set; }
    public string ProductType { get; set; }
    public string CoverageName { get; set; }
}
