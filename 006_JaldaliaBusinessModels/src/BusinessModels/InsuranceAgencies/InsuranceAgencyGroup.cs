/*
 * Group record under an insurance agency and employer account, holding group name and number,
 * optional period, age, cutoff and date limits, state, address and contact, plus active and
 * special handling flags.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

public class InsuranceAgencyGroup
{
    public int InsuranceAgencyGroupId { get; set; }
    public int InsuranceAgencyId { get; set; }
    public string GroupName { get; set; }
    public string GroupNumber { get; set; }
    /// <summary>
    /// EliminationPeriod and EliminationPeriodDays are separate nullable values, and neither is
    /// derived from the other here.
    /// </summary>
    public int? EliminationPeriod { get; set; }
    public int? WoPRiderAge { get; set; }
    public bool? TerminatesAt65 { get; set; }
    public DateTime? PriorToDate { get; set; }
    public DateTime? AfterDate { get; set; }
    public bool IsActive { get; set; }
    public int? OwnOccCutOff { get; set; }
    public int? EliminationPeriodDays { get; set; }
    public string State { get; set; }
    public int? AddressId { get; set; }
    public string ContactName { get; set; }
    public bool SpecialHandling { get; set; }
    public int EmployerAccountId { get; set; }
}
