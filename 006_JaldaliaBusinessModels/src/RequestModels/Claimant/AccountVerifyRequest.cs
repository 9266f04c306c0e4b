/*
 * Adds nothing to its base, so validation checks only the Required LetterCode.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class AccountVerifyRequest : AccountActivationBase
    {
    }
}
