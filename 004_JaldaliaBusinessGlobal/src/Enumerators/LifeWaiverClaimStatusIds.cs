namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// None sits at 99, apart from the 1 to 8 run, so new statuses can take 9 onward without colliding
/// with it.
/// </summary>
public enum LifeWaiverClaimStatusIds
{
    Pending = 1,
    Approved = 2,
    Denied = 3,
    Appeal = 4,
    Resume = 5,
    Terminated = 6,
    Rejected = 7,
    Discontinued = 8,
    None = 99,

    /// <summary>
    /// The claimant's acceptance of a claim is its approval.
    /// </summary>
    Accepted = Approved
}
