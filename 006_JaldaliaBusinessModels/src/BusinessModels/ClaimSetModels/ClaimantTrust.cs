/*
 * Holds a trust beneficiary's details for editing, including the trustee's name and contact
 * fields. Strings start empty and Address starts as a new object, so forms bind without null
 * checks. Only the trust name is validated: data-annotation validation fails it when null, empty
 * or only whitespace.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// A trust named as beneficiary; the trustee is the contact person.
/// </summary>
public class ClaimantTrust
{
    [Required(ErrorMessage = "Trust name is required.", AllowEmptyStrings = false)]
    public string TrustName { get; set; } = string.Empty;

    public string TrusteeFirstName { get; set; } = string.Empty;

    public string TrusteeMiddleName { get; set; } = string.Empty;

    public string TrusteeLastName { get; set; } = string.Empty;

    public string EinTaxId { get; set; } = string.Empty;

    public AccountAddress Address { get; set; } = new();

    public string EmailAddress { get; set; } = string.Empty;

    public string HomePhone { get; set; } = string.Empty;

    public string MobilePhone { get; set; } = string.Empty;

    public string WorkPhone { get; set; } = string.Empty;
}
