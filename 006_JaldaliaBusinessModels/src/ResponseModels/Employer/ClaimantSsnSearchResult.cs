/*
 * One claimant match from an SSN search: identity, birth date and email, with the address given
 * both as one combined string and as separate lines and parts.
 */
namespace Jaldalia.Business.Models.ResponseModels.Employer;

using System;

public class ClaimantSsnSearchResult
{
    public int ClaimantId { get; set; }

    /// <summary>
    /// LoginAccountId can be null, while ClaimantId cannot.
    /// </summary>
    public int? LoginAccountId { get; set; }

    public string SSN { get; set; }

    public string FirstName { get; set; }

    public string LastName { get; set; }

    public string FullAddress { get; set; }

    public string Address1 { get; set; }

    public string Address2 { get; set; }

    public string Address3 { get; set; }

    public string City { get; set; }

    public string State { get; set; }

    public string ZipCode { get; set; }

    public DateTime? DateOfBirth { get; set; }

    public string EmailAddress { get; set; }
}
