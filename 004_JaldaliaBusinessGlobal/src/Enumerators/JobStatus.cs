namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Job states where 0 is NotSet, so an uninitialized status reads as unset.
/// </summary>
public enum JobStatus
{
    NotSet = 0,
    Active = 1,
    Expired = 2,
    Invalid = 3,
    DeletedFromIndex = 4
}
