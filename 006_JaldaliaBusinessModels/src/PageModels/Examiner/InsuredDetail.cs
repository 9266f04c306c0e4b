/*
 * Redeclares base members to add validation for an insured's form: names, email, SSN, birth and
 * loss dates, a valid address and at least one product type. DateOfBirth still reads the base Dob.
 * The redeclared auto-properties such as LastName and Ssn keep their own values apart from the
 * base ones they hide.
 */
using Jaldalia.Business.Utilities.Extensions;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class InsuredDetail : EmployeeDetail
    {

        [Required]
        public string? LastName { get; set; }

        [Required]
        public string? FirstName { get; set; }

        [Required]
        [EmailAddress(ErrorMessage = "Enter a valid email address")]
        public string? EmailAdd { get; set; }

        [Required]
        [Range(typeof(bool), "true", "true", ErrorMessage = "Address is not valid")]
        public bool IsEmployeeAddressValid => EmployeeDetailAddress!.Address1.HasContent() &&
                 EmployeeDetailAddress.City.HasContent() &&
                 EmployeeDetailAddress.State.HasContent() &&
                 EmployeeDetailAddress.ZipCode.HasContent() &&
                 !(EmployeeDetailAddress.IsForeign && !EmployeeDetailAddress.Country.HasContent());

        /// <summary>
        /// Fails validation until the constructor's empty list gets at least one id; it throws if
        /// the list was set to null.
        /// </summary>
        [Required]
        [Range(typeof(bool), "true", "true", ErrorMessage = "Please select claim type")]
        public bool IsProductTypeListValid => ProductTypeListValues!.Count > 0;

        /// <summary>
        /// Needed only when WhoClaimIsFor equals "Insured"; RequiredIf finds WhoClaimIsFor on the
        /// base class by reflection.
        /// </summary>
        [JsonPropertyName("mrttlSttsDesc")]
        [RequiredIf("WhoClaimIsFor", "Insured", ErrorMessage = "Country is required")]
        public string MrttlSttsDesc { get; set; }

        [Required]
        [JsonPropertyName("ssn")]
        public string? Ssn { get; set; }

        [Required]
        public DateTime? DateOfBirth
        {
            get => DateTime.TryParse(Dob, out var date) ? date : null;
            set => Dob = value.HasValue ? value.Value.ToShortDateString() : null;
        }

        [Required]
        public DateTime? DateOfLoss { get; set; }

        [Required]
        [JsonPropertyName("empLastWorkDate")]
        public DateTime? EmpLastWorkDate { get; set; }
    }
}
