/*
 * Orders questionnaire progress from NotStarted (1), through the two steps, to Completed (6), so
 * the values rise as progress is made.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantQuestionnaireStatusIds
    {
        NotStarted = 1,
        Step1InProgress = 2,
        Step1Finished = 3,
        Step2InProgress = 4,
        Step2Finished = 5,
        Completed = 6,
    }
}
