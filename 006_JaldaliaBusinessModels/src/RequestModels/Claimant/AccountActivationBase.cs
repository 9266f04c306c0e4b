/*
 * Supplies the Required LetterCode inherited by the initiate, verify and email-verify requests;
 * validation messages label it "Letter Code".
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class AccountActivationBase : IAccountActivationBase
    {
        [Required]
        [DisplayName("Letter Code")]
        public string LetterCode { get; set; }
    }
}
