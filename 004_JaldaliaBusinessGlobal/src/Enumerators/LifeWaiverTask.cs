/*
 * Holds a fixed catalogue of task kinds as an Ardalis SmartEnum, where each option is a singleton
 * with a display name and an int value. Each public static readonly field is one option. The base
 * class finds these fields by reflection and builds the lookups behind FromName, FromValue,
 * TryFromName, TryFromValue and List the first time one is used. Any code that turns a stored
 * integer or stored text back into an option goes through those lookups, so the exact strings and
 * numbers below are the contract. The type has 508 options with values from 1 to 523 and a few
 * unused numbers between them.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Because the class is sealed, no subclass can add options, so the static fields below are the
/// complete set. SmartEnum&lt;LifeWaiverTask&gt; with a single type argument uses int as the value
/// type, so FromValue takes an int and ordering compares these ints. ToString on an option returns
/// its display name, not the field identifier.
/// </summary>
public sealed class LifeWaiverTask : SmartEnum<LifeWaiverTask>
{
    /// <summary>
    /// Passes the display name and value straight to the base class and checks neither of them. The
    /// constructor is public, so other code can build instances. Such instances are not among the
    /// options the lookups return, because those come only from the static fields declared in this
    /// type.
    /// </summary>
    public LifeWaiverTask(string name, int value) : base(name, value)
    {
    }

    /// <summary>
    /// Values start at 1, so the int default of 0 matches no option: FromValue(0) throws
    /// SmartEnumNotFoundException and TryFromValue(0) returns false. From here through ClaimantMemo
    /// each field's value is one above the previous field's value, and the declaration order
    /// matches the value order.
    /// </summary>
    public static readonly LifeWaiverTask PCFFirstRequest = new("PCF First Request", 1);
    /// <summary>
    /// Request series do not take consecutive values, so adding 1 to a value does not give the next
    /// step. PCFFirstRequest is 1 and PCFSecondRequest is 2, but PCFThirdRequest is 14 and
    /// PCFFourthRequest is 132. Code that moves along a series should name the target field rather
    /// than compute its value.
    /// </summary>
    public static readonly LifeWaiverTask PCFSecondRequest = new("PCF Second Request", 2);
    public static readonly LifeWaiverTask ClaimantStatementFirstRequest = new("Claimant Statement First Request", 3);
    /// <summary>
    /// The claimant statement series shows the same spread. First request is 3, second is 4, third
    /// is 15, and ClaimantStatementReceived is 18. Ranges of values therefore do not line up with
    /// one series.
    /// </summary>
    public static readonly LifeWaiverTask ClaimantStatementSecondRequest = new("Claimant Statement Second Request", 4);
    public static readonly LifeWaiverTask FTPPReviewNeeded = new("FTPP Review Needed", 5);
    public static readonly LifeWaiverTask DeathCertReceived = new("Death Cert Received", 6);
    public static readonly LifeWaiverTask MedicalReceived = new("Medical Received", 7);
    public static readonly LifeWaiverTask PendingAdjudication = new("Pending Adjudication", 8);
    public static readonly LifeWaiverTask ChangeOfAddress = new("Change Of Address", 9);
    public static readonly LifeWaiverTask MiscellaneousDocument = new("Miscellaneous Document", 10);
    public static readonly LifeWaiverTask ChangeofPhoneNumber = new("Change of Phone Number", 11);
    /// <summary>
    /// Inside this class the simple name Exception refers to this field rather than to
    /// System.Exception. Any code added to the class that needs the exception type must qualify it
    /// as System.Exception.
    /// </summary>
    public static readonly LifeWaiverTask Exception = new("Exception", 12);
    /// <summary>
    /// The display string ends with a space, so FromName("Initiate Annual Task") without it throws
    /// SmartEnumNotFoundException and TryFromName returns false. Case-insensitive lookup does not
    /// help, because it ignores only letter case and leaves whitespace as it is. Stored text must
    /// keep the space for this option to resolve.
    /// </summary>
    public static readonly LifeWaiverTask InitiateAnnualTask = new("Initiate Annual Task ", 13);
    public static readonly LifeWaiverTask PCFThirdRequest = new("PCF Third Request", 14);
    public static readonly LifeWaiverTask ClaimantStatementThirdRequest = new("Claimant Statement Third Request", 15);
    /// <summary>
    /// The hyphen in "Re-Request" is part of the name, so "ReRequest PCF" does not resolve. The
    /// next entry's string contains a literal ampersand, "TE&amp;E", and any text compared against
    /// it must contain the same character.
    /// </summary>
    public static readonly LifeWaiverTask ReRequestPCF = new("Re-Request PCF", 16);
    public static readonly LifeWaiverTask ReRequestTEE = new("Re-Request TE&E", 17);
    public static readonly LifeWaiverTask ClaimantStatementReceived = new("Claimant Statement Received", 18);
    public static readonly LifeWaiverTask RejectionTask = new("Rejection Task", 19);
    public static readonly LifeWaiverTask EmployeeStatement = new("Employee Statement", 20);
    public static readonly LifeWaiverTask TaxRequested = new("Tax Requested", 21);
    public static readonly LifeWaiverTask RequestedMedical = new("Requested Medical", 22);
    /// <summary>
    /// Application, at value 23, follows the pattern of one option per line with a value that rises
    /// by one. Inserting a new field in the middle of this run with a value already in use would
    /// give two options the same number.
    /// </summary>
    public static readonly LifeWaiverTask Application = new("Application", 23);
    public static readonly LifeWaiverTask PCFContinuationSecondRequest = new("PCF Continuation Second Request ", 24);
    public static readonly LifeWaiverTask PsychiatricFormsRequested = new("Psychiatric Forms Requested", 25);
    public static readonly LifeWaiverTask PsychiatricUpdateFormRequested = new("Psychiatric Update Form Requested", 26);
    public static readonly LifeWaiverTask FTPPContinuation = new("FTPP Continuation", 27);
    public static readonly LifeWaiverTask ContinuationApproval = new("Continuation Approval", 28);
    public static readonly LifeWaiverTask PsychiatricFormReceived = new("Psychiatric Form Received", 29);
    public static readonly LifeWaiverTask PCFContinuationFirstRequest = new("PCF Continuation First Request", 30);
    public static readonly LifeWaiverTask RecordRemovedByAdminFeed = new("Record Removed By Admin Feed", 31);
    public static readonly LifeWaiverTask RecordAddedByAdminFeed = new("Record Added By Admin Feed", 32);
    /// <summary>
    /// Some options resemble each other but remain separate: InitialApprovalTask here is 33,
    /// ContinuationApproval is 28 and PermanentApproval is 65. An equality check against one of
    /// them never matches the others, because each is its own singleton with its own value.
    /// </summary>
    public static readonly LifeWaiverTask InitialApprovalTask = new("Initial Approval Task", 33);
    public static readonly LifeWaiverTask Accurint = new("Accurint", 34);
    public static readonly LifeWaiverTask DisabilityClaimNotice = new("Disability Claim Notice", 35);
    public static readonly LifeWaiverTask PersonalDataForm = new("Personal Data Form", 36);
    public static readonly LifeWaiverTask HIPAAAuthorization = new("HIPAA Authorization", 37);
    public static readonly LifeWaiverTask ActivitiesForm = new("Activities Form", 38);
    public static readonly LifeWaiverTask ContinuationClaimForm = new("Continuation Claim Form", 39);
    public static readonly LifeWaiverTask DeclinedTask = new("Declined Task", 40);
    public static readonly LifeWaiverTask RecordAddedbyServiceAdmin = new("Record Added by Service Admin", 41);
    public static readonly LifeWaiverTask InitiateAnyandAllTask = new("Initiate Any and All Task", 42);
    public static readonly LifeWaiverTask AnyAndAll = new("Any and All", 43);
    public static readonly LifeWaiverTask AnyAndAllApproval = new("Any and All Approval", 44);
    public static readonly LifeWaiverTask AnyAndAllDenial = new("Any and All Denial", 45);
    public static readonly LifeWaiverTask DecisionReview = new("Decision Review", 46);
    public static readonly LifeWaiverTask ContinuationDenial = new("Continuation Denial", 47);
    public static readonly LifeWaiverTask AnyAndAllDenial2 = new("Any & All Denial", 48);
    public static readonly LifeWaiverTask SeniorReview = new("Senior Review", 49);
    public static readonly LifeWaiverTask DecisionReviewCompleted = new("Decision Review Completed", 50);
    public static readonly LifeWaiverTask StatusLetter = new("Status Letter", 51);
    public static readonly LifeWaiverTask LMSReport = new("LMS Report", 52);
    public static readonly LifeWaiverTask PCFContinuationThirdRequest = new("PCF Continuation Third Request", 53);
    public static readonly LifeWaiverTask AdditionalFormReceived = new("Additional Form Received", 54);
    public static readonly LifeWaiverTask SrReviewAction = new("Sr. Review Action", 55);
    public static readonly LifeWaiverTask MedicalReferral = new("Medical Referral", 56);
    public static readonly LifeWaiverTask MedicalReview = new("Medical Review", 57);
    public static readonly LifeWaiverTask AdditionalFormRequested = new("Additional Form Requested", 58);
    public static readonly LifeWaiverTask TEEForm = new("TE&E Form", 59);
    public static readonly LifeWaiverTask MedicalHistoryRequestForm = new("Medical History Request Form", 60);
    public static readonly LifeWaiverTask WOPClaimForm = new("WOP Claim Form", 61);
    public static readonly LifeWaiverTask PsychiatricFormsReturned = new("Psychiatric Forms Returned", 62);
    public static readonly LifeWaiverTask ReSentOriginalForm = new("Re-Sent Original Form", 63);
    public static readonly LifeWaiverTask RequestReSendOfOriginalForm = new("Request Re-Send of Original Form", 64);
    public static readonly LifeWaiverTask PermanentApproval = new("Permanent Approval", 65);
    public static readonly LifeWaiverTask ClaimFormRequest = new("Claim Form Request", 66);
    public static readonly LifeWaiverTask EPICClaimRequest = new("EPIC Claim Request", 67);
    public static readonly LifeWaiverTask APSReceived = new("APS Received", 68);
    public static readonly LifeWaiverTask EmployerAttendanceRequest = new("Employer Attendance Request", 69);
    public static readonly LifeWaiverTask FormsReceivedReviewRequired = new("Forms Received Review Required", 70);
    public static readonly LifeWaiverTask EmployerTimesheetReceived = new("Employer Timesheet Received", 71);
    public static readonly LifeWaiverTask DMRReviewClinical = new("DMR Review - Clinical", 72);
    public static readonly LifeWaiverTask DMRReviewCompletedClinical = new("DMR Review Completed - Clinical", 73);
    public static readonly LifeWaiverTask ProofOfLossNotification = new("Proof of Loss Notification", 74);
    public static readonly LifeWaiverTask OpportunityReport = new("Opportunity Report", 75);
    public static readonly LifeWaiverTask DMRReviewVocational = new("DMR Review - Vocational", 76);
    public static readonly LifeWaiverTask DMRReviewCompletedVocational = new("DMR Review Completed - Vocational", 77);
    public static readonly LifeWaiverTask EmployerStatement = new("Employer Statement", 78);
    public static readonly LifeWaiverTask LiabilityEndDateReview = new("Liability End Date Review", 79);
    public static readonly LifeWaiverTask TreatmentRecordsRequest = new("Treatment Records Request", 80);
    public static readonly LifeWaiverTask PhysicianInformationRequest = new("Physician Information Request", 81);
    public static readonly LifeWaiverTask ContestableFollowUp = new("Contestable Follow Up", 82);
    /// <summary>
    /// The C# literal "\\" produces a single backslash, so the stored name is "Beneficiary
    /// Designation", a backslash, "Change", and then a trailing space. Text compared against it
    /// must use a backslash rather than a slash and must keep the final space.
    /// </summary>
    public static readonly LifeWaiverTask BeneficiaryDesignationChange = new("Beneficiary Designation\\Change ", 83);
    public static readonly LifeWaiverTask ApprovalNew = new("Approval New", 84);
    public static readonly LifeWaiverTask ApprovalAppeal = new("Approval Appeal", 85);
    /// <summary>
    /// C# identifiers cannot contain every character in the display text, and this one drops the
    /// digit: the field is WRequest but its name is "W9 Request". In general nameof(field) and
    /// field.Name differ throughout this type, so lookups should use the Name property or the field
    /// itself, never the identifier.
    /// </summary>
    public static readonly LifeWaiverTask WRequest = new("W9 Request", 86);
    public static readonly LifeWaiverTask HIPAAAuthorizationRequest = new("HIPAA Authorization Request", 87);
    public static readonly LifeWaiverTask FTPPForClosure = new("FTPP For Closure", 88);
    public static readonly LifeWaiverTask TFormRequest = new("4506-T Form Request", 89);
    public static readonly LifeWaiverTask IncontestableFollowup = new("Incontestable Follow-up", 90);
    public static readonly LifeWaiverTask FaxSent = new("Fax Sent", 91);
    public static readonly LifeWaiverTask ResendDocumentsViaFax = new("Resend Documents Via Fax", 92);
    public static readonly LifeWaiverTask SenttoThirdParty = new("Sent to Third Party", 93);
    public static readonly LifeWaiverTask ComboInitialRequest = new("Combo Initial Request", 94);
    public static readonly LifeWaiverTask ComboInitialFirstFollowUp = new("Combo Initial First Follow Up", 95);
    public static readonly LifeWaiverTask ComboInitialSecondFollowUp = new("Combo Initial Second Follow Up", 96);
    public static readonly LifeWaiverTask IncompleteFormRequest = new("Incomplete Form Request", 97);
    /// <summary>
    /// TaxFormReceived (98), TaxRequested (21) and IncompleteTaxForm (238) are unrelated values.
    /// Nothing in the type groups options by topic, so any grouping has to be written out
    /// explicitly by the code that needs it.
    /// </summary>
    public static readonly LifeWaiverTask TaxFormReceived = new("Tax Form Received", 98);
    public static readonly LifeWaiverTask DenialLetter = new("Denial Letter", 99);
    public static readonly LifeWaiverTask DMRAdmin = new("DMR - Admin", 100);
    public static readonly LifeWaiverTask DMRReviewCompletedAdmin = new("DMR Review Completed - Admin", 101);
    public static readonly LifeWaiverTask WReceived = new("W9 Received", 102);
    /// <summary>
    /// MedicalRecordsRequest (103) and MedicalRecordsRequested (104) differ only by the "-ed"
    /// ending in both name and display string. Mistyping one gives the other option rather than a
    /// lookup failure. TreatmentRecordsRequest (80) and TreatmentRecordsRequested (105) form the
    /// same kind of pair.
    /// </summary>
    public static readonly LifeWaiverTask MedicalRecordsRequest = new("Medical Records Request", 103);
    public static readonly LifeWaiverTask MedicalRecordsRequested = new("Medical Records Requested", 104);
    public static readonly LifeWaiverTask TreatmentRecordsRequested = new("Treatment Records Requested", 105);
    public static readonly LifeWaiverTask InvoiceReceived = new("Invoice Received", 106);
    public static readonly LifeWaiverTask ContinuationClaimFormndRequest = new("Continuation Claim Form 2nd Request", 107);
    public static readonly LifeWaiverTask FollowUpAppeal = new("FollowUp - Appeal", 108);
    public static readonly LifeWaiverTask EmployerAttendanceRequested = new("Employer Attendance Requested", 109);
    public static readonly LifeWaiverTask DeclineReturnedtoWork = new("Decline- Returned to Work", 110);
    public static readonly LifeWaiverTask DeclineAppeal = new("Decline- Appeal", 111);
    public static readonly LifeWaiverTask DeclineDxPriortoPolicy = new("Decline- Dx Prior to Policy", 112);
    public static readonly LifeWaiverTask DeclineFTPP = new("Decline- FTPP", 113);
    public static readonly LifeWaiverTask DeclineLessthanmo = new("Decline- Less than 6mo", 114);
    public static readonly LifeWaiverTask DeclineNottotallyDisabled = new("Decline- Not totally Disabled", 115);
    public static readonly LifeWaiverTask RescissionWPCIR = new("Rescission- WP & CIR", 116);
    public static readonly LifeWaiverTask Rescission = new("Rescission", 117);
    public static readonly LifeWaiverTask AttendanceRecordsReceived = new("Attendance Records Received", 118);
    public static readonly LifeWaiverTask IRSTaxReturnTranscript = new("IRS Tax Return Transcript", 119);
    public static readonly LifeWaiverTask ShortTermClaimFormRequest = new("Short Term Claim Form Request", 120);
    /// <summary>
    /// For this field and the next, the identifier text and the display string do not match. Only
    /// the quoted display strings take part in FromName, so renaming either field leaves lookups
    /// unchanged, and editing either string breaks any stored text that uses the old one.
    /// </summary>
    public static readonly LifeWaiverTask MemotoDrORiordan = new("Memo to Dr. Halvorsen", 121);
    public static readonly LifeWaiverTask MemotoPennyKeith = new("Memo to Marta/Tobias", 122);
    public static readonly LifeWaiverTask AutoApproval = new("Auto Approval", 123);
    public static readonly LifeWaiverTask LetterValidationFailure = new("Letter Validation Failure", 124);
    public static readonly LifeWaiverTask FTPPDueProcesstoDiscontinueWP = new("FTPP Due Process to Discontinue WP", 125);
    public static readonly LifeWaiverTask MedicalRecordsSecondRequest = new("Medical Records Second Request", 126);
    public static readonly LifeWaiverTask EmployerAttendanceSecondRequest = new("Employer Attendance Second Request", 127);
    public static readonly LifeWaiverTask ClaimantMemo = new("Claimant Memo", 128);
    public static readonly LifeWaiverTask TreatmentRecordsSecondRequest = new("Treatment Records Second Request", 129);
    /// <summary>
    /// Value 130 is unused, and this field jumps from 129 to 131. FromValue(130) throws
    /// SmartEnumNotFoundException and TryFromValue(130) returns false, so a stored 130 cannot be
    /// mapped to any option.
    /// </summary>
    public static readonly LifeWaiverTask TFormSecondRequest = new("4506-T Form Second Request", 131);
    public static readonly LifeWaiverTask PCFFourthRequest = new("PCF Fourth Request", 132);
    public static readonly LifeWaiverTask PCFContinuationFourthRequest = new("PCF Continuation Fourth Request", 133);
    /// <summary>
    /// Value 134 is unused. EnrollmentForms takes 135 and PCFContinuationFourthRequest above it
    /// takes 133. From here on each field's value is nine less than its position in the declaration
    /// list, until CTATransferDocument at 214.
    /// </summary>
    public static readonly LifeWaiverTask EnrollmentForms = new("Enrollment Forms", 135);
    public static readonly LifeWaiverTask PolicyHolderStatement = new("Policy Holder Statement", 136);
    public static readonly LifeWaiverTask PatientRestrictionsandCapabilitiesForm = new("Patient Restrictions and Capabilities Form", 137);
    public static readonly LifeWaiverTask WOPPacket = new("WOP Packet", 138);
    public static readonly LifeWaiverTask InitialClaimPackReceived = new("Initial Claim Pack Received", 139);
    public static readonly LifeWaiverTask AppealAcknowledgement = new("Appeal Acknowledgement", 140);
    public static readonly LifeWaiverTask InitialEEReqforInfo = new("Initial EE Req for Info", 141);
    public static readonly LifeWaiverTask InitialERReqforInfo = new("Initial ER Req for Info", 142);
    public static readonly LifeWaiverTask PersonalProfile = new("Personal Profile", 143);
    public static readonly LifeWaiverTask JobDescription = new("Job Description", 144);
    public static readonly LifeWaiverTask DependentInformationForm = new("Dependent Information Form", 145);
    public static readonly LifeWaiverTask ERWOPInitialAcknowledgmentLetter = new("ER WOP Initial Acknowledgment Letter", 146);
    public static readonly LifeWaiverTask EEWOPInitialAcknowledgmentLetter = new("EE WOP Initial Acknowledgment Letter", 147);
    public static readonly LifeWaiverTask SupplementalStatementofClaimant = new("Supplemental Statement of Claimant", 148);
    public static readonly LifeWaiverTask dayExtLetter = new("45-day Ext. Letter", 149);
    public static readonly LifeWaiverTask nddayExtLetter = new("2nd 45-day Ext. Letter", 150);
    public static readonly LifeWaiverTask dayStatusLetter = new("30-day Status Letter", 151);
    public static readonly LifeWaiverTask ReferredtoManager = new("Referred to Manager", 152);
    public static readonly LifeWaiverTask MedicalUpdateRequest = new("Medical Update Request", 153);
    /// <summary>
    /// The medical update series runs without gaps: request 153, 2nd request 154, final request
    /// 155. This is one of the few series where the values are consecutive, so even here nothing in
    /// the type guarantees contiguity.
    /// </summary>
    public static readonly LifeWaiverTask MedicalUpdatendRequest = new("Medical Update 2nd Request", 154);
    public static readonly LifeWaiverTask MedicalUpdateFinalRequest = new("Medical Update Final Request", 155);
    public static readonly LifeWaiverTask TerminationWarningLetter = new("Termination Warning Letter", 156);
    public static readonly LifeWaiverTask ReductionWarningLetter = new("Reduction Warning Letter", 157);
    public static readonly LifeWaiverTask ReductionUpdateBenefit = new("Reduction Update Benefit", 158);
    public static readonly LifeWaiverTask TerminationCloseClaim = new("Termination Close Claim", 159);
    public static readonly LifeWaiverTask ERInitialAcknowledgmentLetter = new("ER Initial Acknowledgment Letter", 160);
    public static readonly LifeWaiverTask RescissionCIRonly = new("Rescission-CIR only", 161);
    public static readonly LifeWaiverTask PendingWaiverLetter = new("Pending Waiver Letter", 162);
    public static readonly LifeWaiverTask InitialMedicalRequest = new("Initial Medical Request", 163);
    public static readonly LifeWaiverTask SecondMedicalRequest = new("Second Medical Request", 164);
    public static readonly LifeWaiverTask FinalMedicalRequest = new("Final Medical Request", 165);
    public static readonly LifeWaiverTask BHA = new("BHA", 166);
    public static readonly LifeWaiverTask DJA = new("DJA", 167);
    public static readonly LifeWaiverTask ClaimantCommunication = new("Claimant Communication", 168);
    public static readonly LifeWaiverTask BeneficiaryStatement = new("Beneficiary Statement", 169);
    public static readonly LifeWaiverTask PTDMedicalRecertFirstRequest = new("PTD Medical Recert First Request", 170);
    public static readonly LifeWaiverTask PTDMedicalRecertSecondRequest = new("PTD Medical Recert Second Request", 171);
    public static readonly LifeWaiverTask PTDMedicalRecertThirdRequest = new("PTD Medical Recert Third Request", 172);
    public static readonly LifeWaiverTask PTDReviewNeeded = new("PTD Review Needed", 173);
    public static readonly LifeWaiverTask ExceptionMissingProviderContact = new("Exception - Missing Provider Contact", 174);
    public static readonly LifeWaiverTask LTDStatus = new("LTD Status", 175);
    public static readonly LifeWaiverTask ERCommunication = new("ER Communication", 176);
    public static readonly LifeWaiverTask LexisCheck = new("Lexis Check", 177);
    public static readonly LifeWaiverTask ClaimDecisionDue = new("Claim Decision Due", 178);
    public static readonly LifeWaiverTask ERInitialFinalRequest = new("ER Initial Final Request", 179);
    public static readonly LifeWaiverTask IncompleteFormFaxFirstAttempt = new("Incomplete Form Fax – First Attempt", 180);
    public static readonly LifeWaiverTask IncompleteFormFaxSecondAttempt = new("Incomplete Form Fax – Second Attempt", 181);
    public static readonly LifeWaiverTask BenefitReductionReminder = new("Benefit Reduction Reminder", 182);
    public static readonly LifeWaiverTask BenefitReductionReminderTask = new("Benefit Reduction Reminder Task", 183);
    public static readonly LifeWaiverTask InputReductioninSystem = new("Input Reduction in System", 184);
    public static readonly LifeWaiverTask InputReductioninSystemTask = new("Input Reduction in System Task", 185);
    public static readonly LifeWaiverTask BenefitTerminationReminder = new("Benefit Termination Reminder", 186);
    public static readonly LifeWaiverTask BenefitTerminationReminderTask = new("Benefit Termination Reminder Task", 187);
    public static readonly LifeWaiverTask InputTerminationinSystem = new("Input Termination in System", 188);
    public static readonly LifeWaiverTask InputTerminationinSystemTask = new("Input Termination in System Task", 189);
    public static readonly LifeWaiverTask TriggerMedicalRequest = new("Trigger Medical Request", 190);
    public static readonly LifeWaiverTask AdditionalClaimFormsRequest = new("Additional Claim Forms Request", 191);
    public static readonly LifeWaiverTask LetterGenerationFailure = new("Letter Generation Failure", 192);
    public static readonly LifeWaiverTask ExaminerPhoneCall = new("Examiner Phone Call", 193);
    public static readonly LifeWaiverTask CreateDenial = new("Create Denial", 194);
    /// <summary>
    /// The parenthesised "(non-automated)" and the spaced hyphen are part of the name. The
    /// identifier squeezes them into "nonautomated", which again shows that identifiers are not
    /// usable lookup keys.
    /// </summary>
    public static readonly LifeWaiverTask EEAckReqforInfononautomated = new("EE Ack - Req for Info (non-automated)", 195);
    public static readonly LifeWaiverTask ERAckReqforInfononautomated = new("ER Ack - Req for Info (non-automated)", 196);
    public static readonly LifeWaiverTask MedicalRequestnonautomated = new("Medical Request (non-automated)", 197);
    public static readonly LifeWaiverTask FollowUp = new("Follow Up", 198);
    public static readonly LifeWaiverTask EAVRecommended = new("EAV Recommended", 199);
    public static readonly LifeWaiverTask ClaimFormSecondRequest = new("Claim Form Second Request", 200);
    public static readonly LifeWaiverTask ClaimFormThirdRequest = new("Claim Form Third Request", 201);
    public static readonly LifeWaiverTask FirstDayExtLetter = new("First 45-Day Ext Letter", 202);
    public static readonly LifeWaiverTask SecondDayExtLetter = new("Second 45-Day Ext Letter", 203);
    public static readonly LifeWaiverTask FTPPSystemWork = new("FTPP System Work", 204);
    public static readonly LifeWaiverTask DocumentReceivedAcknowledgement = new("Document Received Acknowledgement", 205);
    public static readonly LifeWaiverTask DisabilityStatementReceived = new("Disability Statement Received", 206);
    public static readonly LifeWaiverTask SupplementalDisabilityQuestionnaireReceived = new("Supplemental Disability Questionnaire Received", 207);
    public static readonly LifeWaiverTask FTPPWarningRTS = new("FTPP Warning RTS", 208);
    public static readonly LifeWaiverTask FTPPSystemClosureRTS = new("FTPP System Closure RTS", 209);
    public static readonly LifeWaiverTask SSDIFileFirstRequest = new("SSDI File First Request", 210);
    public static readonly LifeWaiverTask SSDIFileSecondRequest = new("SSDI File Second Request", 211);
    public static readonly LifeWaiverTask SSDIFileThirdRequest = new("SSDI File Third Request", 212);
    public static readonly LifeWaiverTask CTATransferRequest = new("CTA Transfer Request", 213);
    public static readonly LifeWaiverTask CTATransferDocument = new("CTA Transfer Document", 214);
    /// <summary>
    /// Value 215 is unused: CTATransferDocument above is 214 and MedicalBillsRequest is 216. A
    /// stored 215 resolves to nothing.
    /// </summary>
    public static readonly LifeWaiverTask MedicalBillsRequest = new("Medical Bills Request", 216);
    public static readonly LifeWaiverTask MedicalBillsFaxRequest = new("Medical Bills Fax Request", 217);
    /// <summary>
    /// Value 218 is unused, and EFTRequest takes 219.
    /// </summary>
    public static readonly LifeWaiverTask EFTRequest = new("EFT Request", 219);
    /// <summary>
    /// Values 220 through 224 are all unused, and EFTReceived jumps to 225. For example,
    /// FromValue(222) throws SmartEnumNotFoundException.
    /// </summary>
    public static readonly LifeWaiverTask EFTReceived = new("EFT Received", 225);
    /// <summary>
    /// The display string is "W4S Received", with a digit the identifier drops.
    /// StateWithholdingReceived at 227 and this option at 226 are declared in descending value
    /// order relative to each other? No: 226 sits above 227, so declaration order still matches
    /// value order.
    /// </summary>
    public static readonly LifeWaiverTask WSReceived = new("W4S Received", 226);
    public static readonly LifeWaiverTask StateWithholdingReceived = new("State Withholding Received", 227);
    /// <summary>
    /// Values 228 through 232 are unused, and CTARollover is 233.
    /// </summary>
    public static readonly LifeWaiverTask CTARollover = new("CTA Rollover", 233);
    /// <summary>
    /// Value 234 is unused. From CTAComboInitialRequest at 235 onward each field's value is four
    /// more than its position in the declaration list, and every number up to 523 is taken.
    /// </summary>
    public static readonly LifeWaiverTask CTAComboInitialRequest = new("CTA Combo Initial Request", 235);
    public static readonly LifeWaiverTask CTAComboFollowUpRequest = new("CTA Combo Follow-Up Request", 236);
    public static readonly LifeWaiverTask IncompleteAPSNotificationLetter = new("Incomplete APS Notification Letter", 237);
    public static readonly LifeWaiverTask IncompleteTaxForm = new("Incomplete Tax Form", 238);
    public static readonly LifeWaiverTask IncompleteFaxTransmission = new("Incomplete Fax Transmission", 239);
    public static readonly LifeWaiverTask IncompleteFaxTransmissionUnabletoIdentifyClaimant = new("Incomplete Fax Transmission Unable to Identify Claimant", 240);
    public static readonly LifeWaiverTask Referral = new("Referral", 241);
    public static readonly LifeWaiverTask FileReturnAccepted = new("File Return Accepted", 242);
    public static readonly LifeWaiverTask FileReturnRejected = new("File Return Rejected", 243);
    public static readonly LifeWaiverTask PurgeLTD = new("Purge LTD", 244);
    public static readonly LifeWaiverTask OBTATECRetirementUpdateRequired = new("OBTATEC Retirement Update Required", 245);
    public static readonly LifeWaiverTask ECUReferralFromLW = new("ECU Referral From LW", 246);
    public static readonly LifeWaiverTask LTDGatekeeping = new("LTD Gatekeeping", 247);
    public static readonly LifeWaiverTask CLIRefundWorksheet = new("CLI Refund Worksheet", 248);
    /// <summary>
    /// The display string has an apostrophe, "Physician's Report", so text compared against it must
    /// include that exact apostrophe character.
    /// </summary>
    public static readonly LifeWaiverTask PhysiciansReport = new("Physician's Report", 249);
    public static readonly LifeWaiverTask PsychHIPAAAuthorization = new("Psych HIPAA Authorization", 250);
    public static readonly LifeWaiverTask UpcomingFTPPManualLetterReview = new("Upcoming FTPP Manual Letter Review", 251);
    public static readonly LifeWaiverTask FTPPManualLetterReview = new("FTPP Manual Letter Review", 252);
    public static readonly LifeWaiverTask MBPTaskReview = new("MBP Task Review", 253);
    public static readonly LifeWaiverTask LSBWarningTask = new("LSB Warning Task", 254);
    public static readonly LifeWaiverTask TotalDisabilityStatementReceived = new("Total Disability Statement Received", 255);
    public static readonly LifeWaiverTask AnnualCheckInLetter = new("Annual Check In Letter", 256);
    public static readonly LifeWaiverTask BHFA = new("BHFA", 257);
    public static readonly LifeWaiverTask ConversionApplication = new("Conversion Application", 258);
    public static readonly LifeWaiverTask EarningsInfo = new("Earnings Info", 259);
    public static readonly LifeWaiverTask MemberStmtReceived = new("Member Stmt Received", 260);
    public static readonly LifeWaiverTask PTDFormReceived = new("PTD Form Received", 261);
    public static readonly LifeWaiverTask LSBWarningTrigger = new("LSB Warning Trigger", 262);
    public static readonly LifeWaiverTask LSBNoResponseReview = new("LSB No Response Review", 263);
    public static readonly LifeWaiverTask ClaimantQuestionnaire = new("Claimant Questionnaire", 264);
    public static readonly LifeWaiverTask ContactLetterReceived = new("Contact Letter Received", 265);
    public static readonly LifeWaiverTask EmployerFirstRequest = new("Employer First Request", 266);
    public static readonly LifeWaiverTask EmployerSecondRequest = new("Employer Second Request", 267);
    public static readonly LifeWaiverTask EmployerThirdRequest = new("Employer Third Request", 268);
    /// <summary>
    /// The display string "Age 65 Max Duration" has a number the identifier leaves out. The 65 is
    /// part of the name only and has no link to the value, which is 269.
    /// </summary>
    public static readonly LifeWaiverTask AgeMaxDuration = new("Age 65 Max Duration", 269);
    public static readonly LifeWaiverTask FTPPMedicalReceived = new("FTPP Medical Received", 270);
    public static readonly LifeWaiverTask FTPPNoMedicalReceived = new("FTPP No Medical Received", 271);
    public static readonly LifeWaiverTask IntakeException = new("Intake Exception", 272);
    public static readonly LifeWaiverTask GenericAdminHold = new("Generic Admin Hold", 273);
    public static readonly LifeWaiverTask MedicalQuestionnaire = new("Medical Questionnaire", 274);
    public static readonly LifeWaiverTask LTDMBPReviewforWOPReductandTermSched = new("LTD MBP: Review for WOP Reduct and Term Sched", 275);
    public static readonly LifeWaiverTask LWOPReductionTermScheduleRequired = new("LWOP Reduction\\Term Schedule Required", 276);
    public static readonly LifeWaiverTask ActionItems = new("Action Items", 277);
    public static readonly LifeWaiverTask NewPendingClaimAssignment = new("New Pending Claim Assignment", 278);
    public static readonly LifeWaiverTask PendingWaiverLetterNewClaimAssignment = new("Pending Waiver Letter New Claim Assignment", 279);
    /// <summary>
    /// The pending-waiver day options hold values 280 through 285 for the 15th to the 90th day in
    /// steps of 15. The day count lives only in the display string, and nothing in the type
    /// computes it from the value. For example, PendingWaiverLetter45thDay is 282.
    /// </summary>
    public static readonly LifeWaiverTask PendingWaiverLetter15thDay = new("Pending Waiver Letter 15th Day", 280);
    public static readonly LifeWaiverTask PendingWaiverLetter30thDay = new("Pending Waiver Letter 30th Day", 281);
    public static readonly LifeWaiverTask PendingWaiverLetter45thDay = new("Pending Waiver Letter 45th Day", 282);
    public static readonly LifeWaiverTask PendingWaiverLetter60thDay = new("Pending Waiver Letter 60th Day", 283);
    public static readonly LifeWaiverTask PendingWaiverLetter75thDay = new("Pending Waiver Letter 75th Day", 284);
    public static readonly LifeWaiverTask PendingWaiverLetter90thDay = new("Pending Waiver Letter 90th Day", 285);
    public static readonly LifeWaiverTask FileTransfer = new("File Transfer", 286);
    public static readonly LifeWaiverTask DecisionMemoApproved = new("Decision Memo - Approved", 287);
    public static readonly LifeWaiverTask DecisionMemoDenied = new("Decision Memo - Denied", 288);
    public static readonly LifeWaiverTask DecisionMemoReviewNeeded = new("Decision Memo - Review Needed", 289);
    public static readonly LifeWaiverTask SupplementalClaimantStatementReceived = new("Supplemental Claimant Statement Received", 290);
    public static readonly LifeWaiverTask ESTReferral = new("EST Referral", 291);
    public static readonly LifeWaiverTask DOIComplaintReceived = new("DOI Complaint Received", 292);
    public static readonly LifeWaiverTask DOIComplaintResponse = new("DOI Complaint Response", 293);
    public static readonly LifeWaiverTask PTDHold = new("PTD Hold", 294);
    public static readonly LifeWaiverTask ReactivationnoOwner = new("Reactivation no Owner", 295);
    public static readonly LifeWaiverTask PendingAdjudicationonClosedClaim = new("Pending Adjudication on Closed Claim", 296);
    public static readonly LifeWaiverTask CourtesyCopy = new("Courtesy Copy", 297);
    public static readonly LifeWaiverTask DayReminder = new("30 Day Reminder", 298);
    public static readonly LifeWaiverTask CollaborativeInitialFirstRequest = new("Collaborative Initial First Request", 299);
    public static readonly LifeWaiverTask CollaborativeInitialSecondRequest = new("Collaborative Initial Second Request", 300);
    public static readonly LifeWaiverTask CollaborativeRecertificationFirstRequest = new("Collaborative Recertification First Request", 301);
    public static readonly LifeWaiverTask CollaborativeRecertificationSecondRequest = new("Collaborative Recertification Second Request", 302);
    public static readonly LifeWaiverTask BargainingLetter = new("Bargaining Letter", 303);
    public static readonly LifeWaiverTask BargainingLetterReceived = new("Bargaining Letter Received", 304);
    public static readonly LifeWaiverTask EmployerApprovalLetter = new("Employer Approval Letter", 305);
    public static readonly LifeWaiverTask EmployeeApprovalLetter = new("Employee Approval Letter", 306);
    public static readonly LifeWaiverTask FTPPClosureSetup = new("FTPP Closure Setup", 307);
    public static readonly LifeWaiverTask TerminationLetter = new("Termination Letter", 308);
    public static readonly LifeWaiverTask ReductionLetter = new("Reduction Letter", 309);
    public static readonly LifeWaiverTask SuspendActivity = new("Suspend Activity", 310);
    public static readonly LifeWaiverTask OriginalDocumentsfromLTD = new("Original Documents from LTD", 311);
    public static readonly LifeWaiverTask ADLQuestionnaire = new("ADL Questionnaire", 312);
    public static readonly LifeWaiverTask ProcessSettlement = new("Process Settlement", 313);
    public static readonly LifeWaiverTask SettlementOffer = new("Settlement Offer", 314);
    public static readonly LifeWaiverTask SettlementAccepted = new("Settlement Accepted", 315);
    public static readonly LifeWaiverTask SettlementReceived = new("Settlement Received", 316);
    public static readonly LifeWaiverTask SettlementRefused = new("Settlement Refused", 317);
    public static readonly LifeWaiverTask MedicalQuestionnairestReq = new("Medical Questionnaire 1st Req", 318);
    public static readonly LifeWaiverTask MedicalQuestionnairendReq = new("Medical Questionnaire 2nd Req", 319);
    public static readonly LifeWaiverTask SIUReview = new("SIU Review", 320);
    public static readonly LifeWaiverTask SIUReviewCompleted = new("SIU Review Completed", 321);
    public static readonly LifeWaiverTask LegalReview = new("Legal Review", 322);
    public static readonly LifeWaiverTask LegalReviewCompleted = new("Legal Review Completed", 323);
    public static readonly LifeWaiverTask MCRReview = new("MCR Review", 324);
    public static readonly LifeWaiverTask MCRReviewCompleted = new("MCR Review Completed", 325);
    public static readonly LifeWaiverTask MentalFunctionalCapacityQuestionnaireReceived = new("Mental Functional Capacity Questionnaire Received", 326);
    public static readonly LifeWaiverTask FTPPSystemClosureRTSProClaim = new("FTPP System Closure RTS - ProClaim", 327);
    public static readonly LifeWaiverTask ExtendedExpiration = new("Extended Expiration", 328);
    public static readonly LifeWaiverTask PendingAdjudicationTrigger = new("Pending Adjudication Trigger", 329);
    public static readonly LifeWaiverTask GroupPolicy = new("Group Policy", 330);
    public static readonly LifeWaiverTask BenefitDesignationReview = new("Benefit Designation Review", 331);
    /// <summary>
    /// The display string "CertifiedMail" has no space, unlike nearly every other multi-word name
    /// here. "Certified Mail" written with a space does not resolve.
    /// </summary>
    public static readonly LifeWaiverTask CertifiedMail = new("CertifiedMail", 332);
    public static readonly LifeWaiverTask BeneficiaryDesignationAcknowledged = new("Beneficiary Designation Acknowledged", 333);
    public static readonly LifeWaiverTask BeneficiaryDesignationRejected = new("Beneficiary Designation Rejected", 334);
    public static readonly LifeWaiverTask AdminHoldLTDPOC = new("Admin Hold - LTD POC", 335);
    public static readonly LifeWaiverTask AttendingPhysicianRequest = new("Attending Physician Request", 336);
    public static readonly LifeWaiverTask AttendingPhysicianFirstFollowUp = new("Attending Physician First Follow-Up", 337);
    public static readonly LifeWaiverTask AttendingPhysicianSecondFollowUp = new("Attending Physician Second Follow-Up", 338);
    public static readonly LifeWaiverTask ReviewVoidedCheck = new("Review Voided Check", 339);
    public static readonly LifeWaiverTask DueDiligenceLetter = new("Due Diligence Letter", 340);
    public static readonly LifeWaiverTask ReissueLetter = new("Reissue Letter", 341);
    /// <summary>
    /// These three identifiers start with lowercase letters because the ordinals 1st, 2nd and 3rd
    /// were reduced to their suffixes. The display strings keep the digits, so "1st CS PTD Letter"
    /// is the lookup text for value 342.
    /// </summary>
    public static readonly LifeWaiverTask stCSPTDLetter = new("1st CS PTD Letter", 342);
    public static readonly LifeWaiverTask ndCSPTDLetter = new("2nd CS PTD Letter", 343);
    public static readonly LifeWaiverTask rdCSPTDLetter = new("3rd CS PTD Letter", 344);
    public static readonly LifeWaiverTask MissingInformationRequeststletter = new("Missing Information Request 1st letter", 345);
    public static readonly LifeWaiverTask MissingInformationrequestSecondletter = new("Missing Information request Second letter", 346);
    public static readonly LifeWaiverTask MissingInformationrequestThirdRequest = new("Missing Information request Third Request", 347);
    public static readonly LifeWaiverTask InitialRequeststletter = new("Initial Request 1st letter", 348);
    public static readonly LifeWaiverTask InitialRequestSecondletter = new("Initial Request Second letter", 349);
    public static readonly LifeWaiverTask InitialRequestThirdletter = new("Initial Request Third letter", 350);
    public static readonly LifeWaiverTask DisabilityQuestionnaire = new("Disability Questionnaire", 351);
    public static readonly LifeWaiverTask FTPPMissingInformation = new("FTPP Missing Information", 352);
    public static readonly LifeWaiverTask ClaimDecisionPending = new("Claim Decision Pending", 353);
    public static readonly LifeWaiverTask IncomeVerificationLetter = new("Income Verification Letter", 354);
    public static readonly LifeWaiverTask ReviewNothingReceivedNY = new("Review - Nothing Received (NY)", 355);
    public static readonly LifeWaiverTask ReviewTEENotReceivedC = new("Review - TEE Not Received (C)", 356);
    public static readonly LifeWaiverTask ReviewAPSNotReceivedC = new("Review - APS Not Received (C)", 357);
    public static readonly LifeWaiverTask ReviewNothingReceived = new("Review - Nothing Received", 358);
    public static readonly LifeWaiverTask ReviewTEENotReceived = new("Review - TEE Not Received", 359);
    public static readonly LifeWaiverTask ReviewAPSNotReceived = new("Review - APS Not Received", 360);
    public static readonly LifeWaiverTask ReviewAPSNotReceivedNY = new("Review - APS Not Received (NY)", 361);
    public static readonly LifeWaiverTask ACQReceived = new("ACQ Received", 362);
    public static readonly LifeWaiverTask CardiacQuestionnaireReceived = new("Cardiac Questionnaire Received", 363);
    public static readonly LifeWaiverTask RespiratoryQuestionnaireReceived = new("Respiratory Questionnaire Received", 364);
    public static readonly LifeWaiverTask MusculoskeletalQuestionnaireReceived = new("Musculoskeletal Questionnaire Received", 365);
    public static readonly LifeWaiverTask MentalHealthProviderReportReceived = new("Mental Health Provider Report Received", 366);
    public static readonly LifeWaiverTask HypertensionQuestionnaireReceived = new("Hypertension Questionnaire Received", 367);
    public static readonly LifeWaiverTask RheumatologyConnectiveTissueQuestionnaireReceived = new("Rheumatology Connective Tissue Questionnaire Received", 368);
    public static readonly LifeWaiverTask DiabetesMellitusQuestionnaireReceived = new("Diabetes Mellitus Questionnaire Received", 369);
    public static readonly LifeWaiverTask NeoplasticQuestionnaireReceived = new("Neoplastic Questionnaire Received", 370);
    public static readonly LifeWaiverTask OphthalmologyQuestionnaireReceived = new("Ophthalmology Questionnaire Received", 371);
    public static readonly LifeWaiverTask AuditoryQuestionnaireReceived = new("Auditory Questionnaire Received", 372);
    public static readonly LifeWaiverTask EquilibriumQuestionnaireReceived = new("Equilibrium Questionnaire Received", 373);
    public static readonly LifeWaiverTask NervousSystemQuestionnaireReceived = new("Nervous System Questionnaire Received", 374);
    public static readonly LifeWaiverTask ProgressiveNeurologicalDisordersQuestionnaireReceived = new("Progressive Neurological Disorders Questionnaire Received", 375);
    public static readonly LifeWaiverTask HeadacheQuestionnaireReceived = new("Headache Questionnaire Received", 376);
    public static readonly LifeWaiverTask OBTATECRetirementReviewTask = new("OBTATEC Retirement Review Task", 377);
    public static readonly LifeWaiverTask LTDPaymentReminder = new("LTD Payment Reminder", 378);
    public static readonly LifeWaiverTask DeathNoticetask = new("Death Notice task", 379);
    public static readonly LifeWaiverTask RTWtask = new("RTW task", 380);
    public static readonly LifeWaiverTask OBTATECReductionLetterRequired = new("OBTATEC Reduction Letter Required", 381);
    public static readonly LifeWaiverTask OBTATECTerminationLetterRequired = new("OBTATEC Termination Letter Required", 382);
    public static readonly LifeWaiverTask InitiateRetirementNotice = new("Initiate Retirement Notice", 383);
    public static readonly LifeWaiverTask ObtatecReductionRequired = new("Obtatec Reduction Required", 384);
    public static readonly LifeWaiverTask EpicClosure = new("Epic Closure", 385);
    public static readonly LifeWaiverTask ProclaimClosure = new("Proclaim Closure", 386);
    public static readonly LifeWaiverTask IncompleteDocumentQueue = new("Incomplete Document Queue", 387);
    public static readonly LifeWaiverTask IncompleteDocumentFaxQueue = new("Incomplete Document Fax Queue", 388);
    public static readonly LifeWaiverTask ReturnedCheck = new("Returned Check", 389);
    public static readonly LifeWaiverTask RTSCheckSystemReview = new("RTS Check System Review", 390);
    public static readonly LifeWaiverTask MedicalQuestionnaireTrigger = new("Medical Questionnaire Trigger", 391);
    public static readonly LifeWaiverTask NoMatchesandNoSS = new("No Matches and No SS", 392);
    public static readonly LifeWaiverTask MatchesFound = new("Matches Found", 393);
    public static readonly LifeWaiverTask OPRUUrgentNoticeReceived = new("OPRU Urgent Notice Received", 394);
    public static readonly LifeWaiverTask OPRUFinalNoticeReceived = new("OPRU Final Notice Received", 395);
    public static readonly LifeWaiverTask RTWReferral = new("RTW Referral", 396);
    public static readonly LifeWaiverTask RTWActivity = new("RTW Activity", 397);
    public static readonly LifeWaiverTask RTWActivityResponse = new("RTW Activity Response", 398);
    public static readonly LifeWaiverTask RecertClosureLetter = new("Recert Closure Letter", 399);
    public static readonly LifeWaiverTask WelcomeLetter = new("Welcome Letter", 400);
    public static readonly LifeWaiverTask GenericReviewTask = new("Generic Review Task", 401);
    public static readonly LifeWaiverTask COVIDHold = new("COVID-19 Hold", 402);
    public static readonly LifeWaiverTask COVIDClaimantCommunication = new("COVID Claimant Communication", 403);
    public static readonly LifeWaiverTask IncompleteDocumentQueueErrorUnidentifiedDocument = new("Incomplete Document Queue Error - Unidentified Document", 404);
    public static readonly LifeWaiverTask CASRequest = new("CAS Request", 405);
    public static readonly LifeWaiverTask ExtendedExpirationGeneral = new("Extended Expiration-General", 406);
    public static readonly LifeWaiverTask ExtendedExpirationCOVID = new("Extended Expiration-COVID-19", 407);
    public static readonly LifeWaiverTask ResendLetterTask = new("Resend Letter Task", 408);
    /// <summary>
    /// Slashes in "PB/RT" are part of these names. The second entry starts with "1st", which the
    /// identifier reduces to "st".
    /// </summary>
    public static readonly LifeWaiverTask InitialPBRTRequest = new("Initial PB/RT Request", 409);
    public static readonly LifeWaiverTask stFollowupPBRTRequest = new("1st Follow-up PB/RT Request", 410);
    public static readonly LifeWaiverTask FTPPReviewAuxClaimTask = new("FTPP Review Aux Claim Task", 411);
    public static readonly LifeWaiverTask AllInformationLetter = new("All Information Letter", 412);
    public static readonly LifeWaiverTask IncompleteAPSReviewNeeded = new("Incomplete APS Review Needed", 413);
    public static readonly LifeWaiverTask StatusLetterIncompleteAPS = new("Status Letter - Incomplete APS", 414);
    public static readonly LifeWaiverTask DownloadAllPDFAttachments = new("Download All PDF Attachments", 415);
    public static readonly LifeWaiverTask ImageReceived = new("Image Received", 416);
    public static readonly LifeWaiverTask InvalidICDCode = new("Invalid ICD Code", 417);
    public static readonly LifeWaiverTask ReviewforEscheatment = new("Review for Escheatment", 418);
    public static readonly LifeWaiverTask ARUDeferral = new("ARU Deferral", 419);
    public static readonly LifeWaiverTask ARUExtension = new("ARU Extension", 420);
    public static readonly LifeWaiverTask ARUInitialStatus = new("ARU Initial Status", 421);
    public static readonly LifeWaiverTask ARUOverturn = new("ARU Overturn", 422);
    public static readonly LifeWaiverTask ARUPendingUpdate = new("ARU Pending Update", 423);
    public static readonly LifeWaiverTask ARUReturntoBenefits = new("ARU Return to Benefits", 424);
    public static readonly LifeWaiverTask ARUUphold = new("ARU Uphold", 425);
    public static readonly LifeWaiverTask StopVoidCheckRequestComplete = new("Stop/Void Check Request Complete", 426);
    public static readonly LifeWaiverTask StopVoidCheckRequestFollowUp = new("Stop/Void Check Request Follow-Up", 427);
    public static readonly LifeWaiverTask DueDiligenceLetterReceived = new("Due Diligence Letter Received", 428);
    public static readonly LifeWaiverTask ClinicianReview = new("Clinician Review", 429);
    public static readonly LifeWaiverTask FileImportAdminHold = new("File Import Admin Hold", 430);
    public static readonly LifeWaiverTask AcceleratedBenefitAnnualReduction = new("Accelerated Benefit Annual Reduction", 431);
    public static readonly LifeWaiverTask ApprovalTrigger = new("Approval Trigger", 432);
    public static readonly LifeWaiverTask ClinicalRecommendation = new("Clinical Recommendation", 433);
    /// <summary>
    /// The display string "1-3S Referral" begins with a digit, hyphen and digit that the identifier
    /// cannot start with, so the field is just SReferral.
    /// </summary>
    public static readonly LifeWaiverTask SReferral = new("1-3S Referral", 434);
    public static readonly LifeWaiverTask DMRBHCMIDIReferral = new("DMR BHCM IDI Referral", 435);
    public static readonly LifeWaiverTask DMRBHCMInitialReferral = new("DMR BHCM Initial Referral", 436);
    public static readonly LifeWaiverTask DMRBHCMReferral = new("DMR BHCM Referral", 437);
    public static readonly LifeWaiverTask DMRCoManagedSTDLTDReferral = new("DMR Co-Managed (STD/LTD) Referral", 438);
    public static readonly LifeWaiverTask DMRCoMorbidBHCM = new("DMR Co-Morbid BHCM", 439);
    public static readonly LifeWaiverTask DMRCoMorbidNCM = new("DMR Co-Morbid NCM", 440);
    public static readonly LifeWaiverTask EDMRTWReferral = new("EDM-RTW Referral", 441);
    public static readonly LifeWaiverTask EDOReferral = new("EDO Referral", 442);
    public static readonly LifeWaiverTask DMRNCMIDIReferral = new("DMR NCM IDI Referral", 443);
    public static readonly LifeWaiverTask DMRNCMReferral = new("DMR NCM Referral", 444);
    public static readonly LifeWaiverTask DMRPCReview = new("DMR PC Review", 445);
    public static readonly LifeWaiverTask StateofSCMMMReferral = new("State of SC MMM Referral", 446);
    public static readonly LifeWaiverTask DMRVCMIDIReferral = new("DMR VCM IDI Referral", 447);
    public static readonly LifeWaiverTask DMRVCMReferral = new("DMR VCM Referral", 448);
    public static readonly LifeWaiverTask ManagersPostAOReferral = new("Managers Post AO Referral", 449);
    public static readonly LifeWaiverTask PostAORTWServices = new("Post AO RTW Services", 450);
    public static readonly LifeWaiverTask ARUPCReview = new("ARU PC Review", 451);
    public static readonly LifeWaiverTask CASTask = new("CAS Task", 452);
    public static readonly LifeWaiverTask VocationalReview = new("Vocational Review", 453);
    public static readonly LifeWaiverTask VocationalRecommendation = new("Vocational Recommendation", 454);
    public static readonly LifeWaiverTask AcknowledgementLetterSent = new("Acknowledgement Letter Sent", 455);
    public static readonly LifeWaiverTask AdminHoldAccountStatusValidation = new("Admin Hold - Account Status Validation", 456);
    public static readonly LifeWaiverTask NewClaim = new("New Claim", 457);
    public static readonly LifeWaiverTask ClosedClaimFromImport = new("Closed Claim From Import", 458);
    public static readonly LifeWaiverTask AdminHoldClaimStatusValidation = new("Admin-Hold - Claim Status Validation", 459);
    public static readonly LifeWaiverTask PCReview = new("PC Review", 460);
    public static readonly LifeWaiverTask SSDIVendor = new("SSDI Vendor", 461);
    public static readonly LifeWaiverTask RepaymentAgreement = new("Repayment Agreement", 462);
    public static readonly LifeWaiverTask DeductibleIncomeSheet = new("Deductible Income Sheet", 463);
    public static readonly LifeWaiverTask Collections = new("Collections", 464);
    public static readonly LifeWaiverTask DeductibleIncome = new("Deductible Income", 465);
    public static readonly LifeWaiverTask Timesheets = new("Timesheets", 466);
    public static readonly LifeWaiverTask PDESheet = new("PDE Sheet", 467);
    public static readonly LifeWaiverTask ThirdPartyAuthorization = new("Third Party Authorization", 468);
    public static readonly LifeWaiverTask ERComms = new("ER Comms", 469);
    public static readonly LifeWaiverTask EEComms = new("EE Comms", 470);
    public static readonly LifeWaiverTask ContractReceived = new("Contract Received", 471);
    public static readonly LifeWaiverTask DecisionMemoReceived = new("Decision Memo Received", 472);
    public static readonly LifeWaiverTask BeneficiariesChangeRequest = new("Beneficiaries Change Request", 473);
    public static readonly LifeWaiverTask EOI = new("EOI", 474);
    public static readonly LifeWaiverTask ProclaimOverview = new("Proclaim Overview", 475);
    public static readonly LifeWaiverTask RelatedClaims = new("Related Claims", 476);
    public static readonly LifeWaiverTask ApprovalLetter = new("Approval Letter", 477);
    public static readonly LifeWaiverTask ClosureLetter = new("Closure Letter", 478);
    public static readonly LifeWaiverTask FTPPClaimantStatementClosureReviewProClaim = new("FTPP Claimant Statement Closure Review – ProClaim", 479);
    public static readonly LifeWaiverTask NoFutureTask = new("No Future Task", 480);
    public static readonly LifeWaiverTask RequestForForms = new("Request For Forms", 481);
    /// <summary>
    /// The field name drops the "201" that appears in the display string. FromName needs the full
    /// "OBTATEC 201".
    /// </summary>
    public static readonly LifeWaiverTask OBTATEC = new("OBTATEC 201", 482);
    /// <summary>
    /// From here to the end each value equals the declaration position's expected number, one above
    /// the previous, ending at 523, the highest value in the type. A new option needs a value not
    /// already used here and a display string not used by any other option.
    /// </summary>
    public static readonly LifeWaiverTask SendDueDiligenceClosureLetter = new("Send Due Diligence/Closure Letter", 483);
    public static readonly LifeWaiverTask CISWorksheet = new("CIS Worksheet", 484);
    public static readonly LifeWaiverTask NoAnnualTask = new("No Annual Task", 485);
    public static readonly LifeWaiverTask STDDocOther = new("STD Doc - Other", 486);
    public static readonly LifeWaiverTask Vocation = new("Vocation", 487);
    public static readonly LifeWaiverTask PCFReceived = new("PCF Received", 488);
    public static readonly LifeWaiverTask RTSCheckClosureReview = new("RTS Check Closure Review", 489);
    public static readonly LifeWaiverTask PIIRequestFulfillmentReminder = new("PII Request Fulfillment Reminder", 490);
    public static readonly LifeWaiverTask PIITrackerSystem = new("PII Tracker - System", 491);
    public static readonly LifeWaiverTask PIIRequestforAdditionalInformationClaimant = new("PII Request for Additional Information - Claimant", 492);
    public static readonly LifeWaiverTask PIIRequestforAdditionalInformationRDParty = new("PII Request for Additional Information - 3RD Party", 493);
    public static readonly LifeWaiverTask PIIAcknowledgmentofCompleteWrittenRequest = new("PII Acknowledgment of Complete Written Request", 494);
    public static readonly LifeWaiverTask PIIResponsetoRequestforGeneralPIData = new("PII Response to Request for General PI Data", 495);
    public static readonly LifeWaiverTask MaxBenefitDateReview = new("Max Benefit Date Review", 496);
    public static readonly LifeWaiverTask InitialReviewTask = new("Initial Review Task", 497);
    /// <summary>
    /// This is another en dash separator, "Vocational – OOM". It is a different option from
    /// Vocation (487), VocationalReview (453) and VocationalRecommendation (454).
    /// </summary>
    public static readonly LifeWaiverTask VocationalOOM = new("Vocational – OOM", 498);
    public static readonly LifeWaiverTask EducationOccupationFormReceived = new("Education/Occupation Form Received", 499);
    public static readonly LifeWaiverTask LTDFileReferralRejected = new("LTD File Referral Rejected", 500);
    public static readonly LifeWaiverTask FollowUpCall = new("Follow-Up Call", 501);
    public static readonly LifeWaiverTask SocialSecurityAward = new("Social Security Award", 502);
    public static readonly LifeWaiverTask InitialSSValidationReview = new("Initial SS Validation Review", 503);
    public static readonly LifeWaiverTask VCRRTSClosureProClaim = new("VCR RTS Closure-ProClaim", 504);
    public static readonly LifeWaiverTask VCRRTSLetterSystemClosureReview = new("VCR RTS Letter System Closure Review", 505);
    /// <summary>
    /// The display string contains the number 525 while the value is 506, and 525 is above the
    /// highest value in the type. Numbers inside names never give an option's value.
    /// </summary>
    public static readonly LifeWaiverTask PublicationLetter = new("Publication 525 Letter", 506);
    public static readonly LifeWaiverTask DoNotTouch = new("Do Not Touch", 507);
    public static readonly LifeWaiverTask ReviewFirstERISAExtension = new("Review First ERISA Extension", 508);
    public static readonly LifeWaiverTask ReviewSecondERISAExtension = new("Review Second ERISA Extension", 509);
    public static readonly LifeWaiverTask ERISAFollowUp = new("ERISA Follow Up", 510);
    public static readonly LifeWaiverTask ERISADecisionDue = new("ERISA Decision Due", 511);
    public static readonly LifeWaiverTask LastERISA = new("Last ERISA", 512);
    public static readonly LifeWaiverTask PhoneNumberAdded = new("Phone Number Added", 513);
    public static readonly LifeWaiverTask ActivateAccount = new("Activate Account", 514);
    public static readonly LifeWaiverTask AppealTask = new("Appeal Task", 515);
    public static readonly LifeWaiverTask FNTask = new("FN Task", 516);
    public static readonly LifeWaiverTask LCATask = new("LCA Task", 517);
    /// <summary>
    /// The identifier uses underscores where the display string has a slash and a space: "LCA/TL
    /// Task". LCATask (517) and TLTask (520) are separate options, so matching one does not match
    /// the combined option.
    /// </summary>
    public static readonly LifeWaiverTask LCA_TL_Task = new("LCA/TL Task", 518);
    public static readonly LifeWaiverTask MailTask = new("Mail Task", 519);
    public static readonly LifeWaiverTask TLTask = new("TL Task", 520);
    public static readonly LifeWaiverTask Alert = new("Alert", 521);
    public static readonly LifeWaiverTask FirstNotice = new("First Notice", 522);
    /// <summary>
    /// This is the last option and holds the highest value, 523. A value above it resolves to
    /// nothing, so FromValue(524) throws SmartEnumNotFoundException until a field with that value
    /// is added here.
    /// </summary>
    public static readonly LifeWaiverTask SIUTask = new("SIU Task", 523);
}
