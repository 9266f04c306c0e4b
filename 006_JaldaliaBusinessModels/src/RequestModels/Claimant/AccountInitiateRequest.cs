/*
 * Extends the letter-code base with email, password and consent fields. The constructor copies
 * LetterCode from the given IAccountActivationBase, so passing null throws a
 * NullReferenceException. Each confirm field is tied to its original through CompareProperty. The
 * Range from true to true means validation passes only when ConsentToDigitalDelivery is true.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class AccountInitiateRequest : AccountActivationBase
    {
        public AccountInitiateRequest(IAccountActivationBase baseModel, string emailAddress)
        {
            LetterCode = baseModel.LetterCode;
            EmailAddress = emailAddress;
        }
        
        [Required]
        [EmailAddress]
        public string EmailAddress { get; set; }
        [CompareProperty(nameof(EmailAddress), ErrorMessage = "Emails must match")]
        public string ConfirmEmail { get; set; }
        [Required]
        public string Password { get; set; }
        [CompareProperty(nameof(Password),ErrorMessage = "Passwords must match")]
        public string ConfirmPassword { get; set; }
        [Range(typeof(bool), "true", "true", ErrorMessage = "You must consent")]
        public bool ConsentToDigitalDelivery { get; set; }
    }
}
