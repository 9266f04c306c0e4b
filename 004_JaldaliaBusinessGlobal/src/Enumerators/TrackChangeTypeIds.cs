/*
 * Numbered kinds of tracked change, counting up one by one from 1.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum TrackChangeTypeIds
    {
        ClaimStatusChange = 1,
        PTDUpdate,
        Reactivation,
        Closure,
        ClaimantUpdate,
        CaseworkerUpdate,
        LetterStatusChange,
        Reassignment,
        RightMatchPlus,
        CareerMatchPlus,
        Login,
        Unassigned,
        Questionnaire,
        LifetimeBenefits,
        /// <summary>
        /// DeleteDocument falls at 15, so inserting a member above it renumbers it.
        /// </summary>
        DeleteDocument
    }
}
