/*
 * Request data for adding a coverage to a claim set: group plan, coverage type, claimed amount as
 * a decimal, and a reference number.
 */
namespace Jaldalia.Business.Models.RequestModels.Examiner;

public class ExaminerCreateClaimSetProductCoverageRequest
{
    public int EmployeeGroupPlanId { get; set; }

    public int ClaimantCoverageTypeId { get; set; }

    public decimal AmountClaimed { get; set; }

    public string ReferenceNumber { get; set; }
}
