namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Letter processing states numbered 1 to 4; the default value 0 is unnamed.
/// </summary>
public enum LetterProcessStatusIds
{
    Pending = 1,
    InProgress = 2,
    Complete = 3,
    Failed = 4
}
