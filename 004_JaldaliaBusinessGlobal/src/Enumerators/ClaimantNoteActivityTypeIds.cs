/*
 * Numbers claimant note activities by phase, with several pairs of names sharing one value, so the
 * names in each pair are interchangeable and cannot be told apart once stored or cast back.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum ClaimantNoteActivityTypeIds
    {
        ReviewcompleteclaimantprofilePhase1 = 1,
        ReviewEngagementAssessmentPhase1 = 2,
        CallAssessmotivation = 3,
        /// <summary>
        /// giveoverviewofStep2 and schedulefollowupcallPhase1 both equal 4, and no member equals 5;
        /// Enum.ToString on the value 4 may return either name.
        /// </summary>
        giveoverviewofStep2 = 4,
        schedulefollowupcallPhase1 = 4,
        CommunicateReviewCasewithClaimAnalystandorVocSpecialistPhase1 = 6,

        CheckclaimantsPortalactivityandStep2progressPhase2 = 7,
        /// <summary>
        /// CallormessagetodiscussStep2progress and schedulefollowupcallPhase2 both equal 8, just as
        /// the two members below on 13 and the two on 15 share their values.
        /// </summary>
        CallormessagetodiscussStep2progress = 8,
        schedulefollowupcallPhase2 = 8,
        ReviewDiscussCareerAssessmentPhase2 = 9,
        ReviewDiscussAbilitiesProfilePhase2 = 10,
        ReviewDiscussResumeProfilePhase2 = 11,
        ReviewRightMatchReportPhase2 = 12,
        CallormessagetofinalizeStep2 = 13,
        giveoverviewofStep3andschedulefollowupcallPhase2 = 13,
        CommunicateReviewCasewithClaimAnalystandorVocSpecialistPhase2 = 14,
        
        InitialReviewResumeAndCoverLetter = 15,
        includingcallwithclaimantPhase3 = 15,
        ResumeDevelopmentorPolishingPhase3 = 16,
        FinalReviewResumeAndCoverLetterIncludingcallwithclaimantPhase3 = 17,
        UnderstandingUsingRightMatchandONetjobinformationPhase3 = 18,
        JobSearchSupportPhase3 = 19,
        JobApplicationFollowupsupportPhase3 = 20,
        InterviewSupportPhase3 = 21,
        AcceptingJobOfferSupportPhase3 = 22,
        CommunicateReviewCasewithClaimAnalystandorVocSpecialistPhase3 = 23,

        TechnicalAssistanceCallsPhase1 = 24,
        TechnicalAssistanceCallsPhase2 = 25,
        TechnicalAssistanceCallsPhase3 = 26,
        GettingthemstartedPhase0 = 27,

        /// <summary>
        /// The scheduled-call entries jump to 61 through 64, so no member has a value from 28 to
        /// 60.
        /// </summary>
        CreateScheduledCallPhase1 = 61,
        CreateScheduledCallPhase2 = 62,
        CreateScheduledCallPhase3 = 63,
        CreateScheduledCallPhase0 = 64,
    }
}
