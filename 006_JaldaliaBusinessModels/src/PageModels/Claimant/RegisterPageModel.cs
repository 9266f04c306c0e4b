/*
 * Groups three request models for registration. ValidateComplexType makes validation check each
 * model's own rules. Only the verify request exists up front; the other two start null.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.RequestModels.Claimant;

namespace Jaldalia.Business.Models.PageModels.Claimant;

public class RegisterPageModel
{

    [ValidateComplexType]
    public AccountInitiateRequest? AccountInitiateRequest { get; set; }

    [ValidateComplexType]
    public AccountVerifyEmailRequest? AccountVerifyEmailRequest { get; set; }

    [ValidateComplexType]
    public AccountVerifyRequest AccountVerifyRequest { get; set; } = new();
}
