/*
 * Maps five life waiver term date choices, ending with Other, to the fixed integers 1 through 5.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantLifeWaiverTermDateIds
    {
        T65 = 1,
        T70 = 2,
        SSNRA = 3,
        Lifetime = 4,
        Other = 5,
    }
}
