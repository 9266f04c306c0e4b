namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps fax outcomes to the integers 1 through 3, with None set apart at 99.
    /// </summary>
    public enum FaxStatus
    {
        Pending = 1,
        Completed = 2,
        Failed = 3,
        None = 99,
    }
}
