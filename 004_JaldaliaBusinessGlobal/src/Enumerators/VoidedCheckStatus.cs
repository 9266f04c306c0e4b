/*
 * Stages of a voided check, implicitly numbered from 1 (New) to 6 (Closed).
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum VoidedCheckStatus
    {
        New = 1,
        InProgress,
        LetterSent,
        Handled,
        Completed,
        Closed
    }
}
