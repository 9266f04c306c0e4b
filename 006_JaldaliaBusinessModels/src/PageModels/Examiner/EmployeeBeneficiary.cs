/*
 * Mirrors one beneficiary record from JSON, with each property bound to a camelCase key and no
 * logic of its own. Values that may arrive as null or in varying forms are typed object, so
 * System.Text.Json stores them as JsonElement rather than converting them. Dates and the percent
 * stay raw strings, so callers do any parsing.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class EmployeeBeneficiary
    {
        [JsonPropertyName("beneficiarySrcPrtyID")]
        public string? BeneficiarySrcPrtyID { get; set; }

        [JsonPropertyName("lastName")]
        public string? LastName { get; set; }

        [JsonPropertyName("firstName")]
        public string? FirstName { get; set; }

        /// <summary>
        /// MiddleName is object while first and last names are strings, so a JSON string here comes
        /// back as a JsonElement.
        /// </summary>
        [JsonPropertyName("middleName")]
        public object? MiddleName { get; set; }

        [JsonPropertyName("ssn")]
        public string? Ssn { get; set; }

        [JsonPropertyName("genderDescription")]
        public string? GenderDescription { get; set; }

        /// <summary>
        /// Kept as received; nothing here checks its date format.
        /// </summary>
        [JsonPropertyName("effectiveDate")]
        public string? EffectiveDate { get; set; }

        [JsonPropertyName("terminationDate")]
        public object? TerminationDate { get; set; }

        [JsonPropertyName("covCatType")]
        public string? CovCatType { get; set; }

        [JsonPropertyName("beneficiaryRelation")]
        public string? BeneficiaryRelation { get; set; }

        /// <summary>
        /// A string, so a value such as "50" must be parsed before any arithmetic.
        /// </summary>
        [JsonPropertyName("beneficiaryPercent")]
        public string? BeneficiaryPercent { get; set; }

        [JsonPropertyName("type")]
        public string? Type { get; set; }

        [JsonPropertyName("address1")]
        public object? Address1 { get; set; }

        [JsonPropertyName("address2")]
        public object? Address2 { get; set; }

        [JsonPropertyName("city")]
        public object? City { get; set; }

        [JsonPropertyName("stateCode")]
        public object? StateCode { get; set; }

        [JsonPropertyName("zipCode")]
        public object? ZipCode { get; set; }

        [JsonPropertyName("emailAddress")]
        public object? EmailAddress { get; set; }

        [JsonPropertyName("provinceCode")]
        public object? ProvinceCode { get; set; }

        [JsonPropertyName("foreignProvinceCode")]
        public object? ForeignProvinceCode { get; set; }

        [JsonPropertyName("countryCode")]
        public object? CountryCode { get; set; }

        [JsonPropertyName("addressTypeCode")]
        public object? AddressTypeCode { get; set; }

        [JsonPropertyName("emailAddressTypeCode")]
        public object? EmailAddressTypeCode { get; set; }

        [JsonPropertyName("phoneNum")]
        public object? PhoneNum { get; set; }

        [JsonPropertyName("phoneNumberTypeCode")]
        public object? PhoneNumberTypeCode { get; set; }

        [JsonPropertyName("dob")]
        public string? Dob { get; set; }

        /// <summary>
        /// A missing addedBySystem key leaves this false, the bool default.
        /// </summary>
        [JsonPropertyName("addedBySystem")]
        public bool AddedBySystem { get; set; }
    }
}
