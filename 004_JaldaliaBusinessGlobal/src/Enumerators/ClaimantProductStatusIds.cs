/*
 * Maps three claimant product states, Active through AdminSystemHold, to the integers 1 through 3.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantProductStatusIds
    {
        Active = 1,
        Suspended = 2,
        AdminSystemHold = 3,
    }
}
