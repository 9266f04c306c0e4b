/*
 * Holds shared static values: a set of claimant note type ids, two key-name strings and the phone
 * call note type id.
 */
namespace Jaldalia.Business.Global;

public static class FtConstants
{
    /// <summary>
    /// Seven task note type ids, each cast from its enum member and stored as a plain int.
    /// </summary>
    public static int[] TaskNoteTypes = [
        (int)Enumerators.ClaimantNoteTypeIds.LifeWaiverTask,
                (int)Enumerators.ClaimantNoteTypeIds.LTDTask,
                (int)Enumerators.ClaimantNoteTypeIds.STDTask,
                (int)Enumerators.ClaimantNoteTypeIds.ImagingTask,
                (int)Enumerators.ClaimantNoteTypeIds.ValidatorTask,
                (int)Enumerators.ClaimantNoteTypeIds.LifeAnnuityTask,
                (int)Enumerators.ClaimantNoteTypeIds.LTDCoreTask
    ];
    /// <summary>
    /// nameof makes each value the same text as its field name, "Delete" and "Backspace".
    /// </summary>
    public static string Delete = nameof(Delete);
    public static string Backspace = nameof(Backspace);

    /// <summary>
    /// The note type of a phone call note.
    /// </summary>
    public static int PhoneCallNoteTypeId = (int)Enumerators.ClaimantNoteTypeIds.Call;
}
