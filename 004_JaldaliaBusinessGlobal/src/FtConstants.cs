namespace Jaldalia.Business.Global;

public static class FtConstants
{
    public static int[] TaskNoteTypes = [
        11,
                16,
                17,
                19,
                20,
                21,
                22
    ];
    /// <summary>
    /// nameof yields the text "Delete", so the value follows any rename of the field.
    /// </summary>
    public static string Delete = nameof(Delete);
    public static string Backspace = nameof(Backspace);

    /// <summary>
    /// The note type of a phone call note.
    /// </summary>
    public static int PhoneCallNoteTypeId = (int)Enumerators.ClaimantNoteTypeIds.Call;
}
