// Stands in for the FastTrack.Seriate database library, which is not part of this tree.
namespace FastTrack.Seriate.Database.Primary.Tables.Dbo;

/// <summary>
/// Row of the insurance agency table.
/// </summary>
public class InsuranceAgencyBase
{
    public int InsuranceAgencyId { get; set; }
}
