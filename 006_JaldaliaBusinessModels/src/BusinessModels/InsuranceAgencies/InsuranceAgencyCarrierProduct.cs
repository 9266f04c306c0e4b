/*
 * Extends the base agency carrier product table record with the carrier product's display name.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

using FastTrack.Seriate.Database.Primary.Tables.Dbo;

public class InsuranceAgencyCarrierProduct : InsuranceAgencyCarrierProductBase
{
    public string CarrierProductName { get; set; }
}
