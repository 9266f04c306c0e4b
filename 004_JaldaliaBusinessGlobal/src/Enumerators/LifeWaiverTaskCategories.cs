namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Three task categories at 1 to 3; the default value 0 is unnamed.
/// </summary>
public enum LifeWaiverTaskCategories
{
    System = 1,
    Examiner = 2,
    CAS = 3
}
