/*
 * Requires a beneficiary's first name, last name and email. EmailAddress also checks that the
 * email has an address-like format.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class AddBeneficiaryRequest
    {
        [Required]
        public string FirstName { get; set; }

        [Required]
        public string LastName { get; set; }

        [Required]
        [EmailAddress]
        public string EmailAddress { get;set; }
    }
}
