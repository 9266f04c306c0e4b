/*
 * Maps five claimant contact kinds, Self through Other, to the fixed integers 1 through 5.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantContactTypeIds
    {
        Self = 1,
        Agent = 2,
        Relative = 3,
        Friend = 4,
        Other = 5,
    }
}
