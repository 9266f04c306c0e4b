namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps four feed states, Pending through Suspended, to the integers 1 through 4.
    /// </summary>
    public enum FeedStatus
    {
        Pending = 1,
        Errored = 2,
        Completed = 3,
        Suspended = 4,
    }
}
