/*
 * Actions on a claimant carrier product, each with an explicit value from 1 to 7.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum TrackClaimantCarrierProductActionTypeIds
    {
        Closed = 1,
        Reactivated = 2,
        Enabled = 3,
        Suspended = 4,
        SuspendedAccess = 5,
        UnSuspended = 6,
        ChangeCaseOwnerAssignment = 7
    }
}
