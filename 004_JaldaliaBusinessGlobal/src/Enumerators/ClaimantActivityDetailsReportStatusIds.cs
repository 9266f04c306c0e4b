/*
 * Maps the four claimant activity details report states to the fixed integers 1 through 4.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantActivityDetailsReportStatusIds
    {
        New = 1,
        Draft = 2,
        Confirmed = 3,
        Deleted = 4,
    }
}
