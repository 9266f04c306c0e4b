/*
 * Maps twenty-two claimant note kinds to the contiguous integers 1 through 22, setting plain notes
 * and calls apart from task entries such as life waiver, imaging and validator tasks.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantNoteTypeIds
    {
        Note = 1,
        Call = 2,
        JobLead = 3,
        External = 4,
        Reference = 5,
        JobApplied = 6,
        Activity = 7,
        RestrictionsAndLimitations = 8,
        JobSearchConsiderationsIssues = 9,
        ProgressNarrative = 10,
        LifeWaiverTask = 11,
        ClaimantCarrierStatus = 12,
        MetItem = 13,
        EAVReport = 14,
        RTWActivities = 15,
        LTDTask = 16,
        STDTask = 17,
        Advisory = 18,
        ImagingTask =19,
        ValidatorTask =20,
        LifeAnnuityTask =21,
        LTDCoreTask =22
    }
}
