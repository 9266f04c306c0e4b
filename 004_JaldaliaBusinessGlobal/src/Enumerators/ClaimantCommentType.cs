/*
 * Maps ten claimant comment categories to the contiguous integers 1 through 10, each set
 * explicitly so that reordering members leaves every number unchanged.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantCommentType
    {
        EngagementAssessment = 1,
        CareerAssessment = 2,
        VideoInterviewTraining = 3,
        AbilityProfile = 4,
        ResumeProfile = 5,
        RightMatchPlusReport = 6,
        SelnelioRightMatchPlusReport = 7,
        ClaimantDocuments = 8,
        LifeWaiverPCF = 9,
        SpecialHandling = 10,
    }
}
