// Stands in for the FastTrack.Seriate database library, which is not part of this tree.
namespace FastTrack.Seriate.Database.Primary.Tables.Dbo;

/// <summary>
/// Row linking an insurance agency to a carrier product.
/// </summary>
public class InsuranceAgencyCarrierProductBase
{
    public int CarrierProductId { get; set; }
}
