/*
 * Processing stages of a validator record, implicitly numbered 1 to 4.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ValidatorRecordStatus
    {
        ToBeProcessed = 1,
        InProgress,
        Completed,
        Archived
    }
}
