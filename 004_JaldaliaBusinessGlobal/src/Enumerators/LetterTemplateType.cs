namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Values match LetterTemplateTypes member for member, so casting between them by number keeps the
/// name.
/// </summary>
public enum LetterTemplateType
{
    LifeWaiverLetter = 1,
    LifeWaiverTaskCoverLetter = 2
}
