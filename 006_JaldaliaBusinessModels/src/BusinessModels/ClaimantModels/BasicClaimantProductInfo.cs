/*
 * Gathers name, birth date, SSN, address parts and the ids tying a claimant to a login and carrier
 * product in one flat object.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels;
/// <summary>
/// Useful claimant info - hides the database complexity
/// </summary>
public class BasicClaimantProductInfo
{
    #region Claimant
    public DateTime? DateOfBirth { get; set; }
    public string? SSN { get; set; }
    /// <summary>
    /// Both names are declared non-nullable but start null until assigned, unlike the optional
    /// fields around them.
    /// </summary>
    public string FirstName { get; set; } = null!;
    public string LastName { get; set; } = null!;
    public string? Address1 { get; set; }
    public string? Address2 { get; set; }
    public string? Address3 { get; set; }
    public string? City { get; set; }
    public string? State { get; set; }
    public string? ZipCode { get; set; }
    public string? Country { get; set; }
    public int LoginAccountId { get; set; }
    public string? ProductClaimNumber { get; set; } 
    public int ClaimantId { get; set; }
    public int CarrierProductId { get; set; }
    #endregion
}
