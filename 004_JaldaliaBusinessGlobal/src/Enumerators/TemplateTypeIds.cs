/*
 * Numbers the cover letter 3, unlike 2 in LetterTemplateType.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum TemplateTypeIds
{
    LifeWaiverLetter = 1,
    LifeWaiverFormLetter = 2,
    LifeWaiverTaskCoverLetter = 3
}
