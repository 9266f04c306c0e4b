namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Ranks correspondence delete rights from any status (1), through draft letters only (2), to
    /// none (3).
    /// </summary>
    public enum CorrespondenceAccessLevelIds
    {
        DeleteAnyStatus = 1,
        DeleteOnlyDraftLetters = 2,
        NoDelete = 3,
    }
}
