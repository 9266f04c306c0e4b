namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels;

/// <summary>
/// Flat claimant record. Most fields are nullable, so null means "not recorded" rather than zero or
/// false.
/// </summary>
public class Claimant
{
    public string? ICD9Code { get; set; }

    public decimal? SSOffset { get; set; }

    public decimal? WCOffset { get; set; }

    public string? ICD9CodeSecondary { get; set; }

    public bool? OMTDenied { get; set; }

    /// <summary>
    /// Full SSN and its last four digits are stored separately. Nothing here keeps them consistent.
    /// </summary>
    public string? SSN { get; set; }

    public string? Last4SSN { get; set; }

    public string? PreDisabilityDOTCode { get; set; }

    /// <summary>
    /// When the disablity dates are updated by PEER TEE data processing, it will be recorded in this field
    /// </summary>
    public DateTime? TEEUpdatedDate { get; set; }


    public int ClaimantId { get; set; }

    public int LoginAccountId { get; set; }

    public int PersonId { get; set; }

    public int InsuranceAgencyId { get; set; }

    public int CarrierProductId { get; set; }

    public string? Login { get; set; }

    public string FirstName { get; set; } = null!;

    public string LastName { get; set; } = null!;

    public string? Address1 { get; set; }

    public string? Address2 { get; set; }

    public string? Address3 { get; set; }

    public string? City { get; set; }

    public string? State { get; set; }

    public string? ZipCode { get; set; }

    public string? Country { get; set; }

    public string? ClaimID { get; set; }

    /// <summary>
    /// Per the guidelines below, set ClaimClosedDate when setting Closed, or UtcNow if no date is
    /// available.
    /// </summary>
    public bool Closed { get; set; }

    public int? CaseWorkerId { get; set; }

    public int? Phase { get; set; }

    public DateTime? DateAssigned { get; set; }

    /// <summary>
    /// REF:
    ///     Users should use the following guidelines to define the meaning of a date property Closed, RolledOff, Deleted.
    ///     Closed:
    ///         When setting this property set the ClosedDate property if a value is available, otherwise set it to UtcNow.
    ///     RolledOff:
    ///         The claimant volume for the system is determined by counting the number of claimants in the system who
    ///         are not closed, deleted, or rolled off.
    ///         When setting this property set the RolledOffDate property if a value is available, otherwise set it to UtcNow.
    ///     Deleted:
    ///         Deleted claimants are not used for basic counting. 
    ///         A claimant account that is deleted is considered removed from the system and is only retained 
    ///         for historical reporting purposes or special time limited support issues.
    ///         For most applications Deleted accounts can be filtered out via queries.
    ///         When setting this property set the DeletedDate property if a value is available, otherwise set it to UtcNow.
    /// </summary>
    public bool RolledOff { get; set; }

    /// <summary>
    /// Deleted claimants are excluded from basic counts and kept only for history. Set DeletedDate
    /// when setting this flag.
    /// </summary>
    public bool Deleted { get; set; }

    public DateTime? DeletedDate { get; set; }

    public DateTime? RolledOffDate { get; set; }

    /// <summary>
    /// Sets setting to UtcNow, but is overriden by database defaults when set.
    /// </summary>
    public DateTime? CreatedDate { get; set; }

    /// <summary>
    /// Set this value to UtcNow if the database adds too much value. New records should have this value set
    /// to UtcNow as an alternative to any default value set by the database code.
    /// </summary>
    public DateTime? UpdatedDate { get; set; }

    public string? ReservationCode { get; set; }

    public DateTime? InvitationDate { get; set; }

    public string? CustomField1 { get; set; }

    public string? CustomField2 { get; set; }

    public string? CustomField3 { get; set; }

    public DateTime? DateOfBirth { get; set; }

    public int? Gender { get; set; }

    public DateTime? ClaimDateReceived { get; set; }

    public string? PreDisabilityOccupation { get; set; }

    public DateTime? DateOfDisability { get; set; }

    /// <summary>
    /// Stored as a raw int with no enum mapping in this model.
    /// </summary>
    public int? ClaimStatus { get; set; }

    public decimal? CurrentNetBenefit { get; set; }

    public decimal? ReserveAmount { get; set; }

    public string? CarrierName { get; set; }

    public string? EmployerGroupName { get; set; }

    public string? ClaimSupervisor { get; set; }

    public int? ClaimAnalystRole { get; set; }

    public DateTime? ClaimantDateOfHire { get; set; }

    public DateTime? BenefitBeginDate { get; set; }

    public int? BenefitDuration { get; set; }

    public DateTime? MaxBenefitDate { get; set; }

    public DateTime? ChangeOfDisabilityDate { get; set; }

    public int? DefinitionOfDisabilityCode { get; set; }

    public DateTime? MentalAndNervousnessLimit { get; set; }

    public decimal? BasicMonthlyEarnings { get; set; }

    public decimal? BasicMonthlyEarningsPercentage { get; set; }

    public decimal? GrossMonthlyBenefit { get; set; }

    public decimal? PartialOffset { get; set; }

    public decimal? OtherOffset { get; set; }

    public string? WorkerState { get; set; }

    public DateTime? ClaimClosedDate { get; set; }

    public DateTime? ActualLiabilityEndDate { get; set; }

    public DateTime? PortalCloseDate { get; set; }

    public int? ClosureReasonId { get; set; }

    public DateTime? ClaimReOpenDate { get; set; }

    public int? ClaimReOpenReason { get; set; }

    public string? RollOffReason { get; set; }

    /// <summary>
    /// Id of another claimant record. It is null when this record is not a clone.
    /// </summary>
    public int? CloneForClaimantId { get; set; }

    /// <summary>
    /// Set TermsAndConditionsAcceptedDate alongside this flag. Nothing here enforces the pairing.
    /// </summary>
    public bool TermsAndConditionsAccepted { get; set; }

    public DateTime? TermsAndConditionsAcceptedDate { get; set; }

    public int? MotivationalAssessmentLimit { get; set; }

    public DateTime? PhaseStartedDate { get; set; }

    public bool CaseWorkerHasViewed { get; set; }

    public string? PolicyNumber { get; set; }

    public int? CarrierLocationId { get; set; }

    public DateTime? EngagementAssessmentCompleteDate { get; set; }

    public DateTime? AbilityProfileCompleteDate { get; set; }

    public DateTime? CareerAssessmentCompleteDate { get; set; }

    public DateTime? ResumeProfileCompleteDate { get; set; }

    public int? LastUpdatedBy { get; set; }

    /// <summary>
    /// ICD-9 and ICD-10 codes each have separate primary and secondary id fields, alongside the
    /// ICD9Code text fields above.
    /// </summary>
    public int? PrimaryIcd9CodeId { get; set; }

    public int? SecondaryIcd9CodeId { get; set; }

    public int? InsuranceAgencyEmployerId { get; set; }

    public int? SalutationId { get; set; }

    public DateTime? FirstViewDate { get; set; }

    public bool? CaseworkerDidSecondReview { get; set; }

    public DateTime? SecondReviewDate { get; set; }

    public int? JobSearchTypeId { get; set; }

    public int? BenefitSpecialistCaseworkerId { get; set; }

    public int? VocationalSpecialistCaseworkerId { get; set; }

    public int? CreatedByLoginAccountId { get; set; }

    public int? ReferringCaseworkerId { get; set; }

    public bool? IsDemoClaimant { get; set; }

    public int? InsuranceAgencyPolicyHolderId { get; set; }

    public string? AlternatePhone { get; set; }

    public int? InsuranceAgencyEmployerGroupId { get; set; }

    public bool? PermanentlyDisabled { get; set; }

    public int? ClaimantEngagementAssessmentId { get; set; }

    public string? PredisabilityOnetCode { get; set; }

    public DateTime? LastContactDate { get; set; }

    public DateTime? DateFirstAssignedToJobCoach { get; set; }

    public int? LifeWaiverDocumentType { get; set; }

    public string? CarrierClaimStatus { get; set; }

    public string? LifeWaiverPredisabilityOccupation { get; set; }

    public string? LifeWaiverPredisabilityOnetCode { get; set; }

    /// <summary>
    /// Non-nullable flag, so an unset value reads as false rather than unknown.
    /// </summary>
    public bool IsLifeWaiverServiceModel { get; set; }

    public int? DisabilityTypeId { get; set; }

    public DateTime? WaiveToDate { get; set; }

    public bool? Reinsured { get; set; }

    public int? PlanCodeId { get; set; }

    public int? LegalEntityId { get; set; }

    public int? PremiumModeId { get; set; }

    public int? InsuranceAgencyGroupId { get; set; }

    /// <summary>
    /// Both an id and a text form of the incident number are kept. They are not linked here.
    /// </summary>
    public int? IncidentNumberId { get; set; }

    public string? ProductCode { get; set; }

    public int? PrimaryIcd10CodeId { get; set; }

    public int? SecondaryIcd10CodeId { get; set; }

    public int? CarrierClaimNumberId { get; set; }

    public bool InitialImport { get; set; }

    public bool IsExcluded { get; set; }

    public int? InsuranceAgencyProductId { get; set; }

    public int? InsuranceAgencyCompanyId { get; set; }

    public bool? HigherLevelReview { get; set; }

    public decimal? PredisabilityEarnings { get; set; }

    public int? CaseOwnerCaseworkerId { get; set; }

    public int? AccountStatusId { get; set; }

    public int? ClaimantCarrierProductId { get; set; }

    public string? ContactPhone { get; set; }

    public string? EmailAddress { get; set; }

    public string? MiddleName { get; set; }

    /// <summary>
    /// Non-nullable, so it defaults to 0 when not populated, unlike the other optional ids.
    /// </summary>
    public int  JobSeekerAccountId { get; set; }

    public string? IncidentNumber { get; set; }

    public string? Prefix { get; set; }

    public string? Suffix { get; set; }
}
