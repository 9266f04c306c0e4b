/*
 * Defines a closed set of named integer codes on the Ardalis SmartEnum base, so a code can be
 * turned into its name, and a name into its code, through the inherited FromName and FromValue and
 * their Try forms. Each member is a static readonly instance, built once in declaration order when
 * the type is first used. The base class finds these instances by reflection to fill its lookup
 * tables. Codes fall into two runs: 1 to 406, where nine values have no member, and 5000 to 5152
 * with no gaps. No two members share a value or a name.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Sealed, so no subclass can add members that the base class would then find.
/// SmartEnum&lt;Fields&gt; is the int-valued form of the base, so Value is an int and FromValue
/// takes an int. Comparisons between members follow Value, not Name. Sorting therefore puts Address
/// (2) before City (23), and every member of the 5000 run after PasswordRegistration (406).
/// </summary>
public sealed class Fields : SmartEnum<Fields>
{
    /// <summary>
    /// Public, so code outside the class can build a Fields with any name and value. Such an
    /// instance is not one of the static fields the base class scans, so List, FromName and
    /// FromValue never return it. The base stores the two arguments as Name and Value, and its
    /// equality compares Value, so new Fields("x", 23) compares equal to City.
    /// </summary>
    public Fields(string name, int value) : base(name, value) { }

    /// <summary>
    /// The field and its Name are both the lower-case string "name". It does not clash with the
    /// inherited Name property because C# identifiers are case-sensitive. Fields.name.Name is
    /// "name" and Fields.name.Value is 1, the lowest code in the set. FromName("Name") throws
    /// SmartEnumNotFoundException unless the ignoreCase overload is used.
    /// </summary>
    public static readonly Fields name = new Fields("name", 1);
    /// <summary>
    /// Address (2) is a member of its own. AddressLine1 to AddressLine3 (20 to 22), PayeeAddress
    /// (144), EmployeeAddress (285), DependentAddress (200) and the other address members each have
    /// their own code, so matching on one never matches another.
    /// </summary>
    public static readonly Fields Address = new Fields("Address", 2);
    public static readonly Fields Option = new Fields("Option", 3);
    public static readonly Fields EmployeeGroupPlanId = new Fields("EmployeeGroupPlanId", 4);
    public static readonly Fields CaseCoverageId = new Fields("CaseCoverageId", 5);
    public static readonly Fields Status = new Fields("Status", 6);
    public static readonly Fields StatusReason = new Fields("StatusReason", 7);
    public static readonly Fields FirstNameOfBeneficiary = new Fields("FirstNameOfBeneficiary", 8);
    public static readonly Fields MiddleInitialOfBeneficiary = new Fields("MiddleInitialOfBeneficiary", 9);
    public static readonly Fields LastNameOfBeneficiary = new Fields("LastNameOfBeneficiary", 10);
    public static readonly Fields Suffix = new Fields("Suffix", 11);
    public static readonly Fields PayeeBeneficiaryType = new Fields("PayeeBeneficiaryType", 12);
    public static readonly Fields SocialSecurityNumber = new Fields("SocialSecurityNumber", 13);
    public static readonly Fields EINTaxId = new Fields("EINTaxId", 14);
    public static readonly Fields PayeeNumber = new Fields("PayeeNumber", 15);
    /// <summary>
    /// The name has a lower-case "of", while PayeeDateOfBirth (140) uses a capital O.
    /// FromName("DateOfBirth") throws with the default case-sensitive lookup.
    /// FromName("DateOfBirth", true) returns this member, code 16.
    /// </summary>
    public static readonly Fields DateofBirth = new Fields("DateofBirth", 16);
    public static readonly Fields Phone = new Fields("Phone", 17);
    public static readonly Fields PhoneType = new Fields("PhoneType", 18);
    public static readonly Fields Email = new Fields("Email", 19);
    public static readonly Fields AddressLine1 = new Fields("AddressLine1", 20);
    public static readonly Fields AddressLine2 = new Fields("AddressLine2", 21);
    public static readonly Fields AddressLine3 = new Fields("AddressLine3", 22);
    public static readonly Fields City = new Fields("City", 23);
    public static readonly Fields StateProvince = new Fields("StateProvince", 24);
    public static readonly Fields ZipCode = new Fields("ZipCode", 25);
    public static readonly Fields Country = new Fields("Country", 26);
    public static readonly Fields Citizenship = new Fields("Citizenship", 27);
    public static readonly Fields Gender = new Fields("Gender", 28);
    public static readonly Fields EffectiveDate = new Fields("EffectiveDate", 29);
    public static readonly Fields TerminationDate = new Fields("TerminationDate", 30);
    public static readonly Fields Relationship = new Fields("Relationship", 31);
    public static readonly Fields Designation = new Fields("Designation", 32);
    public static readonly Fields BeneficiaryAllocationPercent = new Fields("BeneficiaryAllocationPercent", 33);
    public static readonly Fields ExpectedAmount = new Fields("ExpectedAmount", 34);
    public static readonly Fields BeneficiaryTypeCode = new Fields("BeneficiaryTypeCode", 35);
    public static readonly Fields BeneficiaryTypeCodeDescription = new Fields("BeneficiaryTypeCodeDescription", 36);
    /// <summary>
    /// Code 37 is the last member before the blank line. The codes run unbroken from 1 here to
    /// ChildSupportStateFlag (38) through EmployeeID (42), so the blank line marks no break in the
    /// numbering.
    /// </summary>
    public static readonly Fields HasGuardianshipoftheEstateConservatorshipBeenEstablishedForTheMinor = new Fields("HasGuardianshipoftheEstateConservatorshipBeenEstablishedForTheMinor", 37);

    public static readonly Fields ChildSupportStateFlag = new Fields("ChildSupportStateFlag", 38);
    public static readonly Fields DivorceStateFlag = new Fields("DivorceStateFlag", 39);
    public static readonly Fields StatutoryStateFlag = new Fields("StatutoryStateFlag", 40);
    public static readonly Fields PaymentOption = new Fields("PaymentOption", 41);
    /// <summary>
    /// EmployeeID takes 42 and the next member, MaritalStatus, takes 44, so no member holds 43.
    /// FromValue(43) throws SmartEnumNotFoundException, and TryFromValue(43, out var f) returns
    /// false.
    /// </summary>
    public static readonly Fields EmployeeID = new Fields("EmployeeID", 42);

    public static readonly Fields MaritalStatus = new Fields("MaritalStatus", 44);
    public static readonly Fields WasDeathOutsideCountry = new Fields("WasDeathOutsideCountry", 45);
    public static readonly Fields CountryOfDeath = new Fields("CountryOfDeath", 46);
    public static readonly Fields EducationLevel = new Fields("EducationLevel", 47);
    public static readonly Fields PhysicalLastDayOfWork = new Fields("PhysicalLastDayOfWork", 48);
    public static readonly Fields PremiumWaiverIndicator = new Fields("PremiumWaiverIndicator", 49);
    public static readonly Fields PWClaimNumberStrmVol = new Fields("PWClaimNumberStrmVol", 50);
    /// <summary>
    /// This member takes 51 and WhoTheClaimIsFor takes 53, so 52 is another code with no member;
    /// TryFromValue(52, out _) returns false.
    /// </summary>
    public static readonly Fields PWClaimNumberBtrm = new Fields("PWClaimNumberBtrm", 51);
    public static readonly Fields WhoTheClaimIsFor = new Fields("WhoTheClaimIsFor", 53);
    public static readonly Fields WhoSubmittedClaim = new Fields("WhoSubmittedClaim", 54);
    public static readonly Fields ImmediateCause = new Fields("ImmediateCause", 55);
    public static readonly Fields UnderlyingCause = new Fields("UnderlyingCause", 56);
    public static readonly Fields DiagnosisCode1 = new Fields("DiagnosisCode1", 57);
    public static readonly Fields DiagnosisCode2 = new Fields("DiagnosisCode2", 58);
    public static readonly Fields SpecialInvestigationUnit = new Fields("SpecialInvestigationUnit", 59);
    public static readonly Fields Attorney = new Fields("Attorney", 60);
    public static readonly Fields Catastrophe = new Fields("Catastrophe", 61);
    public static readonly Fields CatastropheList = new Fields("CatastropheList", 62);
    public static readonly Fields OptionalIdentifier = new Fields("OptionalIdentifier", 63);
    public static readonly Fields Erisa = new Fields("Erisa", 64);
    public static readonly Fields EmployeeStatus = new Fields("EmployeeStatus", 65);
    public static readonly Fields EmployeeStatusEffectiveDate = new Fields("EmployeeStatusEffectiveDate", 66);
    public static readonly Fields Class = new Fields("Class", 67);
    public static readonly Fields Occupation = new Fields("Occupation", 68);
    public static readonly Fields OccupationType = new Fields("OccupationType", 69);
    public static readonly Fields JobTitle = new Fields("JobTitle", 70);
    public static readonly Fields HireDate = new Fields("HireDate", 71);
    public static readonly Fields RehireDate = new Fields("RehireDate", 72);
    public static readonly Fields AdjustedServiceDate = new Fields("AdjustedServiceDate", 73);
    public static readonly Fields EffectiveDateOfReportedEarnings = new Fields("EffectiveDateOfReportedEarnings", 74);
    public static readonly Fields SalaryType = new Fields("SalaryType", 75);
    public static readonly Fields SalaryDescription = new Fields("SalaryDescription", 76);
    public static readonly Fields SalaryAmount = new Fields("SalaryAmount", 77);
    /// <summary>
    /// The name is spelled "SalrayBasis", and lookups by name must use that exact spelling.
    /// FromName("SalaryBasis") throws even with ignoreCase, because the letters differ and not just
    /// their case.
    /// </summary>
    public static readonly Fields SalrayBasis = new Fields("SalrayBasis", 78);
    public static readonly Fields SalaryEffectiveDate = new Fields("SalaryEffectiveDate", 79);
    public static readonly Fields DoEarningsIncludeCommissions = new Fields("DoEarningsIncludeCommissions", 80);
    public static readonly Fields CommissionEffectiveDate = new Fields("CommissionEffectiveDate", 81);
    public static readonly Fields Commission = new Fields("Commission", 82);
    public static readonly Fields BonusEffectiveDate = new Fields("BonusEffectiveDate", 83);
    public static readonly Fields Bonus = new Fields("Bonus", 84);
    public static readonly Fields Smoker = new Fields("Smoker", 85);
    public static readonly Fields SmokerEffectiveDate = new Fields("SmokerEffectiveDate", 86);
    public static readonly Fields EAPIdentifier = new Fields("EAPIdentifier", 87);
    public static readonly Fields IsEmployeeActivelyAtWork = new Fields("IsEmployeeActivelyAtWork", 88);
    public static readonly Fields Reason = new Fields("Reason", 89);
    public static readonly Fields TypeOfLeave = new Fields("TypeOfLeave", 90);
    public static readonly Fields ReasonNotAtWorkTheNextScheduledWorkDay = new Fields("ReasonNotAtWorkTheNextScheduledWorkDay", 91);
    /// <summary>
    /// The underscore is part of the name, so FromName("RetirementDate", true) still throws; only
    /// "Retirement_Date" finds code 92. CustomFieldDateofRetirement (5095) is a separate member
    /// with its own code.
    /// </summary>
    public static readonly Fields Retirement_Date = new Fields("Retirement_Date", 92);
    public static readonly Fields Explain = new Fields("Explain", 93);
    public static readonly Fields RegularNumberOfHoursScheduledToWork = new Fields("RegularNumberOfHoursScheduledToWork", 94);
    public static readonly Fields ApprovedForLBO = new Fields("ApprovedForLBO", 95);
    public static readonly Fields ApprovedForPW = new Fields("ApprovedForPW", 96);
    public static readonly Fields ApprovedForLTD = new Fields("ApprovedForLTD", 97);
    public static readonly Fields AppliedForConversion = new Fields("AppliedForConversion", 98);
    public static readonly Fields AppliedForPortability = new Fields("AppliedForPortability", 99);
    public static readonly Fields LivingBenefitEffectiveDate = new Fields("LivingBenefitEffectiveDate", 100);
    public static readonly Fields PremiumWaiverEffectiveDate = new Fields("PremiumWaiverEffectiveDate", 101);
    public static readonly Fields DisabilityDate = new Fields("DisabilityDate", 102);
    public static readonly Fields PwReviewDate = new Fields("PwReviewDate", 103);
    public static readonly Fields DoYouHaveBeneficiaryDesignationsOnFile = new Fields("DoYouHaveBeneficiaryDesignationsOnFile", 104);
    public static readonly Fields HasTheBeneficiaryCompletedAnFhaAndProvidedItToYou = new Fields("HasTheBeneficiaryCompletedAnFhaAndProvidedItToYou", 105);
    public static readonly Fields HasWcClaimBeenFiled = new Fields("HasWcClaimBeenFiled", 106);
    public static readonly Fields WcClaimStatus = new Fields("WcClaimStatus", 107);
    public static readonly Fields OnWhatDateDidTheAccidentHappen = new Fields("OnWhatDateDidTheAccidentHappen", 108);
    public static readonly Fields WhereDidTheAccidentHappen = new Fields("WhereDidTheAccidentHappen", 109);
    public static readonly Fields CityOfAccident = new Fields("CityOfAccident", 110);
    public static readonly Fields StateProvinceOfAccident = new Fields("StateProvinceOfAccident", 111);
    public static readonly Fields PleaseDescribeInjuriesReceived = new Fields("PleaseDescribeInjuriesReceived", 112);
    public static readonly Fields DidTheAccidentResultInDeath = new Fields("DidTheAccidentResultInDeath", 113);
    /// <summary>
    /// FromName("Date") returns only this member, code 114. Every other name that contains "Date"
    /// is compared whole, so none of them matches this lookup.
    /// </summary>
    public static readonly Fields Date = new Fields("Date", 114);
    public static readonly Fields NameOfLawEnforcementAgencyInvolved = new Fields("NameOfLawEnforcementAgencyInvolved", 115);
    public static readonly Fields LawEnforcementAgencyAddress = new Fields("LawEnforcementAgencyAddress", 116);
    public static readonly Fields NameOfPhysicianConsultedForTheInjuryOrDeath = new Fields("NameOfPhysicianConsultedForTheInjuryOrDeath", 117);
    public static readonly Fields PhysicianAddress = new Fields("PhysicianAddress", 118);
    public static readonly Fields PhoneOfPhysicianConsultedForTheInjuryOrDeath = new Fields("PhoneOfPhysicianConsultedForTheInjuryOrDeath", 119);
    public static readonly Fields NameOfPhysician2ConsultedForTheInjuryOrDeath = new Fields("NameOfPhysician2ConsultedForTheInjuryOrDeath", 120);
    public static readonly Fields Physician2Address = new Fields("Physician2Address", 121);
    public static readonly Fields PhoneOfPhysician2ConsultedForTheInjuryOrDeath = new Fields("PhoneOfPhysician2ConsultedForTheInjuryOrDeath", 122);
    public static readonly Fields NameOfHospitalConsulted = new Fields("NameOfHospitalConsulted", 123);
    public static readonly Fields HospitalAddress = new Fields("HospitalAddress", 124);
    public static readonly Fields PhoneOfHospitalConsulted = new Fields("PhoneOfHospitalConsulted", 125);
    public static readonly Fields DidTheDeceasedHaveAnyChronicDiseasesOrPhysicalDefectOrDeformity = new Fields("DidTheDeceasedHaveAnyChronicDiseasesOrPhysicalDefectOrDeformity", 126);
    public static readonly Fields Describe = new Fields("Describe", 127);
    public static readonly Fields WasAnAutopsyPerformed = new Fields("WasAnAutopsyPerformed", 128);
    public static readonly Fields NameOfCoroner = new Fields("NameOfCoroner", 129);
    public static readonly Fields CoronerAddress = new Fields("CoronerAddress", 130);
    public static readonly Fields CoronerPhone = new Fields("CoronerPhone", 131);
    public static readonly Fields WasAnInquestHeld = new Fields("WasAnInquestHeld", 132);
    public static readonly Fields Verdict = new Fields("Verdict", 133);
    public static readonly Fields VerdictStatus = new Fields("VerdictStatus", 134);
    /// <summary>
    /// VerdictStatusReason takes 135 and PayeeSocialSecurityNumber takes 137, so 136 has no member.
    /// PayeeSocialSecurityNumber is also distinct from SocialSecurityNumber (13).
    /// </summary>
    public static readonly Fields VerdictStatusReason = new Fields("VerdictStatusReason", 135);
    public static readonly Fields PayeeSocialSecurityNumber = new Fields("PayeeSocialSecurityNumber", 137);
    /// <summary>
    /// EIN (138) and EINTaxId (14) are distinct members. The next member, PayeeDateOfBirth, takes
    /// 140, so 139 has no member.
    /// </summary>
    public static readonly Fields EIN = new Fields("EIN", 138);
    public static readonly Fields PayeeDateOfBirth = new Fields("PayeeDateOfBirth", 140);
    public static readonly Fields PayeePhone = new Fields("PayeePhone", 141);
    public static readonly Fields PayeeType = new Fields("PayeeType", 142);
    public static readonly Fields PayeeEmail = new Fields("PayeeEmail", 143);
    /// <summary>
    /// PayeeAddress takes 144 and IrsGovForm takes 148. That leaves 145, 146 and 147 without a
    /// member, the widest gap below 406. FromValue on any of the three throws
    /// SmartEnumNotFoundException.
    /// </summary>
    public static readonly Fields PayeeAddress = new Fields("PayeeAddress", 144);
    public static readonly Fields IrsGovForm = new Fields("IrsGovForm", 148);
    public static readonly Fields PolicyHolderName = new Fields("PolicyHolderName", 149);
    public static readonly Fields ClaimType = new Fields("ClaimType", 150);
    public static readonly Fields DateClaimSubmitted = new Fields("DateClaimSubmitted", 151);
    public static readonly Fields PolicyNumber = new Fields("PolicyNumber", 152);
    public static readonly Fields PolicySymbol = new Fields("PolicySymbol", 153);
    public static readonly Fields IssueDate = new Fields("IssueDate", 154);
    public static readonly Fields PolicyType = new Fields("PolicyType", 155);
    public static readonly Fields CoverageCategoryCode = new Fields("CoverageCategoryCode", 156);
    public static readonly Fields CoverageCategoryCodeDescription = new Fields("CoverageCategoryCodeDescription", 157);
    public static readonly Fields CoverageTypeCode = new Fields("CoverageTypeCode", 158);
    public static readonly Fields CoverageTypeCodeDescription = new Fields("CoverageTypeCodeDescription", 159);
    public static readonly Fields CoverageRoleId = new Fields("CoverageRoleId", 160);
    public static readonly Fields CoverageRoleDescription = new Fields("CoverageRoleDescription", 161);
    public static readonly Fields ClaimAmount = new Fields("ClaimAmount", 162);
    public static readonly Fields IsThereAnApprovedLboForTheDependentWithAnotherCarrier = new Fields("IsThereAnApprovedLboForTheDependentWithAnotherCarrier", 163);
    public static readonly Fields CaseCoverageEffectiveDate = new Fields("CaseCoverageEffectiveDate", 164);
    public static readonly Fields EmployeeContributionPercent = new Fields("EmployeeContributionPercent", 165);
    public static readonly Fields PlanNumber = new Fields("PlanNumber", 166);
    public static readonly Fields PlanEffectiveDate = new Fields("PlanEffectiveDate", 167);
    public static readonly Fields PlanExpirationDate = new Fields("PlanExpirationDate", 168);
    public static readonly Fields ListTotalDismembermentAmountBeingClaimed = new Fields("ListTotalDismembermentAmountBeingClaimed", 169);
    public static readonly Fields CoveragePlanEffectiveDate = new Fields("CoveragePlanEffectiveDate", 170);
    public static readonly Fields CoveragePlanTermedDate = new Fields("CoveragePlanTermedDate", 171);
    public static readonly Fields DoesTheCoverageClaimedIncludeAgeReductions = new Fields("DoesTheCoverageClaimedIncludeAgeReductions", 172);
    public static readonly Fields IndvidualCoverageDate = new Fields("IndvidualCoverageDate", 173);
    public static readonly Fields GroupCoverageEffectiveDate = new Fields("GroupCoverageEffectiveDate", 174);
    public static readonly Fields BenefitEffectiveDate = new Fields("BenefitEffectiveDate", 175);
    public static readonly Fields BenefitTerminationDate = new Fields("BenefitTerminationDate", 176);
    public static readonly Fields ApprovedBenefitAmount = new Fields("ApprovedBenefitAmount", 177);
    public static readonly Fields ApprovedEoiAmount = new Fields("ApprovedEoiAmount", 178);
    public static readonly Fields EoiApprovalConfirmationDate = new Fields("EoiApprovalConfirmationDate", 179);
    public static readonly Fields BenefitAmountAfterAgeReduction = new Fields("BenefitAmountAfterAgeReduction", 180);
    public static readonly Fields EffectiveDateOfEmployeesInsurance = new Fields("EffectiveDateOfEmployeesInsurance", 181);
    /// <summary>
    /// The trailing underscore is part of the name, so FromName("PremiumsPaidToDate") throws and
    /// only "PremiumsPaidToDate_" finds code 182. WorkersCompensationClaimbeenFiled_ (326) ends the
    /// same way.
    /// </summary>
    public static readonly Fields PremiumsPaidToDate_ = new Fields("PremiumsPaidToDate_", 182);
    public static readonly Fields LastDatePremiumsPaidThrough = new Fields("LastDatePremiumsPaidThrough", 183);
    public static readonly Fields WasSupplementalLifeElectedDuringAnnualEnrollment = new Fields("WasSupplementalLifeElectedDuringAnnualEnrollment", 184);
    public static readonly Fields DateElected = new Fields("DateElected", 185);
    public static readonly Fields DidEeCompleteEoi = new Fields("DidEeCompleteEoi", 186);
    public static readonly Fields ControlNumber = new Fields("ControlNumber", 187);
    public static readonly Fields CoverageType = new Fields("CoverageType", 188);
    public static readonly Fields AccountNumber = new Fields("AccountNumber", 189);
    public static readonly Fields TripBeginDate = new Fields("TripBeginDate", 190);
    public static readonly Fields ScheduledTripEndDate = new Fields("ScheduledTripEndDate", 191);
    public static readonly Fields InjurySustainedDuringWorkActivityPleasureActivity = new Fields("InjurySustainedDuringWorkActivityPleasureActivity", 192);
    public static readonly Fields AmountOfBtaInsuranceBeingClaimed = new Fields("AmountOfBtaInsuranceBeingClaimed", 193);
    public static readonly Fields DateOfEvent = new Fields("DateOfEvent", 194);
    public static readonly Fields PlaceOfEvent = new Fields("PlaceOfEvent", 195);
    public static readonly Fields DescribeCircumstancesOfAccident = new Fields("DescribeCircumstancesOfAccident", 196);
    /// <summary>
    /// FirstName (197), MiddleName (198) and LastName (199) are plain name members. They are
    /// separate from the role-qualified ones such as FirstNameOfBeneficiary (8),
    /// FirstNameOfInsuredEmployee (282) and SpouseFirstName (350).
    /// </summary>
    public static readonly Fields FirstName = new Fields("FirstName", 197);
    public static readonly Fields MiddleName = new Fields("MiddleName", 198);
    public static readonly Fields LastName = new Fields("LastName", 199);
    public static readonly Fields DependentAddress = new Fields("DependentAddress", 200);
    public static readonly Fields HomePhone = new Fields("HomePhone", 201);
    /// <summary>
    /// Three members differ only in wording: Relationship (31), this RelationshipToEmployee (202)
    /// and Relationship_to_Employee (303). A case-insensitive lookup of "relationshiptoemployee"
    /// finds only 202, because the underscores keep 303 from matching.
    /// </summary>
    public static readonly Fields RelationshipToEmployee = new Fields("RelationshipToEmployee", 202);
    public static readonly Fields MannerOfIncident = new Fields("MannerOfIncident", 203);
    public static readonly Fields LastResidence = new Fields("LastResidence", 204);
    public static readonly Fields DependentCoverageDate = new Fields("DependentCoverageDate", 205);
    public static readonly Fields HavePremiumsBeenPaidToDateForThisDependent = new Fields("HavePremiumsBeenPaidToDateForThisDependent", 206);
    public static readonly Fields WasTheDependentChildOverThePolicyLimitingAge = new Fields("WasTheDependentChildOverThePolicyLimitingAge", 207);
    public static readonly Fields WasTheDependentChildAFullTimeStudent = new Fields("WasTheDependentChildAFullTimeStudent", 208);
    public static readonly Fields SchoolEnrollment = new Fields("SchoolEnrollment", 209);
    public static readonly Fields WasDependentChildIncapacitated = new Fields("WasDependentChildIncapacitated", 210);
    public static readonly Fields WasCoverageElectedDuringAnnualEnrollment = new Fields("WasCoverageElectedDuringAnnualEnrollment", 211);
    public static readonly Fields DidEmployeeCompleteEoiForDependent = new Fields("DidEmployeeCompleteEoiForDependent", 212);
    public static readonly Fields DateCompleted = new Fields("DateCompleted", 213);
    public static readonly Fields DependentBenefitIsFlatAmountPercentOfEmployeesAmount = new Fields("DependentBenefitIsFlatAmountPercentOfEmployeesAmount", 214);
    public static readonly Fields EmployeeAmount = new Fields("EmployeeAmount", 215);
    public static readonly Fields DoesCoverageClaimedReflectAgeReductions = new Fields("DoesCoverageClaimedReflectAgeReductions", 216);
    public static readonly Fields Category = new Fields("Category", 217);
    public static readonly Fields CoverageAmount = new Fields("CoverageAmount", 218);
    public static readonly Fields LivingBenefitPaidAmount = new Fields("LivingBenefitPaidAmount", 219);
    public static readonly Fields BenefitAmount = new Fields("BenefitAmount", 220);
    public static readonly Fields PayeeBenefit = new Fields("PayeeBenefit", 221);
    public static readonly Fields PaymentType = new Fields("PaymentType", 222);
    public static readonly Fields Routing = new Fields("Routing", 223);
    public static readonly Fields ClaimContact = new Fields("ClaimContact", 224);
    public static readonly Fields TotalBenefitAmount = new Fields("TotalBenefitAmount", 225);
    public static readonly Fields PayeeName = new Fields("PayeeName", 226);
    public static readonly Fields PaidAmount = new Fields("PaidAmount", 227);
    public static readonly Fields PendedAmount = new Fields("PendedAmount", 228);
    public static readonly Fields OverpaidAmount = new Fields("OverpaidAmount", 229);
    public static readonly Fields RefundedAmount = new Fields("RefundedAmount", 230);
    public static readonly Fields TotalAmountRemaining = new Fields("TotalAmountRemaining", 231);
    public static readonly Fields PaidInterest = new Fields("PaidInterest", 232);
    public static readonly Fields PendedInterest = new Fields("PendedInterest", 233);
    public static readonly Fields OverpaidInterest = new Fields("OverpaidInterest", 234);
    public static readonly Fields RefundedInterest = new Fields("RefundedInterest", 235);
    public static readonly Fields Interest = new Fields("Interest", 236);
    public static readonly Fields PayeeAmount = new Fields("PayeeAmount", 237);
    public static readonly Fields ClaimPaidDate = new Fields("ClaimPaidDate", 238);
    public static readonly Fields ProofOfLoss = new Fields("ProofOfLoss", 239);
    public static readonly Fields InterestDaysInProcess = new Fields("InterestDaysInProcess", 240);
    public static readonly Fields InterestPayable = new Fields("InterestPayable", 241);
    public static readonly Fields OverrideAmount = new Fields("OverrideAmount", 242);
    public static readonly Fields OverrideState = new Fields("OverrideState", 243);
    public static readonly Fields OverrideReason = new Fields("OverrideReason", 244);
    public static readonly Fields StatusDate = new Fields("StatusDate", 245);
    public static readonly Fields RecoveryPlanSignOff = new Fields("RecoveryPlanSignOff", 246);
    /// <summary>
    /// RecoveryPlanSignOff takes 246 and WithholdType takes 248, so 247 has no member.
    /// </summary>
    public static readonly Fields WithholdType = new Fields("WithholdType", 248);
    public static readonly Fields WithholdAmount = new Fields("WithholdAmount", 249);
    public static readonly Fields OverPaymentBalanceAmount = new Fields("OverPaymentBalanceAmount", 250);
    public static readonly Fields MaximumDate = new Fields("MaximumDate", 251);
    public static readonly Fields Comments = new Fields("Comments", 252);
    public static readonly Fields PlanElement = new Fields("PlanElement", 253);
    public static readonly Fields PaymentStartDate = new Fields("PaymentStartDate", 254);
    public static readonly Fields Freq = new Fields("Freq", 255);
    public static readonly Fields NumberOfPayments = new Fields("NumberOfPayments", 256);
    public static readonly Fields CalculatedEndDate = new Fields("CalculatedEndDate", 257);
    public static readonly Fields AmountRemaining = new Fields("AmountRemaining", 258);
    public static readonly Fields AuthorizeToHaveYourBenefitsPaid = new Fields("AuthorizeToHaveYourBenefitsPaid", 259);
    public static readonly Fields IsThisACheckingOrSavingsAccount = new Fields("IsThisACheckingOrSavingsAccount", 260);
    public static readonly Fields RoutingAbaNumber = new Fields("RoutingAbaNumber", 261);
    public static readonly Fields NameOfYourBankOrCreditUnion = new Fields("NameOfYourBankOrCreditUnion", 262);
    public static readonly Fields AnyoneElseThatIsAuthorizedToUseThisAccount = new Fields("AnyoneElseThatIsAuthorizedToUseThisAccount", 263);
    public static readonly Fields AdditionalAuthorizedName = new Fields("AdditionalAuthorizedName", 264);
    public static readonly Fields ResponsibleToInform = new Fields("ResponsibleToInform", 265);
    public static readonly Fields ReceiveANotice = new Fields("ReceiveANotice", 266);
    public static readonly Fields CheckAmount = new Fields("CheckAmount", 267);
    public static readonly Fields DCN = new Fields("DCN", 268);
    public static readonly Fields ReferenceNumber = new Fields("ReferenceNumber", 269);
    public static readonly Fields ExpenseReason = new Fields("ExpenseReason", 270);
    public static readonly Fields CheckAddress = new Fields("CheckAddress", 271);
    /// <summary>
    /// CheckAddress takes 271 and this member takes 273. That leaves 272 as the last code without a
    /// member in the 1 to 406 run; the remaining unused values there are 43, 52, 136, 139, 145 to
    /// 147 and 247.
    /// </summary>
    public static readonly Fields SafeHavenOptionPayeeName = new Fields("SafeHavenOptionPayeeName", 273);
    public static readonly Fields SafeHavenOptionPayeeBeneficiaryType = new Fields("SafeHavenOptionPayeeBeneficiaryType", 274);
    public static readonly Fields CmProvision = new Fields("CmProvision", 275);
    public static readonly Fields InsuredStShResult = new Fields("InsuredStShResult", 276);
    public static readonly Fields BeneficiaryStShResult = new Fields("BeneficiaryStShResult", 277);
    public static readonly Fields ShResult = new Fields("ShResult", 278);
    public static readonly Fields ShResultOverride = new Fields("ShResultOverride", 279);
    public static readonly Fields ReasonforOverriding = new Fields("ReasonforOverriding", 280);
    public static readonly Fields BenePaySelectionForOptional = new Fields("BenePaySelectionForOptional", 281);
    public static readonly Fields FirstNameOfInsuredEmployee = new Fields("FirstNameOfInsuredEmployee", 282);
    public static readonly Fields MiddleInitialOfInsuredEmployee = new Fields("MiddleInitialOfInsuredEmployee", 283);
    public static readonly Fields LastNameOfInsuredEmployee = new Fields("LastNameOfInsuredEmployee", 284);
    public static readonly Fields EmployeeAddress = new Fields("EmployeeAddress", 285);
    /// <summary>
    /// The physician members are not numbered in name order. Physician 1 takes 286 for the first
    /// name and 287 for the last name. Physician 2 takes 288 for the first name here, but its last
    /// name is 325, further down.
    /// </summary>
    public static readonly Fields PhysicianConsultedforInjuryDeath1FirstName = new Fields("PhysicianConsultedforInjuryDeath1FirstName", 286);
    public static readonly Fields PhysicianConsultedforInjuryDeath1LastName = new Fields("PhysicianConsultedforInjuryDeath1LastName", 287);
    public static readonly Fields PhysicianConsultedforInjuryDeath2FirstName = new Fields("PhysicianConsultedforInjuryDeath2FirstName", 288);
    /// <summary>
    /// Guardian and trustee name parts are interleaved rather than grouped. The guardian middle
    /// name is 289, first 297 and last 298. The trustee first name is 290, middle 292 and last 293.
    /// The BasicLifeBene guardian and trustee members (307 to 313) are separate again.
    /// </summary>
    public static readonly Fields Guardian_Middle_Name = new Fields("Guardian_Middle_Name", 289);
    public static readonly Fields Trustee_First_Name = new Fields("Trustee_First_Name", 290);
    public static readonly Fields HospitalName2 = new Fields("HospitalName2", 291);
    public static readonly Fields Trustee_Middle_Name = new Fields("Trustee_Middle_Name", 292);
    public static readonly Fields Trustee_Last_Name = new Fields("Trustee_Last_Name", 293);
    public static readonly Fields Is_the_Beneficiary_a_Minor = new Fields("Is_the_Beneficiary_a_Minor", 294);
    public static readonly Fields HospitalAddress2 = new Fields("HospitalAddress2", 295);
    public static readonly Fields Hospital2Phone = new Fields("Hospital2Phone", 296);
    public static readonly Fields Guardian_First_Name = new Fields("Guardian_First_Name", 297);
    public static readonly Fields Guardian_Last_Name = new Fields("Guardian_Last_Name", 298);
    /// <summary>
    /// MiddleInitial (299) and Middle_Initial (301) are different names and different codes. A
    /// lookup by one, even ignoring case, never returns the other. MiddleInitialOfBeneficiary (9),
    /// MiddleInitialOfInsuredEmployee (283) and SpouseMiddleInitial (351) are further separate
    /// members.
    /// </summary>
    public static readonly Fields MiddleInitial = new Fields("MiddleInitial", 299);
    public static readonly Fields DependentFirstName = new Fields("DependentFirstName", 300);
    public static readonly Fields Middle_Initial = new Fields("Middle_Initial", 301);
    /// <summary>
    /// The name starts in lower case. FromName("DdlDependentSuffix") throws unless ignoreCase is
    /// true, and only then returns code 302. Suffix (11) is a separate member.
    /// </summary>
    public static readonly Fields ddlDependentSuffix = new Fields("ddlDependentSuffix", 302);
    public static readonly Fields Relationship_to_Employee = new Fields("Relationship_to_Employee", 303);
    public static readonly Fields CoronerFirstName = new Fields("CoronerFirstName", 304);
    public static readonly Fields CoronerLastName = new Fields("CoronerLastName", 305);
    public static readonly Fields LBOWhollyUnableToWork = new Fields("LBOWhollyUnableToWork", 306);
    public static readonly Fields BasicLifeBeneTrusteeLastName = new Fields("BasicLifeBeneTrusteeLastName", 307);
    public static readonly Fields BasicLifeBeneTrusteeMiddleName = new Fields("BasicLifeBeneTrusteeMiddleName", 308);
    public static readonly Fields BasicLifeBeneTrusteeFirstName = new Fields("BasicLifeBeneTrusteeFirstName", 309);
    public static readonly Fields BasicLifeBeneTrustName = new Fields("BasicLifeBeneTrustName", 310);
    public static readonly Fields BasicLifeBeneHasGuardianLastName = new Fields("BasicLifeBeneHasGuardianLastName", 311);
    public static readonly Fields BasicLifeBeneHasGuardianMiddleName = new Fields("BasicLifeBeneHasGuardianMiddleName", 312);
    public static readonly Fields BasicLifeBeneHasGuardianFirstName = new Fields("BasicLifeBeneHasGuardianFirstName", 313);
    public static readonly Fields BasicLifeBeneIsMinor = new Fields("BasicLifeBeneIsMinor", 314);
    /// <summary>
    /// The two treatment date pairs are not adjacent. Physician 1 takes 315 for the start and 316
    /// for the end. Physician 2 takes 317 for the start but 323 for the end, with
    /// BenePaymentOptionProductType and the payment members at 318 to 322 in between.
    /// </summary>
    public static readonly Fields LBOPhyisician1TreatmentStartDate = new Fields("LBOPhyisician1TreatmentStartDate", 315);
    public static readonly Fields LBOPhyisician1TreatmentEndDate = new Fields("LBOPhyisician1TreatmentEndDate", 316);
    public static readonly Fields LBOPhyisician2TreatmentStartDate = new Fields("LBOPhyisician2TreatmentStartDate", 317);
    public static readonly Fields BenePaymentOptionProductType = new Fields("BenePaymentOptionProductType", 318);
    public static readonly Fields EFTWrittenAuth = new Fields("EFTWrittenAuth", 319);
    public static readonly Fields EFTVerbalAuth = new Fields("EFTVerbalAuth", 320);
    public static readonly Fields SwiftCode = new Fields("SwiftCode", 321);
    public static readonly Fields IBANNumber = new Fields("IBANNumber", 322);
    public static readonly Fields LBOPhyisician2TreatmentEndDate = new Fields("LBOPhyisician2TreatmentEndDate", 323);
    /// <summary>
    /// Trust_Name (324), TrustName (356) and BasicLifeBeneTrustName (310) are three distinct
    /// members. Trust_Name and TrustName differ only by the underscore, so even a case-insensitive
    /// lookup keeps them apart.
    /// </summary>
    public static readonly Fields Trust_Name = new Fields("Trust_Name", 324);
    public static readonly Fields PhysicianConsultedforInjuryDeath2LastName = new Fields("PhysicianConsultedforInjuryDeath2LastName", 325);
    public static readonly Fields WorkersCompensationClaimbeenFiled_ = new Fields("WorkersCompensationClaimbeenFiled_", 326);
    public static readonly Fields NetResult = new Fields("NetResult", 327);
    public static readonly Fields No_Beneficiaries_for_this_Claim = new Fields("No_Beneficiaries_for_this_Claim", 328);
    public static readonly Fields Informant_Contact_Info = new Fields("Informant_Contact_Info", 329);
    public static readonly Fields MobilePhone = new Fields("MobilePhone", 330);
    public static readonly Fields AddedBySystem = new Fields("AddedBySystem", 331);
    public static readonly Fields CompletedUserName = new Fields("CompletedUserName", 332);
    public static readonly Fields CompletedUserPhone = new Fields("CompletedUserPhone", 333);
    public static readonly Fields CompletedUserEmail = new Fields("CompletedUserEmail", 334);
    public static readonly Fields CompletedUserTitle = new Fields("CompletedUserTitle", 335);
    public static readonly Fields CompletedUserSignature = new Fields("CompletedUserSignature", 336);
    public static readonly Fields CauseOfDeath = new Fields("CauseOfDeath", 337);
    public static readonly Fields FirstNameOfDetective = new Fields("FirstNameOfDetective", 338);
    public static readonly Fields AgentNumber = new Fields("AgentNumber", 339);
    public static readonly Fields AgentName = new Fields("AgentName", 340);
    public static readonly Fields AreYouABusiness = new Fields("AreYouABusiness", 341);
    public static readonly Fields BusinessName = new Fields("BusinessName", 342);
    public static readonly Fields BestWayToReachYou = new Fields("BestWayToReachYou", 343);
    public static readonly Fields Fax = new Fields("Fax", 344);
    public static readonly Fields IsTheDateOfDeathTheActualDateOrAnEstimate = new Fields("IsTheDateOfDeathTheActualDateOrAnEstimate", 345);
    public static readonly Fields PolicyId = new Fields("PolicyId", 346);
    public static readonly Fields PolicyIdAdditional = new Fields("PolicyIdAdditional", 347);
    public static readonly Fields DidDeathOccurInTheUS = new Fields("DidDeathOccurInTheUS", 348);
    public static readonly Fields CountryOfResidence = new Fields("CountryOfResidence", 349);
    public static readonly Fields SpouseFirstName = new Fields("SpouseFirstName", 350);
    public static readonly Fields SpouseMiddleInitial = new Fields("SpouseMiddleInitial", 351);
    public static readonly Fields SpouseLastName = new Fields("SpouseLastName", 352);
    public static readonly Fields ProvideDocumentToYou = new Fields("ProvideDocumentToYou", 353);
    public static readonly Fields BestWayToSendTheDocuments = new Fields("BestWayToSendTheDocuments", 354);
    public static readonly Fields IsTheBeneficiaryKnownOrUnknown = new Fields("IsTheBeneficiaryKnownOrUnknown", 355);
    public static readonly Fields TrustName = new Fields("TrustName", 356);
    public static readonly Fields EstateName = new Fields("EstateName", 357);
    public static readonly Fields ExecutorFirstName = new Fields("ExecutorFirstName", 358);
    public static readonly Fields ExecutorLastName = new Fields("ExecutorLastName", 359);
    public static readonly Fields CompanyName = new Fields("CompanyName", 360);
    public static readonly Fields AuthorizedSignerFirstName = new Fields("AuthorizedSignerFirstName", 361);
    public static readonly Fields AuthorizedSignerLastName = new Fields("AuthorizedSignerLastName", 362);
    public static readonly Fields AgencyName = new Fields("AgencyName", 363);
    public static readonly Fields Other = new Fields("Other", 364);
    public static readonly Fields AdditionalInformation = new Fields("AdditionalInformation", 365);
    public static readonly Fields AccountHolderFullName = new Fields("AccountHolderFullName", 366);
    public static readonly Fields ClaimSetPersonType = new Fields("ClaimSetPersonType", 367);
    public static readonly Fields OtherDetails = new Fields("OtherDetails", 368);
    /// <summary>
    /// The lower-case start matters to the default case-sensitive lookup. "chkBoxListSitContinuous"
    /// finds code 369, while "ChkBoxListSitContinuous" finds it only with ignoreCase.
    /// </summary>
    public static readonly Fields chkBoxListSitContinuous = new Fields("chkBoxListSitContinuous", 369);
    public static readonly Fields Platform = new Fields("Platform", 370);
    public static readonly Fields ReportedDateofDeath = new Fields("ReportedDateofDeath", 371);
    public static readonly Fields LegalEntityIdentifier = new Fields("LegalEntityIdentifier", 372);
    public static readonly Fields LastSyncDate = new Fields("LastSyncDate", 373);
    public static readonly Fields RegionUpdateDateTime = new Fields("RegionUpdateDateTime", 374);
    public static readonly Fields SubHeadingDeceasedInfo = new Fields("SubHeadingDeceasedInfo", 375);
    public static readonly Fields NatureOfRelationship = new Fields("NatureOfRelationship", 376);
    public static readonly Fields ReadyToSync = new Fields("ReadyToSync", 377);
    public static readonly Fields DisabledClaimantEditing = new Fields("DisabledClaimantEditing", 378);
    public static readonly Fields StateOfBirth = new Fields("StateOfBirth", 379);
    public static readonly Fields WorkPhone = new Fields("WorkPhone", 380);
    public static readonly Fields VariablePolicy = new Fields("VariablePolicy", 381);
    public static readonly Fields StateOfResidence = new Fields("StateOfResidence", 382);
    public static readonly Fields ExecutorMiddleName = new Fields("ExecutorMiddleName", 383);
    public static readonly Fields HasGraduated = new Fields("HasGraduated", 384);
    public static readonly Fields EducationGrade = new Fields("EducationGrade", 385);
    public static readonly Fields WasDegreeObtained = new Fields("WasDegreeObtained", 386);
    public static readonly Fields NameOfDegree = new Fields("NameOfDegree", 387);
    public static readonly Fields DegreeYearsCompleted = new Fields("DegreeYearsCompleted", 388);
    public static readonly Fields DegreeMajor = new Fields("DegreeMajor", 389);
    public static readonly Fields YearDegreeObtained = new Fields("YearDegreeObtained", 390);
    public static readonly Fields TrainingCertificates = new Fields("TrainingCertificates", 391);
    public static readonly Fields TrainingLicenses = new Fields("TrainingLicenses", 392);
    public static readonly Fields HasValidDriversLicense = new Fields("HasValidDriversLicense", 393);
    public static readonly Fields HasActiveCdlLicense = new Fields("HasActiveCdlLicense", 394);
    public static readonly Fields IsSeekingEmployment = new Fields("IsSeekingEmployment", 395);
    public static readonly Fields IsSeekingEmploymentNotes = new Fields("IsSeekingEmploymentNotes", 396);
    public static readonly Fields MilitaryServiceStartYear = new Fields("MilitaryServiceStartYear", 397);
    public static readonly Fields MilitaryServiceEndYear = new Fields("MilitaryServiceEndYear", 398);
    public static readonly Fields MilitaryServiceBranch = new Fields("MilitaryServiceBranch", 399);
    public static readonly Fields MilitaryServiceHighestRank = new Fields("MilitaryServiceHighestRank", 400);
    public static readonly Fields MilitarySpecialTraining = new Fields("MilitarySpecialTraining", 401);
    public static readonly Fields MilitaryServiceJobRole = new Fields("MilitaryServiceJobRole", 402);
    public static readonly Fields MentalHealthInfoReleased = new Fields("MentalHealthInfoReleased", 403);
    public static readonly Fields MentalHealthRelease = new Fields("MentalHealthRelease", 404);
    public static readonly Fields ClaimFormsSentToCarrier = new Fields("ClaimFormsSentToCarrier", 405);
    /// <summary>
    /// Code 406 is the highest code in the first run. No member holds 407 to 4999, so
    /// FromValue(407) throws, and the next defined code, 5000, belongs to customField1.
    /// </summary>
    public static readonly Fields PasswordRegistration = new Fields("PasswordRegistration", 406);

    // Custom fields
    public static readonly Fields customField1 = new Fields("customField1", 5000);
    /// <summary>
    /// In this first stretch the field number and code differ by 4999: customField2 is 5001, and
    /// customField22 is 5021. That relation holds only up to customField22.
    /// </summary>
    public static readonly Fields customField2 = new Fields("customField2", 5001);
    public static readonly Fields customField3 = new Fields("customField3", 5002);
    public static readonly Fields customField4 = new Fields("customField4", 5003);
    public static readonly Fields customField5 = new Fields("customField5", 5004);
    public static readonly Fields customField6 = new Fields("customField6", 5005);
    public static readonly Fields customField7 = new Fields("customField7", 5006);
    public static readonly Fields customField8 = new Fields("customField8", 5007);
    public static readonly Fields customField9 = new Fields("customField9", 5008);
    public static readonly Fields customField10 = new Fields("customField10", 5009);
    public static readonly Fields customField11 = new Fields("customField11", 5010);
    public static readonly Fields customField12 = new Fields("customField12", 5011);
    public static readonly Fields customField13 = new Fields("customField13", 5012);
    public static readonly Fields customField14 = new Fields("customField14", 5013);
    public static readonly Fields customField15 = new Fields("customField15", 5014);
    public static readonly Fields customField16 = new Fields("customField16", 5015);
    public static readonly Fields customField17 = new Fields("customField17", 5016);
    public static readonly Fields customField18 = new Fields("customField18", 5017);
    public static readonly Fields customField19 = new Fields("customField19", 5018);
    public static readonly Fields customField20 = new Fields("customField20", 5019);
    public static readonly Fields customField21 = new Fields("customField21", 5020);
    public static readonly Fields customField22 = new Fields("customField22", 5021);
    /// <summary>
    /// customDropDown1 takes 5022, the slot between customField22 (5021) and customField23. From
    /// customField23 the offset becomes 5000: customField23 is 5023, and customField32 is 5032. A
    /// code cannot be computed from the number in a name across the whole run.
    /// </summary>
    public static readonly Fields customDropDown1 = new Fields("customDropDown1", 5022);
    public static readonly Fields customField23 = new Fields("customField23", 5023);
    public static readonly Fields customField24 = new Fields("customField24", 5024);
    public static readonly Fields customField25 = new Fields("customField25", 5025);
    public static readonly Fields customField26 = new Fields("customField26", 5026);
    public static readonly Fields customField27 = new Fields("customField27", 5027);
    public static readonly Fields customField28 = new Fields("customField28", 5028);
    public static readonly Fields customField29 = new Fields("customField29", 5029);
    public static readonly Fields customField30 = new Fields("customField30", 5030);
    public static readonly Fields customField31 = new Fields("customField31", 5031);
    public static readonly Fields customField32 = new Fields("customField32", 5032);
    /// <summary>
    /// customDropDown2 takes 5033 and shifts the numbering again. CustomField33 is 5034 and
    /// customField34 is 5035, an offset of 5001.
    /// </summary>
    public static readonly Fields customDropDown2 = new Fields("customDropDown2", 5033);
    /// <summary>
    /// This name starts with a capital C, unlike its neighbours. FromName("customField33") throws
    /// with the default case-sensitive lookup; only "CustomField33", or ignoreCase set to true,
    /// finds code 5034.
    /// </summary>
    public static readonly Fields CustomField33 = new Fields("CustomField33", 5034);
    public static readonly Fields customField34 = new Fields("customField34", 5035);
    /// <summary>
    /// The drop-down numbers do not follow code order. customDropDown1 is 5022, 2 is 5033, 3 is
    /// 5036, 8 is 5040, 4 is 5041, 6 is 5042, 7 is 5043, CustomDropDown5 is 5047 and
    /// customDropDown9 is 5049.
    /// </summary>
    public static readonly Fields customDropDown3 = new Fields("customDropDown3", 5036);
    /// <summary>
    /// stdClaimId (5037) sits inside the 5000 run without a custom prefix, as do
    /// NewClaimAssignmentDate, the upper-case underscore names, GAC and the members after it. Which
    /// run a member falls in follows from its code, not its name.
    /// </summary>
    public static readonly Fields stdClaimId = new Fields("stdClaimId", 5037);
    public static readonly Fields customFieldEliminationPeriod = new Fields("customFieldEliminationPeriod", 5038);
    public static readonly Fields customFieldEliminationPeriodUnit = new Fields("customFieldEliminationPeriodUnit", 5039);
    public static readonly Fields customDropDown8 = new Fields("customDropDown8", 5040);
    public static readonly Fields customDropDown4 = new Fields("customDropDown4", 5041);
    public static readonly Fields customDropDown6 = new Fields("customDropDown6", 5042);
    public static readonly Fields customDropDown7 = new Fields("customDropDown7", 5043);
    /// <summary>
    /// customField35 to customField37 take 5044 to 5046, an offset of 5009. CustomField38 (5048)
    /// starts with a capital C, so the number in a name again gives no way to compute its code.
    /// </summary>
    public static readonly Fields customField35 = new Fields("customField35", 5044);
    public static readonly Fields customField36 = new Fields("customField36", 5045);
    public static readonly Fields customField37 = new Fields("customField37", 5046);
    public static readonly Fields CustomDropDown5 = new Fields("CustomDropDown5", 5047);
    public static readonly Fields CustomField38 = new Fields("CustomField38", 5048);
    public static readonly Fields customDropDown9 = new Fields("customDropDown9", 5049);
    public static readonly Fields customDropDownInPOC = new Fields("customDropDownInPOC", 5050);
    public static readonly Fields customDropDownInExpansion = new Fields("customDropDownInExpansion", 5051);
    /// <summary>
    /// From here the custom names mostly start with an upper-case "CustomField". A case-sensitive
    /// prefix test on "customField" matches customField1 but not CustomFieldLastGrade (5052). The
    /// exceptions in this stretch include customFieldMBP (5103) and customFieldLWNRD (5117).
    /// </summary>
    public static readonly Fields CustomFieldLastGrade = new Fields("CustomFieldLastGrade", 5052);
    public static readonly Fields CustomFieldMEFilingStatus = new Fields("CustomFieldMEFilingStatus", 5053);
    public static readonly Fields CustomFieldMENumberAllowance = new Fields("CustomFieldMENumberAllowance", 5054);
    public static readonly Fields CustomFieldReasoncode = new Fields("CustomFieldReasoncode", 5055);
    public static readonly Fields CustomFieldContractId = new Fields("CustomFieldContractId", 5056);
    public static readonly Fields CustomFieldClass = new Fields("CustomFieldClass", 5057);
    public static readonly Fields CustomFieldProclaimUserId = new Fields("CustomFieldProclaimUserId", 5058);
    public static readonly Fields CustomFieldCauseCode = new Fields("CustomFieldCauseCode", 5059);
    public static readonly Fields CustomFieldDisabilityTypeCode = new Fields("CustomFieldDisabilityTypeCode", 5060);
    public static readonly Fields CustomFieldBaseClaim = new Fields("CustomFieldBaseClaim", 5061);
    public static readonly Fields CustomFieldAdminUnit = new Fields("CustomFieldAdminUnit", 5062);
    public static readonly Fields CustomFieldTaskUnit = new Fields("CustomFieldTaskUnit", 5063);
    public static readonly Fields CustomFieldPool = new Fields("CustomFieldPool", 5064);
    public static readonly Fields CustomFieldDisabilityAge = new Fields("CustomFieldDisabilityAge", 5065);
    public static readonly Fields CustomFieldWorkLocation = new Fields("CustomFieldWorkLocation", 5066);
    public static readonly Fields CustomFieldOccupationCode = new Fields("CustomFieldOccupationCode", 5067);
    /// <summary>
    /// This name starts "CustomFields", with an s, unlike CustomFieldOccRelationText (5101). A
    /// prefix test on "CustomFieldOcc" therefore matches 5101 but not this member, code 5068.
    /// </summary>
    public static readonly Fields CustomFieldsOccRelationCode = new Fields("CustomFieldsOccRelationCode", 5068);
    public static readonly Fields CustomFieldANYOCCPayFlag = new Fields("CustomFieldANYOCCPayFlag", 5069);
    public static readonly Fields CustomFieldDiagnosisCode = new Fields("CustomFieldDiagnosisCode", 5070);
    public static readonly Fields CustomFieldDiagnosisRelationCode = new Fields("CustomFieldDiagnosisRelationCode", 5071);
    public static readonly Fields CustomFieldDiagnosisText = new Fields("CustomFieldDiagnosisText", 5072);
    public static readonly Fields CustomFieldAssignDate = new Fields("CustomFieldAssignDate", 5073);
    public static readonly Fields CustomFieldDecisionDate = new Fields("CustomFieldDecisionDate", 5074);
    public static readonly Fields CustomFieldARD = new Fields("CustomFieldARD", 5075);
    public static readonly Fields CustomFieldAnyOccDate = new Fields("CustomFieldAnyOccDate", 5076);
    public static readonly Fields CustomFieldPayeeCode = new Fields("CustomFieldPayeeCode", 5077);
    public static readonly Fields CustomFieldPaidtoDate = new Fields("CustomFieldPaidtoDate", 5078);
    public static readonly Fields CustomFieldReserveCode = new Fields("CustomFieldReserveCode", 5079);
    public static readonly Fields CustomFieldReserveReason = new Fields("CustomFieldReserveReason", 5080);
    public static readonly Fields CustomFieldProofofLossDate = new Fields("CustomFieldProofofLossDate", 5081);
    public static readonly Fields CustomFieldLSBCoverageIndicator = new Fields("CustomFieldLSBCoverageIndicator", 5082);
    public static readonly Fields CustomFieldLSBMEBIndicator = new Fields("CustomFieldLSBMEBIndicator", 5083);
    public static readonly Fields CustomFieldPaymentMode = new Fields("CustomFieldPaymentMode", 5084);
    public static readonly Fields CustomFieldContractIssueState = new Fields("CustomFieldContractIssueState", 5085);
    public static readonly Fields CustomFieldMbrYoungestChildDOB = new Fields("CustomFieldMbrYoungestChildDOB", 5086);
    public static readonly Fields CustomFieldReviewTargetDate = new Fields("CustomFieldReviewTargetDate", 5087);
    public static readonly Fields CustomFieldMandatoryReviewDate = new Fields("CustomFieldMandatoryReviewDate", 5088);
    public static readonly Fields CustomFieldMinBenAmtOnClaim = new Fields("CustomFieldMinBenAmtOnClaim", 5089);
    public static readonly Fields CustomFieldRehabRTWDate = new Fields("CustomFieldRehabRTWDate", 5090);
    public static readonly Fields CustomFieldReturnToWorkDate = new Fields("CustomFieldReturnToWorkDate", 5091);
    public static readonly Fields CustomFieldRTWStatusCode = new Fields("CustomFieldRTWStatusCode", 5092);
    public static readonly Fields CustomFieldActualRTWDate = new Fields("CustomFieldActualRTWDate", 5093);
    public static readonly Fields CustomFieldDateofDeath = new Fields("CustomFieldDateofDeath", 5094);
    public static readonly Fields CustomFieldDateofRetirement = new Fields("CustomFieldDateofRetirement", 5095);
    /// <summary>
    /// Three members carry a hire date under different names and codes: HireDate (71), this
    /// CustomFieldHireDate (5096) and HIRE_DT (5114). Resolving one of them by name or code never
    /// yields the others.
    /// </summary>
    public static readonly Fields CustomFieldHireDate = new Fields("CustomFieldHireDate", 5096);
    public static readonly Fields CustomFieldPreviousClosureReason = new Fields("CustomFieldPreviousClosureReason", 5097);
    public static readonly Fields CustomFieldOccNonOcc = new Fields("CustomFieldOccNonOcc", 5098);
    public static readonly Fields CustomFieldLastActivity = new Fields("CustomFieldLastActivity", 5099);
    public static readonly Fields CustomFieldBillingDivision = new Fields("CustomFieldBillingDivision", 5100);
    public static readonly Fields CustomFieldOccRelationText = new Fields("CustomFieldOccRelationText", 5101);
    public static readonly Fields CustomFieldUserDefinedField = new Fields("CustomFieldUserDefinedField", 5102);
    public static readonly Fields customFieldMBP = new Fields("customFieldMBP", 5103);
    public static readonly Fields CustomFieldGroupName = new Fields("CustomFieldGroupName", 5104);
    public static readonly Fields CustomFieldProClaimGroupId = new Fields("CustomFieldProClaimGroupId", 5105);
    /// <summary>
    /// NewClaimAssignmentDate (5106) and CustomFieldAssignDate (5073) are separate members with
    /// separate codes.
    /// </summary>
    public static readonly Fields NewClaimAssignmentDate = new Fields("NewClaimAssignmentDate", 5106);
    /// <summary>
    /// These upper-case underscore names, PRI_DIAG_CAT through YEARS_EDUCATION (5107 to 5116), need
    /// exact case by default. FromName("pri_diag") throws, and FromName("pri_diag", true) returns
    /// code 5108.
    /// </summary>
    public static readonly Fields PRI_DIAG_CAT = new Fields("PRI_DIAG_CAT", 5107);
    public static readonly Fields PRI_DIAG = new Fields("PRI_DIAG", 5108);
    public static readonly Fields SECND_DIAG_CAT = new Fields("SECND_DIAG_CAT", 5109);
    public static readonly Fields SECND_DIAG = new Fields("SECND_DIAG", 5110);
    /// <summary>
    /// The numbers inside DOL_45_SCHDLD_DT, DOL_90_SCHDLD_DT and DOL_180_SCHDLD_DT are part of
    /// their names only. Their codes are 5111, 5112 and 5113, and FromValue(45) returns
    /// WasDeathOutsideCountry.
    /// </summary>
    public static readonly Fields DOL_45_SCHDLD_DT = new Fields("DOL_45_SCHDLD_DT", 5111);
    public static readonly Fields DOL_90_SCHDLD_DT = new Fields("DOL_90_SCHDLD_DT", 5112);
    public static readonly Fields DOL_180_SCHDLD_DT = new Fields("DOL_180_SCHDLD_DT", 5113);
    public static readonly Fields HIRE_DT = new Fields("HIRE_DT", 5114);
    public static readonly Fields DECEASED_DT = new Fields("DECEASED_DT", 5115);
    public static readonly Fields YEARS_EDUCATION = new Fields("YEARS_EDUCATION", 5116);
    public static readonly Fields customFieldLWNRD = new Fields("customFieldLWNRD", 5117);
    public static readonly Fields customSettlementAmount = new Fields("customSettlementAmount", 5118);
    public static readonly Fields customSettlementOverpaymentAmount = new Fields("customSettlementOverpaymentAmount", 5119);
    /// <summary>
    /// ltdGrossBenefit (5120) and ltdNetBenefit (5121) start in lower case, so the default lookup
    /// needs exactly that case.
    /// </summary>
    public static readonly Fields ltdGrossBenefit = new Fields("ltdGrossBenefit", 5120);
    public static readonly Fields ltdNetBenefit = new Fields("ltdNetBenefit", 5121);
    /// <summary>
    /// The 227 in this name is not its code: this member's code is 5122. FromValue(227) returns
    /// PaidAmount instead.
    /// </summary>
    public static readonly Fields CustomDropDown227 = new Fields("CustomDropDown227", 5122);
    public static readonly Fields CustomFieldADJ_NB = new Fields("CustomFieldADJ_NB", 5123);
    public static readonly Fields CustomFieldALL_LIMT = new Fields("CustomFieldALL_LIMT", 5124);
    public static readonly Fields CustomFieldCOLA_DT = new Fields("CustomFieldCOLA_DT", 5125);
    public static readonly Fields CustomFieldBCD_UNIT = new Fields("CustomFieldBCD_UNIT", 5126);
    public static readonly Fields CustomFieldCOUNTR = new Fields("CustomFieldCOUNTR", 5127);
    public static readonly Fields CustomFieldER_CNT = new Fields("CustomFieldER_CNT", 5128);
    public static readonly Fields CustomFieldSTD_ER_CB = new Fields("CustomFieldSTD_ER_CB", 5129);
    public static readonly Fields CustomFieldLTD_ER_CB = new Fields("CustomFieldLTD_ER_CB", 5130);
    public static readonly Fields CustomFieldGRBENAMT = new Fields("CustomFieldGRBENAMT", 5131);
    public static readonly Fields CustomFieldLDW_DT = new Fields("CustomFieldLDW_DT", 5132);
    public static readonly Fields CustomFieldCLMEMO = new Fields("CustomFieldCLMEMO", 5133);
    public static readonly Fields CustomFieldOVPAYAMT = new Fields("CustomFieldOVPAYAMT", 5134);
    public static readonly Fields CustomFieldPYMTDAY = new Fields("CustomFieldPYMTDAY", 5135);
    public static readonly Fields CustomFieldREPY_TOT = new Fields("CustomFieldREPY_TOT", 5136);
    public static readonly Fields CustomFieldRLTD_NO = new Fields("CustomFieldRLTD_NO", 5137);
    public static readonly Fields CustomFieldSTOP_DT = new Fields("CustomFieldSTOP_DT", 5138);
    /// <summary>
    /// GAC (5139) and GAC_ST (5140) are distinct names. A case-insensitive lookup of "gac" returns
    /// only GAC, since the whole name is compared.
    /// </summary>
    public static readonly Fields GAC = new Fields("GAC", 5139);
    public static readonly Fields GAC_ST = new Fields("GAC_ST", 5140);
    public static readonly Fields ClientId = new Fields("ClientId", 5141);
    public static readonly Fields Overrides = new Fields("Overrides", 5142);
    /// <summary>
    /// Inside the body of Fields, the simple name Type means this static field and not System.Type.
    /// Any code added to this class that needs the reflection type must write System.Type or use
    /// typeof. The same applies to members here named Class, Date and Other.
    /// </summary>
    public static readonly Fields Type = new Fields("Type", 5143);
    public static readonly Fields PrimaryDiagnosis = new Fields("PrimaryDiagnosis", 5144);
    public static readonly Fields IPV = new Fields("IPV", 5145);
    public static readonly Fields EligibilityProductCode = new Fields("EligibilityProductCode", 5146);
    public static readonly Fields StofSC = new Fields("StofSC", 5147);
    public static readonly Fields CaliforniaStateSenateClackamasCountyJacksonCountyMissouri = new Fields("CaliforniaStateSenateClackamasCountyJacksonCountyMissouri", 5148);
    public static readonly Fields SecondaryDiagnosis = new Fields("SecondaryDiagnosis", 5149);
    /// <summary>
    /// Test1 (5150) is declared like every other member. The base class's reflection scan includes
    /// it in List, and FromValue(5150) and FromName("Test1") both return it.
    /// </summary>
    public static readonly Fields Test1 = new Fields("Test1", 5150);
    public static readonly Fields enforceDate = new Fields("enforceDate", 5151);
    /// <summary>
    /// Code 5152 is the highest in the set, so FromValue(5153) throws. customFieldMBP (5103) and
    /// this customFieldMBP3 are separate members with separate codes.
    /// </summary>
    public static readonly Fields customFieldMBP3 = new Fields("customFieldMBP3", 5152);

}
