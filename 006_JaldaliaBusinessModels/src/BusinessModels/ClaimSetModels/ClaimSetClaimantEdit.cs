/*
 * Edits one claimant who may be an individual, a company, an estate or a trust. All four detail
 * objects are kept and serialized side by side, and PayeeBeneficiaryType chooses which one the
 * read-only properties draw from. Each computed property is marked JsonIgnore, so JSON carries
 * only the stored ids, dates, detail objects and type string, and the views are rebuilt on read.
 * Any type string other than exactly "Company", "Estate" or "Trust", including a differently cased
 * one, is treated as an individual.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.Account;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public class ClaimSetClaimantEdit : IClaimantDisplay
{
    public int PersonId { get; set; }

    public int ClaimantId { get; set; }

    public int InsuranceAgencyId { get; set; }

    public int ClaimantCarrierProductId { get; set; }
    public int AddressId { get; set; }

    public DateTime? FirstContactDate { get; set; }

    [JsonIgnore]
    public string Relationship => PayeeBeneficiaryType switch
    {
        "Company" => "Company",
        "Estate" => "Estate",
        "Trust" => "Trust",
        _ => "Individual"
    };

    /// <summary>
    /// For individuals the four name parts are joined with single spaces, then a doubled space left
    /// by an empty part is collapsed and the ends are trimmed: "Ann", null, "Lee", null gives "Ann
    /// Lee " and then "Ann Lee".
    /// </summary>
    [JsonIgnore]
    public string Name => PayeeBeneficiaryType switch
    {
        "Company" => Company.CompanyName,
        "Estate" => Estate.EstateName,
        "Trust" => Trust.TrustName,
        _ => string.Join(" ", Individual.FirstName, Individual.MiddleInitial, Individual.LastName, Individual.Suffix).Replace("  ", " ").Trim()
    };

    [JsonIgnore]
    public string FirstName => PayeeBeneficiaryType switch
    {
        "Company" => Company.CompanyName,
        "Estate" => Estate.ExecutorFirstName,
        "Trust" => Trust.TrusteeFirstName,
        _ => Individual.FirstName
    };

    [JsonIgnore]
    public string MiddleName => PayeeBeneficiaryType switch
    {
        "Company" => Company.CompanyName,
        "Estate" => Estate.ExecutorMiddleName,
        "Trust" => Trust.TrusteeMiddleName,
        _ => Individual.MiddleInitial
    };

    [JsonIgnore]
    public string LastName => PayeeBeneficiaryType switch
    {
        "Company" => string.Empty,
        "Estate" => Estate.ExecutorLastName,
        "Trust" => Trust.TrusteeLastName,
        _ => Individual.LastName
    };

    /// <summary>
    /// Only individuals carry a date of birth and SSN; the other three types yield null here and an
    /// empty string for Ssn.
    /// </summary>
    [JsonIgnore]
    public DateTime? DateOfBirth => PayeeBeneficiaryType switch
    {
        "Company" => null,
        "Estate" => null,
        "Trust" => null,
        _ => Individual.DateOfBirth
    };

    [JsonIgnore]
    public string Ssn => PayeeBeneficiaryType switch
    {
        "Company" => string.Empty,
        "Estate" => string.Empty,
        "Trust" => string.Empty,
        _ => Individual.Ssn
    };

    [JsonIgnore]
    public AccountAddress Address => PayeeBeneficiaryType switch
    {
        "Company" => Company.Address,
        "Estate" => Estate.Address,
        "Trust" => Trust.Address,
        _ => Individual.Address
    };

    [JsonIgnore]
    public string Email => PayeeBeneficiaryType switch
    {
        "Company" => Company.EmailAddress,
        "Estate" => Estate.EmailAddress,
        "Trust" => Trust.EmailAddress,
        _ => Individual.EmailAddress
    };

    /// <summary>
    /// Companies have no home phone here, so their contact phone is the work phone, the same value
    /// PhoneNumber returns for them.
    /// </summary>
    [JsonIgnore]
    public string ContactPhone => PayeeBeneficiaryType switch
    {
        "Company" => Company.WorkPhone,
        "Estate" => Estate.HomePhone,
        "Trust" => Trust.HomePhone,
        _ => Individual.HomePhone
    };

    [JsonIgnore]
    public string MobilePhone => PayeeBeneficiaryType switch
    {
        "Company" => Company.MobilePhone,
        "Estate" => Estate.MobilePhone,
        "Trust" => Trust.MobilePhone,
        _ => Individual.MobilePhone
    };

    [JsonIgnore]
    public string PhoneNumber => PayeeBeneficiaryType switch
    {
        "Company" => Company.WorkPhone,
        "Estate" => Estate.WorkPhone,
        "Trust" => Trust.WorkPhone,
        _ => Individual.WorkPhone
    };

    public DateTime ClaimantAccountCreatedDateTime { get; set; }

    /// <summary>
    /// The detail objects start non-null so the switches above can read them before any data is
    /// loaded; setting one to null makes its matching branch throw.
    /// </summary>
    public ClaimantCompany Company { get; set; } = new();

    public ClaimantEstate Estate { get; set; } = new();

    public ClaimantIndividual Individual { get; set; } = new();

    public ClaimantTrust Trust { get; set; } = new();

    /// <summary>
    /// Validation rejects a null, empty or whitespace type, and the default sends every read to the
    /// individual details.
    /// </summary>
    [Required(ErrorMessage = "Beneficiary Type is required.", AllowEmptyStrings = false)]
    public string PayeeBeneficiaryType { get; set; } = "Individual";

    public string ReadyToSync { get; set; } = string.Empty;

    public string LastSyncDateTime { get; set; } = string.Empty;

    /// <summary>
    /// Whether the claim can be deleted.
    /// </summary>
    public bool CanDelete { get; set; } = true;

    public List<ClaimSetProductClaimantCoverage> ClaimSetProductClaimantCoverages { get; set; } =
        new List<ClaimSetProductClaimantCoverage>();
}
