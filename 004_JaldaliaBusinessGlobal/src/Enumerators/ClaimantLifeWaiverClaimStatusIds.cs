/*
 * Maps seventeen life waiver claim statuses to the contiguous integers 1 through 17, each set
 * explicitly so that adding a member cannot shift the existing values.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantLifeWaiverClaimStatusIds
    {
        Pending = 1,
        Approved = 2,
        Denied = 3,
        Appeal = 4,
        Resume = 5,
        Terminated = 6,
        Rejected = 7,
        Discontinued = 8,
        Open = 9,
        New = 10,
        Closed = 11,
        Litigation = 12,
        Suspended = 13,
        Withdrawn = 14,
        Submitted = 15,
        Unsubmitted = 16,
        Paid = 17,
    }
}
