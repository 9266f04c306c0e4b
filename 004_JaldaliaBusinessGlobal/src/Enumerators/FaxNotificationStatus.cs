namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps four fax notification states to the fixed integers 1 through 4.
    /// </summary>
    public enum FaxNotificationStatus
    {
        ToBeFaxed = 1,
        SuccessfullyFaxed = 2,
        UnsuccessfullyFaxed = 3,
        Queued = 4,
    }
}
