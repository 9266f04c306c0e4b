namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Complete is 0, so a default, uninitialized status reads as Complete.
/// </summary>
public enum KofaxDocumentStatus
{
    Complete = 0,
    Incomplete = 1,
    Unknown = 2
}
