/*
 * Legal entity under an insurance agency, with its identifier, name, company code and company
 * name, an active flag and an optional admin system id.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

public class InsuranceAgencyLegalEntity
{
    public int InsuranceAgencyLegalEntityId { get; set; }
    public string LegalEntiyIdentifier { get; set; }
    public int InsuranceAgencyId { get; set; }
    public string LegalEntityName { get; set; }
    public string UOCompanyCode { get; set; }
    public string UOCompanyName { get; set; }
    public bool IsActive { get; set; }
    public int? AdminSystemId { get; set; }
}
