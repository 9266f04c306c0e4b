namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps external job sources to integers: Indeed is 1 and Other is 2.
    /// </summary>
    public enum ExternalJobSourceIds
    {
        Indeed = 1,
        Other = 2
    }
}
