/*
 * Describes one carrier product attached to a claim set, with its coverages and per-claimant
 * product links.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
public class ClaimSetProduct
{
    /// <summary>
    /// Only Coverages and CarrierProduct are created here, so they start non-null, while Type and
    /// ClaimSetProductClaimantProducts stay null until assigned.
    /// </summary>
    public ClaimSetProduct()
    {
        Coverages = new List<ClaimSetProductCoverage>();
        CarrierProduct = new CarrierProduct();
    }

    public int Id { get; set; }
    public int ClaimSetId { get; set; }
    public int CarrierProductId { get; set; }
    public int ProductTypeId { get; set; }
    public string? ReferenceNumber { get; set; }
    public List<ClaimSetProductCoverage> Coverages { get; set; }
    public CarrierProduct CarrierProduct { get; set; }
    public CarrierProductType? Type { get; set; }
    public List<ClaimSetProductClaimantProduct>? ClaimSetProductClaimantProducts { get; set; }
    public int? StatusId { get; set; }
    public int? CaseOwnerCaseworkerId { get; set; }
    public string? AssignedCaseworker { get; set; }
    public string? StatusDisplayName { get; set; }
    public string? WhoTheClaimIsFor { get; set; }
}
