namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Identifies a GPA scale as four point zero (1) or five point zero (2).
    /// </summary>
    public enum GPAScaleIds
    {
        FourPointZero = 1,
        FivePointZero = 2,
    }
}
