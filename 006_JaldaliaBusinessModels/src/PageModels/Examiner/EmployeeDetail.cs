/*
 * Holds an employee record read from and written to JSON, plus form-only fields marked JsonIgnore.
 * String dates such as Dob, EmpHireDate, EmpAdjSrvcDate and SalEffDate are edited through
 * DateTime? wrappers that parse on read and format on write. The salary text sits in a private
 * field and is exposed as SalaryAmount. Address editing uses EmployeeDetailAddress, which is
 * separate from AddLine1, City and the other flat address fields. EmploymentDetail and
 * InsuredDetail derive from this class and redeclare members to add validation rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class EmployeeDetail
    {
        /// <summary>
        /// Creating the address and product list here lets IsEmployeeAddressValid and a derived
        /// class's product check dereference them without a null test.
        /// </summary>
        public EmployeeDetail()
        {
            EmployeeDetailAddress = new AccountAddress();
            ProductTypeListValues = new List<int>();
        }
        [JsonPropertyName("employeeId")]
        public string EmployeeId { get; set; }
        [JsonPropertyName("lastName")]
        public string LastName { get; set; }
        [JsonPropertyName("firstName")]
        public string FirstName { get; set; }
        [JsonPropertyName("middleName")]
        public string MiddleName { get; set; }
        [JsonPropertyName("caseId")]
        public string CaseId { get; set; }
        /// <summary>
        /// Unlike Dob, this is a DateTime, so System.Text.Json accepts only ISO 8601 text such as
        /// yyyy-MM-dd for it and throws on other formats.
        /// </summary>
        [JsonPropertyName("effDt")]
        public DateTime? EffDt { get; set; }
        [JsonPropertyName("ssn")]
        public string Ssn { get; set; }
        [JsonPropertyName("dob")]
        public string? Dob { get; set; }
        /// <summary>
        /// Not JsonIgnore'd, so it is also serialized as its own property; when JSON carries both
        /// it and dob, whichever is read later sets Dob.
        /// </summary>
        public DateTime? DateOfBirth
        {
            get => DateTime.TryParse(Dob, out var date) ? date : null;
            set => Dob = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        /// <summary>
        /// Same address rule as DependentDetail, but with no validation attributes here it is only
        /// a flag; InsuredDetail redeclares it with a Range rule.
        /// </summary>
        public bool IsEmployeeAddressValid => EmployeeDetailAddress!.Address1.HasContent() &&
                EmployeeDetailAddress.City.HasContent() &&
                EmployeeDetailAddress.State.HasContent() &&
                EmployeeDetailAddress.ZipCode.HasContent() &&
                !(EmployeeDetailAddress.IsForeign && !EmployeeDetailAddress.Country.HasContent());
        [JsonPropertyName("srcPartyId")]
        public string? SrcPartyId { get; set; }
        [JsonPropertyName("srcSystemCd")]
        public int SrcSystemCd { get; set; }
        [JsonPropertyName("systemSrcDesc")]
        public object? SystemSrcDesc { get; set; }
        [JsonPropertyName("smokeEffDate")]
        public object? SmokeEffDate { get; set; }
        [JsonPropertyName("addLine1")]
        public string AddLine1 { get; set; }
        [JsonPropertyName("addLine2")]
        public string AddLine2 { get; set; }
        [JsonPropertyName("city")]
        public string City { get; set; }
        [JsonPropertyName("stateCode")]
        public string StateCode { get; set; }
        [JsonPropertyName("zipCode")]
        public string ZipCode { get; set; }
        /// <summary>
        /// EmailAddressAttribute treats null as valid, so this rejects only a malformed address,
        /// not a missing one.
        /// </summary>
        [JsonPropertyName("emailAdd")]
        [EmailAddress(ErrorMessage = "Enter a valid email address")]
        public string EmailAdd { get; set; }
        [JsonPropertyName("phoneNum")]
        public string PhoneNum { get; set; }
        [JsonPropertyName("empSttsEffDate")]
        public string EmpSttsEffDate { get; set; }
        [JsonPropertyName("empEapInc")]
        public string EmpEapInc { get; set; }
        [JsonPropertyName("empLastWorkDate")]
        public DateTime? EmpLastWorkDate { get; set; }
        [JsonPropertyName("empCommEffDate")]
        public object? EmpCommEffDate { get; set; }
        [JsonPropertyName("empCommAmt")]
        public object? EmpCommAmt { get; set; }
        [JsonPropertyName("empBonusEftDate")]
        public object? EmpBonusEftDate { get; set; }
        [JsonPropertyName("empBonusAmnt")]
        public object? EmpBonusAmnt { get; set; }
        [JsonPropertyName("empJobTtlDesc")]
        public string EmpJobTtlDesc { get; set; }
        [JsonPropertyName("empHireDate")]
        public string EmpHireDate { get; set; }

        /// <summary>
        /// Form view of EmpHireDate; EmploymentDetail redeclares it with Required.
        /// </summary>
        [JsonIgnore]
        public DateTime? EmployeeHireDate
        {
            get => DateTime.TryParse(EmpHireDate, out var date) ? date : null;
            set => EmpHireDate = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        [JsonPropertyName("empReHireDate")]
        public object? EmpReHireDate { get; set; }
        [JsonPropertyName("empAdjSrvcDate")]
        public string? EmpAdjSrvcDate { get; set; }

        /// <summary>
        /// Reads and writes EmpAdjSrvcDate with the same culture-bound parse and format as the
        /// other date wrappers.
        /// </summary>
        [JsonIgnore]
        public DateTime? RetirementDate
        {
            get => DateTime.TryParse(EmpAdjSrvcDate, out var date) ? date : null;
            set => EmpAdjSrvcDate = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        [JsonIgnore]
        public string? GroupPolicyHolderEmployerName { get; set; }
        [JsonPropertyName("empStatusDesc")]
        public string EmpStatusDesc { get; set; }
        [JsonPropertyName("gender")]
        public string Gender { get; set; }
        [JsonIgnore]
        public AccountAddress? EmployeeDetailAddress { get; set; }
        [JsonPropertyName("mrttlSttsDesc")]
        public string? MrttlSttsDesc { get; set; }
        [JsonPropertyName("smokerDesc")]
        public object? SmokerDesc { get; set; }
        [JsonPropertyName("salEffDate")]
        public string? SalEffDate { get; set; }
        /// <summary>
        /// Like DateOfBirth it lacks JsonIgnore, so it is serialized too and can set SalEffDate
        /// during reading.
        /// </summary>
        public DateTime? EffectiveDateofReportedEarnings
        {
            get => DateTime.TryParse(SalEffDate, out var date) ? date : null;
            set => SalEffDate = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        /// <summary>
        /// JsonInclude lets System.Text.Json read and write this private field under its
        /// JsonPropertyName.
        /// </summary>
        [JsonInclude]
        [JsonPropertyName("salaryAmnt")]
        private string? salaryAmnt;

        /// <summary>
        /// Decimal view of salaryAmnt. The setter uses decimal.ToString(), which follows the
        /// current culture, so 1234.5 is stored as "1234,5" where the comma is the decimal
        /// separator.
        /// </summary>
        [JsonIgnore]
        public decimal? SalaryAmount
        {
            get => salaryAmnt.ToNullableDecimal();
            set => salaryAmnt = value.HasValue ? value.Value.ToString() : null;
        }
        public int SalaryBonusAmnt { get; set; }
        [JsonIgnore]
        public double SalaryWage { get; set; }

        [JsonIgnore]
        public string? SalaryMode { get; set; }
        [JsonPropertyName("salaryDesc")]
        public string? SalaryDesc { get; set; }
        [JsonPropertyName("provinceCode")]
        public object? ProvinceCode { get; set; }
        [JsonPropertyName("foreignProvinceCode")]
        public object? ForeignProvinceCode { get; set; }
        [JsonPropertyName("countryCode")]
        public string CountryCode { get; set; }
        [JsonPropertyName("addressTypeCode")]
        public string AddressTypeCode { get; set; }
        [JsonPropertyName("emailAddressTypeCode")]
        public string EmailAddressTypeCode { get; set; }
        [JsonPropertyName("phoneNumberTypeCode")]
        public string PhoneNumberTypeCode { get; set; }

        /// <summary>
        /// Form-only list of selected product ids; JsonIgnore keeps it out of JSON.
        /// </summary>
        [JsonIgnore]
        public List<int>? ProductTypeListValues { get; set; }

        /// <summary>
        /// Properties from here down that lack JsonIgnore are serialized under names from the
        /// serializer's naming policy, since none sets JsonPropertyName.
        /// </summary>
        public string? JobClassification { get; set; }

        public string? ReasonForAbsentAtWork { get; set; }

        [JsonIgnore]
        public DateTime? InsuranceEffectiveDate { get; set; }

        public string? IfEarningIncludeCommissions { get; set; }

        public string? IfEarningIncludeOvertime { get; set; }

        [JsonIgnore]
        public int NumberOfHoursScheduledtoWork { get; set; }

        public double OvertimeWage { get; set; }

        public DateTime? DateOfLoss { get; set; }

        public string? WhoClaimIsFor { get; set; }
    }
}
