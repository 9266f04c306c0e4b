using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

/// <summary>
/// A person named as beneficiary. Strings start empty and both addresses start as new objects, so
/// the edit forms can bind to them at once.
/// </summary>
public class ClaimantIndividual
{
    public string Relationship { get; set; } = string.Empty;

    [Required(ErrorMessage = "First name is required.", AllowEmptyStrings = false)]
    public string FirstName { get; set; } = string.Empty;

    public string MiddleInitial { get; set; } = string.Empty;

    [Required(ErrorMessage = "Last name is required.", AllowEmptyStrings = false)]
    public string LastName { get; set; } = string.Empty;

    public string Suffix { get; set; } = string.Empty;

    [Required(ErrorMessage = "SSN is required.", AllowEmptyStrings = false)]
    public string Ssn { get; set; } = string.Empty;

    [Required(ErrorMessage = "Date of birth is required.")]
    public DateTime? DateOfBirth { get; set; }

    public string StateOfBirth { get; set; } = string.Empty;

    public string Gender { get; set; } = string.Empty;

    /// <summary>
    /// Residence address; PayeeAddress is the mailing address.
    /// </summary>
    public AccountAddress Address { get; set; } = new();

    public AccountAddress PayeeAddress { get; set; } = new();

    public string EmailAddress { get; set; } = string.Empty;

    public string HomePhone { get; set; } = string.Empty;

    public string MobilePhone { get; set; } = string.Empty;

    public string WorkPhone { get; set; } = string.Empty;
}
