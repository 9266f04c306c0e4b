namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Classifies a disability as physical (1), mental (2) or both (3).
    /// </summary>
    public enum DisabilityTypeIds
    {
        Physical = 1,
        Mental = 2,
        Both = 3,
    }
}
