namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Defines a single fax type, LifeWaiverTask, valued 1.
    /// </summary>
    public enum FaxTypeIds
    {
        LifeWaiverTask = 1,
    }
}
