/*
 * Maps five claimant call outcomes to the fixed integers 1 through 5.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantCallResultIds
    {
        Claimant = 1,
        Family = 2,
        Voicemail = 3,
        NoAnswer = 4,
        MessageLeftWithOther = 5,
    }
}
