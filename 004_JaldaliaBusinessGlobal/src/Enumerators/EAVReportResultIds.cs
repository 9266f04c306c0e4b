namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps whether an EAV report was needed and, once it is complete, what its matches yielded, to
    /// the integers 1 through 4.
    /// </summary>
    public enum EAVReportResultIds
    {
        NotNeeded = 1,
        CompleteNoMatches = 2,
        CompleteMatchesNoneAcceptable = 3,
        CompleteMatchesAcceptable = 4,
    }
}
