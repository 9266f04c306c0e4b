/*
 * Maps four life waiver claim kinds, including Unknown and NotProvided, to the integers 1 through
 * 4.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantLifeWaiverTypeIds
    {
        ConcurrentLTDClaim = 1,
        StandAloneLWClaim = 2,
        Unknown = 3,
        NotProvided = 4
    }
}
