/*
 * Holds one dependent's data in two shapes: string fields bound to camelCase JSON keys, and
 * JsonIgnore'd form fields with validation rules. Date strings such as Dob and EffectiveDt are
 * edited through DateTime? wrappers that parse on read and format on write, so both views share
 * one backing string. The address checked by validation lives in DependentAddress, apart from the
 * flat address fields. RequiredIf ties LastPremiumPaidDate and the two amounts to the answers in
 * IfPremiumsPaid and DependentBenefitType.
 */
using Jaldalia.Business.Utilities.Extensions;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class DependentDetail
    {
        /// <summary>
        /// Creates the address up front so IsDependentAddressValid can dereference it; setting it
        /// to null later makes that property throw.
        /// </summary>
        public DependentDetail()
        {
            DependentAddress = new AccountAddress();
        }

        [JsonPropertyName("srcPartyId")]
        public string? SrcPartyId { get; set; }
        [JsonPropertyName("firstName")]
        [Required]
        public string? FirstName { get; set; }
        [JsonPropertyName("middleName")]
        public string? MiddleName { get; set; }
        [JsonPropertyName("lastName")]
        [Required]
        public string? LastName { get; set; }
        [JsonPropertyName("dob")]
        public string? Dob { get; set; }
        /// <summary>
        /// Required applies to the parsed value, so a Dob that is missing or fails to parse reads
        /// as null and fails like an empty field.
        /// </summary>
        [Required]
        [JsonIgnore]
        public DateTime? DependentDateOfBirth
        {
            get => DateTime.TryParse(Dob, out var date) ? date : null;
            // ToShortDateString follows the current culture, for example M/d/yyyy under en-US and
            // dd/MM/yyyy under en-GB, so the string parses back reliably only under the same
            // culture.
            set => Dob = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        /// <summary>
        /// Joins with one space even when a part is null, so a missing FirstName yields a leading
        /// space.
        /// </summary>
        [JsonIgnore]
        public string FullName => $"{FirstName} {LastName}";
        [JsonPropertyName("ssn")]
        [Required]
        public string? Ssn { get; set; }
        [JsonPropertyName("relationShip")]
        [Required]
        public string? RelationShip { get; set; }
        [JsonPropertyName("address1")]
        public string? Address1 { get; set; }
        [JsonPropertyName("address2")]
        public string? Address2 { get; set; }
        [JsonPropertyName("city")]
        public string? City { get; set; }
        [JsonPropertyName("stateCode")]
        public string? StateCode { get; set; }
        [JsonPropertyName("zipCode")]
        public string? ZipCode { get; set; }
        [JsonPropertyName("emailAddress")]
        public string? EmailAddress { get; set; }
        [JsonPropertyName("effectiveDt")]
        public string? EffectiveDt { get; set; }

        [JsonIgnore]
        public DateTime? DateElected
        {
            get => DateTime.TryParse(EffectiveDt, out var date) ? date : null;
            set => EffectiveDt = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        /// <summary>
        /// Fields typed object accept any JSON value; System.Text.Json hands them back as
        /// JsonElement, not as a string or number.
        /// </summary>
        [JsonPropertyName("terminationDt")]
        public object? TerminationDt { get; set; }
        [JsonPropertyName("provinceCode")]
        public object? ProvinceCode { get; set; }
        [JsonPropertyName("foreignProvinceCode")]
        public object? ForeignProvinceCode { get; set; }
        [JsonPropertyName("countryCode")]
        public string? CountryCode { get; set; }
        [JsonPropertyName("addressTypeCode")]
        public object? AddressTypeCode { get; set; }
        [JsonPropertyName("emailAddressTypeCode")]
        public object? EmailAddressTypeCode { get; set; }
        [JsonPropertyName("phoneNum")]
        public string? PhoneNum { get; set; }
        [JsonPropertyName("phoneNumberTypeCode")]
        public string? PhoneNumberTypeCode { get; set; }
        [JsonIgnore]
        public string? Suffix { get; set; }
        /// <summary>
        /// Hidden from JSON, so it is never filled from Address1, City, StateCode and the other
        /// flat fields; nothing in this class copies between them.
        /// </summary>
        [JsonIgnore]
        public AccountAddress? DependentAddress { get; set; }

        /// <summary>
        /// The true-to-true Range rejects false, turning the check into a validation error. It
        /// needs street, city, state and ZIP, plus a country when IsForeign is set, so a foreign
        /// address with no country gives false.
        /// </summary>
        [Required]
        [Range(typeof(bool), "true", "true", ErrorMessage = "Address is not valid")]
        public bool IsDependentAddressValid =>
                DependentAddress!.Address1.HasContent() &&
                DependentAddress!.City.HasContent() &&
                DependentAddress.State.HasContent() &&
                DependentAddress.ZipCode.HasContent() &&
                !(DependentAddress.IsForeign && !DependentAddress.Country.HasContent());

        [JsonIgnore]
        public string? DependentGender { get; set; }
        [JsonIgnore]
        [Required]
        public string? IfPremiumsPaid { get; set; }
        [JsonIgnore]
        public string? ChildOverPolicyLimitingAge { get; set; }
        [JsonIgnore]
        public string? SchoolEnrollment { get; set; }
        [JsonIgnore]
        public string? IsDepChildIncapacitated { get; set; }
        [JsonIgnore]
        public string? IsCoverageElectedInAnnualEnrollment { get; set; }
        [JsonIgnore]
        public string? IsChildFullTimeStudent { get; set; }
        /// <summary>
        /// Needed only when IfPremiumsPaid equals exactly "No"; the comparison is case-sensitive,
        /// so "no" leaves the date optional.
        /// </summary>
        [JsonIgnore]
        [RequiredIf("IfPremiumsPaid", "No")]
        public DateTime? LastPremiumPaidDate { get; set; }

        [JsonIgnore]
        [Required]
        public string? DependentBenefitType { get; set; }

        /// <summary>
        /// Needed only when DependentBenefitType is "Percentage Amount", and FlatAmmount only for
        /// "Flat Amount"; any other type requires neither.
        /// </summary>
        [JsonIgnore]
        [RequiredIf("DependentBenefitType", "Percentage Amount")]
        public double PercentageOfEmployeesAmount { get; set; }
        [JsonIgnore]
        [RequiredIf("DependentBenefitType", "Flat Amount")]      
        public double FlatAmmount { get; set; }

        public string? IfEmployeeActivelyatWork { get; set; }

        [Required]
        public DateTime? DateOfLoss { get; set; }

        [Required]
        public DateTime? EmpLastWorkDate { get; set; }
    }
}
