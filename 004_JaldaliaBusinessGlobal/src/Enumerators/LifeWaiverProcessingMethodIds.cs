namespace Jaldalia.Business.Global.Enumerators;

public enum LifeWaiverProcessingMethodIds
{
    /// <summary>
    /// Three processing methods numbered 1 to 3; the default value 0 names none.
    /// </summary>
    Print = 1,
    Deliver = 2,
    PrintAndDeliver = 3
}
