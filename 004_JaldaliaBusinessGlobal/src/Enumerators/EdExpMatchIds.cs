namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Grades the EdExp match, with NotSufficient at 0, which makes it the default value.
    /// </summary>
    public enum EdExpMatchIds
    {
        NotSufficient = 0,
        Sufficient = 1,
        OverQualified = 2,
        UnknownCIP = 3,
    }
}
