namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps two default document kinds to the integers 1 and 2.
    /// </summary>
    public enum DefaultDocmentTypeIds
    {
        DefaultHIPAA = 1,
        OppReport = 2,
    }
}
