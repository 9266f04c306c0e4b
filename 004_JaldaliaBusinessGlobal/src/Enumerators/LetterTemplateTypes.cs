namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Same names and values as LetterTemplateType, but TemplateTypeIds numbers the cover letter 3, not
/// 2.
/// </summary>
public enum LetterTemplateTypes
{
    LifeWaiverLetter = 1,
    LifeWaiverTaskCoverLetter = 2
}
