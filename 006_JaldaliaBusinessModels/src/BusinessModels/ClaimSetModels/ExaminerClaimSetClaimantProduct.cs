/*
 * Holds the claimant details an examiner enters for a claim set product, with data-annotation
 * rules requiring names, SSN and date of birth.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public class ExaminerClaimSetClaimantProduct
{
    public int? ClaimantId { get; set; }

    public int InsuranceAgencyId { get; set; }

    public int ClaimantCarrierProductId { get; set; }

    /// <summary>
    /// The names start null despite their non-nullable type, so validation is what catches an unset
    /// value; AllowEmptyStrings false also rejects empty or whitespace text.
    /// </summary>
    [Required(ErrorMessage = "First name is required.", AllowEmptyStrings = false)]
    public string FirstName { get; set; } = null!;

    [Required(ErrorMessage = "Last name is required.", AllowEmptyStrings = false)]
    public string LastName { get; set; } = null!;

    public string? EmailAddress { get; set; }
    public string? MobileNumber { get; set; }
    public string? ContactPhone { get; set; }

    /// <summary>
    /// AllowEmptyStrings defaults to false, so an empty SSN fails as well; a null date of birth
    /// fails its check.
    /// </summary>
    [Required(ErrorMessage = "SSN is required.")]
    public string? Ssn { get; set; }

    [Required(ErrorMessage = "Date of Birth is required.")]
    public DateTime? DateOfBirth { get; set; }

    public List<ClaimSetProductClaimantCoverage> ClaimSetProductClaimantCoverages { get; set; } =
        new List<ClaimSetProductClaimantCoverage>();

    public AccountAddress Address { get; set; } = new AccountAddress();

    /// <summary>
    /// Whether the claim can be deleted.
    /// </summary>
    public bool CanDelete { get; set; } = true;
}
