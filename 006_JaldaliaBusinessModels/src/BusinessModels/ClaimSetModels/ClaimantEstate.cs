/*
 * Holds an estate beneficiary's details for editing, including the executor's name and contact
 * fields. Strings start empty and Address starts as a new object, so forms bind without null
 * checks. Only the estate name is validated: data-annotation validation fails it when null, empty
 * or only whitespace.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// An estate named as beneficiary; the executor is the contact person.
/// </summary>
public class ClaimantEstate
{
    [Required(ErrorMessage = "Estate name is required.", AllowEmptyStrings = false)]
    public string EstateName { get; set; } = string.Empty;

    public string ExecutorFirstName { get; set; } = string.Empty;

    public string ExecutorMiddleName { get; set; } = string.Empty;

    public string ExecutorLastName { get; set; } = string.Empty;

    public string EinTaxId { get; set; } = string.Empty;

    public AccountAddress Address { get; set; } = new();

    public string EmailAddress { get; set; } = string.Empty;

    public string HomePhone { get; set; } = string.Empty;

    public string MobilePhone { get; set; } = string.Empty;

    public string WorkPhone { get; set; } = string.Empty;
}
