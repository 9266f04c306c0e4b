/*
 * Extends the base agency table record with a tenant key string.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

using FastTrack.Seriate.Database.Primary.Tables.Dbo;

public class InsuranceAgency : InsuranceAgencyBase
{
    public string TenantKey { get; set; }
}
