/*
 * Maps an agency to a site, host, tenant key and database name, with an optional active flag and a
 * default group name, role and role display name.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

public class InsuranceAgencyFilter
{
    public int InsuranceAgencyFilterID { get; set; }
    public int InsuranceAgencyID { get; set; }
    public string Site { get; set; }
    public string Host { get; set; }
    public string TenantKey { get; set; }
    public bool? IsActive { get; set; }
    public string DefaultGroupName { get; set; }
    public string DefaultGroupRole { get; set; }
    public string DefaultGroupRoleDisplayName { get; set; }
    public string DatabaseName { get; set; }
}
