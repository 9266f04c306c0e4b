namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps eight document review states to the integers 1 through 8; None is 4 rather than 0, so
    /// the default value names no member.
    /// </summary>
    public enum DocumentStatusIds
    {
        Approved = 1,
        Rejected = 2,
        Pending = 3,
        None = 4,
        Requested = 5,
        PendingReview = 6,
        NotInGoodOrder = 7,
        InGoodOrder = 8
    }
}
