namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps four EAV report edit states, New through Final, to the integers 1 through 4.
    /// </summary>
    public enum EAVReportEditStatusIds
    {
        New = 1,
        Saved = 2,
        Draft = 3,
        Final = 4,
    }
}
