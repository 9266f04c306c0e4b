/*
 * Contact entry checked through data annotations. First name, last name and relationship are
 * required, and Required rejects their empty defaults until they are set. Email must be in address
 * form. Address passes only if the AccountAddress satisfies its own annotations. PhoneType starts
 * as "Home".
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ExaminerModels
{
    public class Contact
    {
        [Required]
        public string FirstName { get; set; } = string.Empty;

        public string? MiddleName { get; set; }

        [Required]
        public string LastName { get; set; } = string.Empty;

        [EmailAddress]
        public string? Email { get; set; }

        public string? BusinessName { get; set; }

        [AddressValidation(ErrorMessage = "Please update Address.")]
        public AccountAddress Address { get; set; } = new AccountAddress();

        public string Phone { get; set; } = string.Empty;

        public string PhoneType { get; set; } = "Home";

        [Required]
        public string RelationshipToTheDeceased { get; set; } = string.Empty;

        public string ProvideDocumentsTo { get; set; } = string.Empty;

        public string BestWaytoSendDocuments { get; set; } = string.Empty;

        public string OtherDetails { get; set; } = string.Empty;
    }

    public class AddressValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object? value)
        {
            if (value is AccountAddress address)
            {
                var context = new ValidationContext(address, null, null);
                var results = new List<ValidationResult>();

                // The true flag checks every property attribute, not only Required. The results
                // list is discarded, so only pass or fail reaches the caller.
                return Validator.TryValidateObject(address, context, results, true);
            }
            // Null and any non-address value fail.
            return false;
        }
    }
}
