/*
 * Note option ids start at 12 and run to 19; 0 through 11 cast to unnamed values.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum RtwActivityClaimantNoteOptionIds
{
    EmployerContact = 12,
    EmployeeContact = 13,
    ApContact = 14,
    Activity = 15,
    FastTrackToBeginRtwActivity = 16,
    FastTrackClosingRtwActivity = 17,
    FastTrackResponseRequest = 18,
    ReviewforClosure = 19
}
