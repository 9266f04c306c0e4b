/*
 * Sets the claimant search scope: AllClaimants is 1 and MyClaimants is 2.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantSearchOptionIds
    {
        AllClaimants = 1,
        MyClaimants = 2,
    }
}
