/*
 * Ids for date values, each named as a prefix and a field joined by an underscore, numbered 1 to
 * 33 without gaps and grouped by prefix.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum TaskExpirationAnnualDateIds
{
    acctLogin_CreatedDate = 1,
    Claimant_DateOfDisability = 2,
    Claimant_DateAssigned = 3,
    Claimant_CreatedDate = 4,
    Claimant_UpdatedDate = 5,
    Claimant_InvitationDate = 6,
    Claimant_ClaimDateReceived = 7,
    Claimant_ClaimantDateOfHire = 8,
    Claimant_DateOfBirth = 9,
    Claimant_BenefitBeginDate = 10,
    Claimant_ChangeOfDisabilityDate = 11,
    Claimant_ClaimReopenDate = 12,
    Claimant_AbilityProfileCompletedDate = 13,
    Claimant_CareerAssessmentCompleteDate = 14,
    Claimant_ResumeProfileCompleteDate = 15,
    Claimant_PhaseStartedDate = 16,
    Claimant_TermsAndConditionsAcceptedDate = 17,
    Claimant_FirstViewDate = 18,
    Claimant_SecondReviewDate = 19,
    Claimant_LastContactDate = 20,
    Claimant_DateFirstAssignedToJobCoach = 21,

    /// <summary>
    /// Values continue straight on from 21, so the blank line marks a group only in the source.
    /// </summary>
    ClaimantLifeWaiverDetails_NextReviewDate = 22,
    ClaimantLifeWaiverDetails_DLWDate = 23,
    ClaimantLifeWaiverDetails_ClaimStatusChangedDate = 24,

    /// <summary>
    /// The carrier product dates run 25 to 32: four closed dates, then four liability end dates in
    /// the same product order.
    /// </summary>
    ClaimantCarrierProduct_CSTClosedDate = 25,
    ClaimantCarrierProduct_TSTClosedDate = 26,
    ClaimantCarrierProduct_LWClosedDate = 27,
    ClaimantCarrierProduct_IDClosedDate = 28,
    ClaimantCarrierProduct_CSTLiabilityEndDate = 29,
    ClaimantCarrierProduct_TSTLiabilityEndDate = 30,
    ClaimantCarrierProduct_LWLiabilityEndDate = 31,
    ClaimantCarrierProduct_IDLiabilityEndDate = 32,

    /// <summary>
    /// The one member not ending in Date; it closes the range at 33.
    /// </summary>
    ClaimantCustomField_Value = 33
}
