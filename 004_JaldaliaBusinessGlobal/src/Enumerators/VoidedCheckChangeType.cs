/*
 * Kinds of change logged against a voided check, explicitly numbered 1 to 14 with no gaps.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum VoidedCheckChangeType
    {
        StatusChange = 1,
        ReasonChange = 2,
        HasBeenViewed = 3,        

        /// <summary>
        /// The blank lines only group members, and numbering continues at 4 here.
        /// </summary>
        InitialLetterSent = 4,
        AddressUpdated = 5,
        CommentAdded = 6, 

        Untouched = 7,
        Reconciled = 8,
        AbsentFromMonthlyFile = 9,
        ReasonChosen = 10,
        Reissue = 11,
        AlreadyResolved = 12,
        FurtherInvestigationNeeded = 13,
        ReturnedLetter = 14
    }
}
