/*
 * Gives the two claimant activity details report kinds the integers 1 (Initial) and 2 (Monthly).
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantActivityDetailsReportTypeIds
    {
        Initial = 1,
        Monthly = 2,
    }
}
