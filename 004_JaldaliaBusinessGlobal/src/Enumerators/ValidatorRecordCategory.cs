/*
 * Queues a validator record can be placed in, numbered 1 to 11.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ValidatorRecordCategory
    {
        /// <summary>
        /// Every value is set explicitly, so reordering these lines leaves stored numbers
        /// unchanged.
        /// </summary>
        WorkingQueue = 1,
        ResearchQueue = 2,
        IntakeQueue = 3,
        ThirtyDayQueue = 4,
        IntakeLifeQueue = 5,
        UnmatchedDocumentsQueue = 6,
        LettersDueQueue = 7,
        SICResearchQueue = 8,
        ClaimsAssistantQueue = 9,
        LimboQueue = 10,
        IncompleteCIS = 11
    }
}
