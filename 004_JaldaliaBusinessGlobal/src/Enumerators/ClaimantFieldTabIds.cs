/*
 * Maps five claimant field tabs, General first, to the fixed integers 1 through 5.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantFieldTabIds
    {
        General = 1,
        CST = 2,
        TST = 3,
        LifeWaiver = 4,
        OMT = 5,
    }
}
