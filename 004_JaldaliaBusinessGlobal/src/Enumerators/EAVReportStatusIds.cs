namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps six EAV report states, Requested through Cancelled, to the integers 1 through 6.
    /// </summary>
    public enum EAVReportStatusIds
    {
        Requested = 1,
        MissingDocuments = 2,
        Accepted = 3,
        Draft = 4,
        CompletedSent = 5,
        Cancelled = 6,
    }
}
