/*
 * Holds a company beneficiary's details for editing. Strings start empty and Address starts as a
 * new object, so forms bind without null checks. Only the company name is validated:
 * data-annotation validation fails it when null, empty or only whitespace, with the given message.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// A company named as beneficiary, with the person authorized to sign for it.
/// </summary>
public class ClaimantCompany
{
    [Required(ErrorMessage = "Company name is required.", AllowEmptyStrings = false)]
    public string CompanyName { get; set; } = string.Empty;

    public string AuthorizedSignerFirstName { get; set; } = string.Empty;

    public string AuthorizedSignerLastName { get; set; } = string.Empty;

    public string EinTaxId { get; set; } = string.Empty;

    public AccountAddress Address { get; set; } = new();

    public string EmailAddress { get; set; } = string.Empty;

    public string MobilePhone { get; set; } = string.Empty;

    public string WorkPhone { get; set; } = string.Empty;
}
