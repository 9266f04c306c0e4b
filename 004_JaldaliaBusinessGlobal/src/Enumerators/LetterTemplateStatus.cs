namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Template states numbered 1 to 6; the default value 0 matches none of them.
/// </summary>
public enum LetterTemplateStatus
{
    Draft = 1,
    Pending = 2,
    PendingApproval = 3,
    Approved = 4,
    Denied = 5,
    Deleted = 6
}
