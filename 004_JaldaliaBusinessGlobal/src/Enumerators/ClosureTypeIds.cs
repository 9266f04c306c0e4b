namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps six closure kinds to the integers 1 through 6; Placement is listed last and set
    /// explicitly to 6.
    /// </summary>
    public enum ClosureTypeIds
    {
        FullTimePlacement = 1,
        PartTimePlacement = 2,
        Other = 3,
        Automation = 4,
        ProductRemoval = 5,
        Placement =6
    }
}
