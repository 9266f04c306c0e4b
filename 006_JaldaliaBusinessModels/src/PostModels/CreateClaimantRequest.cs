/*
 * Captures a new claimant's details for data-annotation validation. Only Relationship and
 * FirstName are Required; because AllowEmptyStrings is false, empty or whitespace text fails with
 * the given message. Most other strings start as string.Empty and Address as a new AccountAddress,
 * so they are non-null unless explicitly set to null. DateOfBirth and InsuranceAgencyId stay null
 * until set.
 */
using Jaldalia.Business.Models.BusinessModels.Account;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.PostModels
{
    public class CreateClaimantRequest
    {
        public int? InsuranceAgencyId { get; set; }

        [Required(ErrorMessage = "Relationship to the insured is required.", AllowEmptyStrings = false)]
        public string Relationship { get; set; }
        [Required(ErrorMessage = "Name is required.", AllowEmptyStrings = false)]
        public string FirstName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string PayeeBeneficiaryType { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string MiddleName { get; set; }  = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string Ssn { get; set; } = string.Empty;
        public AccountAddress Address { get; set; } = new();
        public string EmailAddress { get; set; } = string.Empty;
        public string MobileNumber { get; set; } = string.Empty;
        public string ContactPhone { get; set; }  = string.Empty;
        public string PhoneNumber { get; set; }  = string.Empty;
    }
}
